/*
 * Handles one level tile on the selection map: child 0 is the tile's selected-state graphic and
 * child 1 is its lock. Awake and Boton both unlock tiles from the PlayerPrefs string "mision".
 * Under "nivel0" only tile 1 is open, under "nivel1" tiles 1 and 2, under "nivel2" tiles 1 to 3,
 * and under "nivel3" or "nivel4" all four. For an unlocked tile, Boton clears the other tiles,
 * selects this one through VariablesGlobales.nombreNivel and asks the grandparent object to run
 * RefrescarUI.
 */
using UnityEngine;

public class MamboFichaManager : MonoBehaviour
{
    /// <summary>
    /// Tile identity comes from gameObject.name ("Mambo Ficha 1" to "Mambo Ficha 4"), so renaming a
    /// tile object changes its behaviour.
    /// </summary>
    GameObject ficha;
    GameObject candado;
    GameObject camara;

    /// <summary>
    /// Objects hidden by FichaFalse whenever this tile is pressed.
    /// </summary>
    public GameObject[] otrasFichas;

    void Awake()
    {
        camara = GameObject.FindWithTag("MainCamera");
        // Needs at least two children, in this order.
        ficha = transform.GetChild(0).gameObject;
        candado = transform.GetChild(1).gameObject;
        // Tile 1 is always open and selected on load, which makes level 1 the default choice. A
        // "mision" value not listed below leaves the lock as set in the scene.
        if (gameObject.name == "Mambo Ficha 1")
        {
            ficha.SetActive(true);
            candado.SetActive(false);
            VariablesGlobales.nombreNivel = "Nivel 1 Intro2";
        }
        else if (PlayerPrefs.GetString("mision") == "nivel0")
        {
            if (gameObject.name != "Mambo Ficha 1")
            {
                candado.SetActive(true);
            }
            else
            {
                candado.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetString("mision") == "nivel1")
        {
            if (gameObject.name == "Mambo Ficha 1" || gameObject.name == "Mambo Ficha 2")
            {
                candado.SetActive(false);
            }
            else
            {
                candado.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetString("mision") == "nivel2")
        {
            if (gameObject.name == "Mambo Ficha 1" || gameObject.name == "Mambo Ficha 2" || gameObject.name == "Mambo Ficha 3")
            {
                candado.SetActive(false);
            }
            else
            {
                candado.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetString("mision") == "nivel3" || PlayerPrefs.GetString("mision") == "nivel4")
        {
            candado.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing while the lock is active. The lock is first forced on, so the progress table
    /// below alone decides its final state. Example: with "nivel1", pressing tile 2 hides its
    /// graphic, shows the lock and clears the others. The name check then shows the graphic again
    /// and sets "Nivel 2 Intro", and the nivel1 branch removes the lock.
    /// </summary>
    void Boton()
    {
        if (!candado.activeInHierarchy)
        {
            camara.SendMessage("AudioMenu");
            ficha.SetActive(false);
            candado.SetActive(true);
            FichaFalse();
            if (gameObject.name == "Mambo Ficha 1")
            {
                ficha.SetActive(true);
                candado.SetActive(false);
                VariablesGlobales.nombreNivel = "Nivel 1 Intro2";
            }
            if (gameObject.name == "Mambo Ficha 2" && PlayerPrefs.GetString("mision") != "nivel0")
            {
                ficha.SetActive(true);
                VariablesGlobales.nombreNivel = "Nivel 2 Intro";
            }
            if (gameObject.name == "Mambo Ficha 3" && PlayerPrefs.GetString("mision") != "nivel0" && PlayerPrefs.GetString("mision") != "nivel1")
            {
                ficha.SetActive(true);
                VariablesGlobales.nombreNivel = "Nivel 3 Intro";
            }
            if (gameObject.name == "Mambo Ficha 4")
            {
                if (PlayerPrefs.GetString("mision") == "nivel3" || PlayerPrefs.GetString("mision") == "nivel4")
                {
                    ficha.SetActive(true);
                    VariablesGlobales.nombreNivel = "Nivel 4 Intro";
                }
            }
            if (PlayerPrefs.GetString("mision") == "nivel0")
            {
                if (gameObject.name != "Mambo Ficha 1")
                {
                    candado.SetActive(true);
                }
                else
                {
                    candado.SetActive(false);
                }
            }
            else if (PlayerPrefs.GetString("mision") == "nivel1")
            {
                if (gameObject.name == "Mambo Ficha 1" || gameObject.name == "Mambo Ficha 2")
                {
                    candado.SetActive(false);
                }
                else
                {
                    candado.SetActive(true);
                }
            }
            else if (PlayerPrefs.GetString("mision") == "nivel2")
            {
                if (gameObject.name == "Mambo Ficha 1" || gameObject.name == "Mambo Ficha 2" || gameObject.name == "Mambo Ficha 3")
                {
                    candado.SetActive(false);
                }
                else
                {
                    candado.SetActive(true);
                }
            }
            else if (PlayerPrefs.GetString("mision") == "nivel3" || PlayerPrefs.GetString("mision") == "nivel4")
            {
                candado.SetActive(false);
            }
            // Sent only after the lock state is settled. RefrescarUI then shows the card for the
            // level just chosen.
            transform.parent.parent.SendMessage("RefrescarUI");
        }
    }

    void FichaFalse()
    {
        for (int i = 0; i < otrasFichas.Length; i++)
        {
            otrasFichas[i].SetActive(false);
        }
    }
}
