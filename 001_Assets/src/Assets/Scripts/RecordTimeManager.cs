/*
 * Fills a four-row records screen from PlayerPrefs. The global easy flag picks the Easy or Hard
 * set of keys. For each level whose completion key holds "true", the stored minutes and seconds
 * become an M:SS label and the stored star count picks a star sprite. Levels without that key have
 * their label hidden. The inspector arrays run in parallel, slot 0 for level 1 through slot 3 for
 * level 4, so record and imagenEstrella each need four entries.
 */
using UnityEngine;
using Rewired;
using UnityEngine.UI;

public class RecordTimeManager : MonoBehaviour
{

    //Records
    public Text[] record;
    /// <summary>
    /// Scratch buffers for the minute and second strings. Each completed level reallocates them
    /// with its level number as the length, so after a call they hold only the highest completed
    /// level's values, at the last index, with earlier slots null.
    /// </summary>
    public string[] minutos;
    public string[] segundos;
    /// <summary>
    /// Star images, in the same slot order as record. They are never hidden here: for a level
    /// without a record only the label is turned off, and the image keeps its previous sprite.
    /// </summary>
    public Image[] imagenEstrella;
    /// <summary>
    /// Indexed directly by the stored star count, so it needs one more entry than the highest count
    /// saved. A missing star key reads as 0 and picks the first sprite.
    /// </summary>
    public Sprite[] spriteEstrellas;

    /// <summary>
    /// Rebuilds all four rows for the current difficulty. PlayerPrefs.GetInt yields 0 for an absent
    /// key, so a level marked done with no time saved shows 0:00.
    /// </summary>
    void ComprobarPuntuacion()
    {
        Debug.Log("Comprobamos Niveles que están realizados para imprimir su record");

        // Only the flag's value at call time matters. Calling again after it changes redraws every
        // row from the other difficulty's keys.
        if (VariablesGlobales.easy == true)
        {
        //Nivel 1
        if (PlayerPrefs.GetString("nivel1EasyHecho") == "true")
        {
            Debug.Log("Existe Record en Nivel 1 Easy");
            // Reallocated at length 1 for level 1, 2 for level 2 and so on, which just fits the
            // index written below.
            minutos = new string[1];
            segundos = new string[1];
            minutos[0] = PlayerPrefs.GetInt("minutosNivel1Easy").ToString();
            segundos[0] = PlayerPrefs.GetInt("segundosNivel1Easy").ToString();
            //Para puntuación con formato
            if (PlayerPrefs.GetInt("segundosNivel1Easy") < 10)
            {
                // Seconds under 10 get a leading zero so the label reads M:SS. For example, 2
                // minutes and 5 seconds become "2:05", while 2 and 42 become "2:42". Minutes are
                // never padded.
                record[0].text = minutos[0] + ":0" + segundos[0];
            }
            else
            {
                record[0].text = minutos[0] + ":" + segundos[0];
            }

            // A stored star value of 3, for instance, selects spriteEstrellas[3].
            imagenEstrella[0].sprite = spriteEstrellas[PlayerPrefs.GetInt("estrellasNivel1Easy")];
            record[0].gameObject.SetActive(true);
        }
        else
        {
            // Hiding the GameObject is the only reset: its old text is left as it was.
            record[0].gameObject.SetActive(false);
        }


        //Nivel 2
        if (PlayerPrefs.GetString("nivel2EasyHecho") == "true")
        {
            Debug.Log("Existe Record en Nivel 2 Easy");
            minutos = new string[2];
            segundos = new string[2];
            minutos[1] = PlayerPrefs.GetInt("minutosNivel2Easy").ToString();
            segundos[1] = PlayerPrefs.GetInt("segundosNivel2Easy").ToString();
            //Para puntuación con formato
            if (PlayerPrefs.GetInt("segundosNivel2Easy") < 10)
            {
                record[1].text = minutos[1] + ":0" + segundos[1];
            }
            else
            {
                record[1].text = minutos[1] + ":" + segundos[1];
            }

            imagenEstrella[1].sprite = spriteEstrellas[PlayerPrefs.GetInt("estrellasNivel2Easy")];
            record[1].gameObject.SetActive(true);
        }
        else
        {
            record[1].gameObject.SetActive(false);
        }

        //Nivel 3
        if (PlayerPrefs.GetString("nivel3EasyHecho") == "true")
        {
            Debug.Log("Existe Record en Nivel 3 Easy");
            minutos = new string[3];
            segundos = new string[3];
            minutos[2] = PlayerPrefs.GetInt("minutosNivel3Easy").ToString();
            segundos[2] = PlayerPrefs.GetInt("segundosNivel3Easy").ToString();
            //Para puntuación con formato
            if (PlayerPrefs.GetInt("segundosNivel3Easy") < 10)
            {
                record[2].text = minutos[2] + ":0" + segundos[2];
            }
            else
            {
                record[2].text = minutos[2] + ":" + segundos[2];
            }

            imagenEstrella[2].sprite = spriteEstrellas[PlayerPrefs.GetInt("estrellasNivel3Easy")];
            record[2].gameObject.SetActive(true);
        }
        else
        {
            record[2].gameObject.SetActive(false);
        }

        //Nivel 4
        if (PlayerPrefs.GetString("nivel4EasyHecho") == "true")
        {
            Debug.Log("Existe Record en Nivel 4 Easy");
            minutos = new string[4];
            segundos = new string[4];
            minutos[3] = PlayerPrefs.GetInt("minutosNivel4Easy").ToString();
            segundos[3] = PlayerPrefs.GetInt("segundosNivel4Easy").ToString();
            //Para puntuación con formato
            if (PlayerPrefs.GetInt("segundosNivel4Easy") < 10)
            {
                record[3].text = minutos[3] + ":0" + segundos[3];
            }
            else
            {
                record[3].text = minutos[3] + ":" + segundos[3];
            }

            imagenEstrella[3].sprite = spriteEstrellas[PlayerPrefs.GetInt("estrellasNivel4Easy")];
            record[3].gameObject.SetActive(true);
        }
        else
        {
            record[3].gameObject.SetActive(false);
        }

        }//Final if dificultad EASY
        else //Dificultad HARD
        {
            //Nivel 1
        if (PlayerPrefs.GetString("nivel1HardHecho") == "true")
        {
            // Hard mode reads the same pattern of keys with Hard in place of Easy, into the same
            // four slots. Easy and Hard records therefore share one set of labels and star images.
            Debug.Log("Existe Record en Nivel 1 Hard");
            minutos = new string[1];
            segundos = new string[1];
            minutos[0] = PlayerPrefs.GetInt("minutosNivel1Hard").ToString();
            segundos[0] = PlayerPrefs.GetInt("segundosNivel1Hard").ToString();
            //Para puntuación con formato
            if (PlayerPrefs.GetInt("segundosNivel1Hard") < 10)
            {
                record[0].text = minutos[0] + ":0" + segundos[0];
            }
            else
            {
                record[0].text = minutos[0] + ":" + segundos[0];
            }

            // Hard stars use the same sprite table as Easy, so counts mean the same sprite in both
            // modes.
            imagenEstrella[0].sprite = spriteEstrellas[PlayerPrefs.GetInt("estrellasNivel1Hard")];
            record[0].gameObject.SetActive(true);
        }
        else
        {
            record[0].gameObject.SetActive(false);
        }


        //Nivel 2
        if (PlayerPrefs.GetString("nivel2HardHecho") == "true")
        {
            Debug.Log("Existe Record en Nivel 2 Hard");
            minutos = new string[2];
            segundos = new string[2];
            minutos[1] = PlayerPrefs.GetInt("minutosNivel2Hard").ToString();
            segundos[1] = PlayerPrefs.GetInt("segundosNivel2Hard").ToString();
            //Para puntuación con formato
            if (PlayerPrefs.GetInt("segundosNivel2Hard") < 10)
            {
                record[1].text = minutos[1] + ":0" + segundos[1];
            }
            else
            {
                record[1].text = minutos[1] + ":" + segundos[1];
            }

            imagenEstrella[1].sprite = spriteEstrellas[PlayerPrefs.GetInt("estrellasNivel2Hard")];
            record[1].gameObject.SetActive(true);
        }
        else
        {
            record[1].gameObject.SetActive(false);
        }

        //Nivel 3
        if (PlayerPrefs.GetString("nivel3HardHecho") == "true")
        {
            Debug.Log("Existe Record en Nivel 3 Hard");
            minutos = new string[3];
            segundos = new string[3];
            minutos[2] = PlayerPrefs.GetInt("minutosNivel3Hard").ToString();
            segundos[2] = PlayerPrefs.GetInt("segundosNivel3Hard").ToString();
            //Para puntuación con formato
            if (PlayerPrefs.GetInt("segundosNivel3Hard") < 10)
            {
                record[2].text = minutos[2] + ":0" + segundos[2];
            }
            else
            {
                record[2].text = minutos[2] + ":" + segundos[2];
            }

            imagenEstrella[2].sprite = spriteEstrellas[PlayerPrefs.GetInt("estrellasNivel3Hard")];
            record[2].gameObject.SetActive(true);
        }
        else
        {
            record[2].gameObject.SetActive(false);
        }

        //Nivel 4
        if (PlayerPrefs.GetString("nivel4HardHecho") == "true")
        {
            Debug.Log("Existe Record en Nivel 4 Hard");
            minutos = new string[4];
            segundos = new string[4];
            minutos[3] = PlayerPrefs.GetInt("minutosNivel4Hard").ToString();
            segundos[3] = PlayerPrefs.GetInt("segundosNivel4Hard").ToString();
            //Para puntuación con formato
            if (PlayerPrefs.GetInt("segundosNivel4Hard") < 10)
            {
                record[3].text = minutos[3] + ":0" + segundos[3];
            }
            else
            {
                record[3].text = minutos[3] + ":" + segundos[3];
            }

            imagenEstrella[3].sprite = spriteEstrellas[PlayerPrefs.GetInt("estrellasNivel4Hard")];
            record[3].gameObject.SetActive(true);
        }
        else
        {
            record[3].gameObject.SetActive(false);
        }


        } //Final else de HARD
    }
}
