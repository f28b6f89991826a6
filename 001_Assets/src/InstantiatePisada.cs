/*
 * Leaves footprints under this object at a fixed interval while the player moves and footprints
 * are enabled; after a PisadaSangre message, each new footprint is also sent a blood value that
 * rises with the seconds elapsed since that message.
 */
using UnityEngine;

public class InstantiatePisada : MonoBehaviour
{
    public GameObject pisadaPrefabs;
    public float alturaPisada;
    public float respawnPisada;
    /// <summary>
    /// Both timers advance only while the player moves with footprints enabled: contador paces the
    /// spawns, and contador2 measures time since PisadaSangre.
    /// </summary>
    float contador, contador2;
    int valor = 0;
    bool pisadaSangre;

    void Update()
    {
        if (PlayerPcAnimationManager._movement == true)
        {
            if (VariablesGlobales.pisada)
            {
                contador += Time.deltaTime;
                contador2 += Time.deltaTime;
                // Once respawnPisada is exceeded, a spawn is queued 0.1 s ahead, so the footprint
                // uses this object's position at that later moment.
                if (contador > respawnPisada)
                {
                    Invoke("instanciarPisada", 0.1f);
                    contador = 0;
                }
                // contador2 picks the value by whole-second bands, so 7.5 s gives 4; past 9 s the
                // value becomes 6 and blood marking ends.
                if (pisadaSangre == true)
                {
                    if (contador2 > 9)
                    {
                        valor = 6;
                        pisadaSangre = false;
                    }
                    else if (contador2 > 8 && contador2 <= 9)
                    {
                        valor = 5;
                    }
                    else if (contador2 > 7 && contador2 <= 8)
                    {
                        valor = 4;
                    }
                    else if (contador2 > 6 && contador2 <= 7)
                    {
                        valor = 3;
                    }
                    else if (contador2 > 5 && contador2 <= 6)
                    {
                        valor = 2;
                    }
                    else if (contador2 <= 5)
                    {
                        valor = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Restarts the blood countdown, so a second message during an active trail sends the value
    /// back down to 1.
    /// </summary>
    void PisadaSangre()
    {
        pisadaSangre = true;
        contador2 = 0;
    }

    void instanciarPisada()
    {
        GameObject pisada = (GameObject)Instantiate(pisadaPrefabs, new Vector2(transform.position.x, transform.position.y - alturaPisada),
             Quaternion.identity);
        if (pisadaSangre == true)
        {
            pisada.SendMessage("ColorPisada", valor);
        }
    }
}
