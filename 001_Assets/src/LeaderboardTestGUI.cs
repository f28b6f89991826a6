/*
 * Lets the player enter initials for a top-three score table per difficulty, kept in PlayerPrefs
 * as score keys "Nivel 1ScoreEasy1..3" or "Nivel 1ScoreHard1..3" with matching name keys. Awake
 * leaves for the Thunderclap scene at once if the score does not beat third place; otherwise it
 * fills in "AAA" and focuses the field. The first Fire press makes InsertarRecord find the first
 * slot the score beats, and Reposicionar then shifts the lower entries down, writes the new one,
 * fades out and loads Thunderclap.
 */
using UnityEngine;
using System.Text;
using System;
using UnityEngine.UI;
using Rewired;
using UnityEngine.SceneManagement;

public class LeaderboardTestGUI : MonoBehaviour
{
    public Text texto;
    public InputField campoInput;
    private int record;
    Player playerRewired;
    public int playerId = 0;
    public float native_width = 1920;
    public float native_height = 1080;
    int almacen, posicionRecord;
    public GameObject scenefade;
    bool hecho;
    public AudioSource letraAudio;

    void Awake()
    {
        // record stays 0 unless the level was finished, and a score of 0 never beats third place,
        // so the scene is left straight away.
        if (VariablesGlobales.FinNivel == true)
        {
            record = VariablesGlobales.score;
        }

        // Ties with third place also leave. SceneManager.LoadScene takes effect after this frame,
        // so the rest of Awake still runs.
        if (VariablesGlobales.easy == true)
        {
            if (record <= PlayerPrefs.GetInt("Nivel 1ScoreEasy3"))
            {
                SceneManager.LoadScene("Thunderclap");
            }
        }

        else
        {
            if (record <= PlayerPrefs.GetInt("Nivel 1ScoreHard3"))
            {
                SceneManager.LoadScene("Thunderclap");
            }
        }

        playerRewired = ReInput.players.GetPlayer(playerId);
        campoInput.text = "AAA";
        // The field is focused after a short delay rather than in Awake.
        Invoke("ActivarInputField", 0.2f);
    }

    void ActivarInputField()
    {
        campoInput.ActivateInputField();
    }

    void Update()
    {
        // hecho allows only one save per visit; later Fire presses do nothing.
        if (!hecho && playerRewired.GetButtonDown("Fire"))
        {
            InsertarRecord();
            Debug.Log("Grabando Record");
            hecho = true;
        }
        // Plays the letter sound on any key press, whatever the key does.
        if (Input.anyKeyDown)
        {
            letraAudio.Play();
        }
    }

    /// <summary>
    /// Checks slots from the top down using a strict comparison, so a score equal to first place
    /// lands in second; for example, with 500, 300 and 100 stored, a score of 350 takes slot 2.
    /// </summary>
    void InsertarRecord()
    {
        // Initials are always stored in upper case.
        if (campoInput.text != campoInput.text.ToUpper())
        {
            campoInput.text = campoInput.text.ToUpper();
        }

        if (VariablesGlobales.easy)
        {
            if (PlayerPrefs.GetInt("Nivel 1ScoreEasy1") < record)
            {
                posicionRecord = 1;
                Reposicionar();
            }
            
            else if (PlayerPrefs.GetInt("Nivel 1ScoreEasy2") < record)
            {
                posicionRecord = 2;
                Reposicionar();
            }
            
            else if (PlayerPrefs.GetInt("Nivel 1ScoreEasy3") < record)
            {
                posicionRecord = 3;
                Reposicionar();
            }
        }
        
        else
        {
            if (PlayerPrefs.GetInt("Nivel 1ScoreHard1") < record)
            {
                posicionRecord = 1;
                Reposicionar();
            }
            
            else if (PlayerPrefs.GetInt("Nivel 1ScoreHard2") < record)
            {
                posicionRecord = 2;
                Reposicionar();
            }
            
            else if (PlayerPrefs.GetInt("Nivel 1ScoreHard3") < record)
            {
                posicionRecord = 3;
                Reposicionar();
            }

        }         
    }

    /// <summary>
    /// Shifts only the entries below the new slot: in the example with 350 in slot 2, the old 300
    /// moves to slot 3 and the old 100 is dropped.
    /// </summary>
    void Reposicionar()
    {
        switch (posicionRecord)
        {
            case 3:

                if (VariablesGlobales.easy)
                {
                    PlayerPrefs.SetInt("Nivel 1ScoreEasy3", record);
                    // Name keys use a lowercase "score", unlike the score keys, so code reading
                    // the names must use that exact spelling.
                    PlayerPrefs.SetString("Nivel 1scoreEasy3Name", campoInput.text);
                }

                else
                {
                    PlayerPrefs.SetInt("Nivel 1ScoreHard3", record);
                    PlayerPrefs.SetString("Nivel 1scoreHard3Name", campoInput.text);
                }

                break;

            case 2:

                if (VariablesGlobales.easy)
                {
                    almacen = PlayerPrefs.GetInt("Nivel 1ScoreEasy2");
                    string almacenName = PlayerPrefs.GetString("Nivel 1scoreEasy2Name");
                    PlayerPrefs.SetInt("Nivel 1ScoreEasy3", almacen);
                    PlayerPrefs.SetString("Nivel 1scoreEasy3Name", almacenName);
                    PlayerPrefs.SetString("Nivel 1scoreEasy2Name", campoInput.text);
                    PlayerPrefs.SetInt("Nivel 1ScoreEasy2", record);
                }

                else
                {
                    almacen = PlayerPrefs.GetInt("Nivel 1ScoreHard2");
                    string almacenName = PlayerPrefs.GetString("Nivel 1scoreHard2Name");
                    PlayerPrefs.SetInt("Nivel 1ScoreHard3", almacen);
                    PlayerPrefs.SetString("Nivel 1scoreHard3Name", almacenName);
                    PlayerPrefs.SetString("Nivel 1scoreHard2Name", campoInput.text);
                    PlayerPrefs.SetInt("Nivel 1ScoreHard2", record);
                }

                break;

            case 1:

                // Slot 2 is copied into slot 3 before slot 1 overwrites slot 2; in the other order
                // the old second-place entry would be lost.
                if (VariablesGlobales.easy)
                {
                    almacen = PlayerPrefs.GetInt("Nivel 1ScoreEasy2");
                    PlayerPrefs.SetInt("Nivel 1ScoreEasy3", almacen);
                    almacen = PlayerPrefs.GetInt("Nivel 1ScoreEasy1");
                    PlayerPrefs.SetInt("Nivel 1ScoreEasy2", almacen);
                    string almacenName = PlayerPrefs.GetString("Nivel 1scoreEasy2Name");
                    PlayerPrefs.SetString("Nivel 1scoreEasy3Name", almacenName);
                    almacenName = PlayerPrefs.GetString("Nivel 1scoreEasy1Name");
                    PlayerPrefs.SetString("Nivel 1scoreEasy2Name", almacenName);
                    PlayerPrefs.SetInt("Nivel 1ScoreEasy1", record);
                    PlayerPrefs.SetString("Nivel 1scoreEasy1Name", campoInput.text);
                    
                }

                else
                {
                    almacen = PlayerPrefs.GetInt("Nivel 1ScoreHard2");
                    PlayerPrefs.SetInt("Nivel 1ScoreHard3", almacen);
                    almacen = PlayerPrefs.GetInt("Nivel 1ScoreHard1");
                    PlayerPrefs.SetInt("Nivel 1ScoreHard2", almacen);
                    string almacenName = PlayerPrefs.GetString("Nivel 1scoreHard2Name");
                    PlayerPrefs.SetString("Nivel 1scoreHard3Name", almacenName);
                    almacenName = PlayerPrefs.GetString("Nivel 1scoreHard1Name");
                    PlayerPrefs.SetString("Nivel 1scoreHard2Name", almacenName);
                    PlayerPrefs.SetInt("Nivel 1ScoreHard1", record);
                    PlayerPrefs.SetString("Nivel 1scoreHard1Name", campoInput.text);
                }

                break;
        }

            // The scene loads 2 s later, matching the 2-second fade.
            scenefade.SendMessage("FadeOut", 2f);
            Invoke("FadeOut", 2f);         
    }

    void FadeOut()
    {
            SceneManager.LoadScene("Thunderclap");     
    }    
}
