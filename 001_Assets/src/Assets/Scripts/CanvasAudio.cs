/*
 * Runs the audio settings panel, showing the music and effects levels as whole numbers from 0 to
 * 10. Each button steps the saved PlayerPrefs value by 0.1 and swaps the on/off sprites. Each
 * change is saved first, then a refresh message is sent so the audio scripts reread PlayerPrefs.
 * In the Menu scene both messages go to the main camera; in other scenes music goes to guicamara
 * and effects go to the Player object. Start finds those objects, so the step methods depend on
 * Start having run. AudioGlobal only flips the shared audioIn flag, which CanvasMenu uses to fade
 * the listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CanvasAudio : MonoBehaviour {

    //Propiedades 

    private GameObject camara;
    private GameObject player;

    //Music
    private float volumenMusic;
    private float volumenFx;
    private int volumenNumeroMusic;
    private int volumenNumeroFx;

    //UI
    public Text textoMusic;
    public Text textoFx;

    //image
    public Image globalMusicImage;
    public Image globalFxImage;
    public Image audioMenuImage;

    //sprite

    public Sprite[] globalMusicSprite;
    public Sprite[] globalFxSprite;
    public Sprite[] audioMenuSprite;

    public GameObject guicamara;
    
    
    



    void Start () {

        if (!guicamara)
        {

            if (SceneManager.GetActiveScene().name != "Menu") {

                Debug.Log("Añade GUICamera a CanvaAudio en Canvas Pause Menu");
            }

          
        }

        // Looked up only once. In scenes other than Menu, an object tagged Player must exist
        // before the fx buttons are used.
        camara = GameObject.FindWithTag("MainCamera");

        if (SceneManager.GetActiveScene().name != "Menu")
        {

            player = GameObject.FindWithTag("Player");

        }
        VolumenActual();
    }

    void AudioGlobal () {

        VariablesGlobales.audioIn = !VariablesGlobales.audioIn;

    }

    void VolumenActual () {

        volumenMusic = PlayerPrefs.GetFloat("music");
        volumenFx = PlayerPrefs.GetFloat("fx");

        // Levels are stored from 0 to 1 and shown times ten; for example, 0.7 is rounded and
        // displayed as 7.
        float entero = volumenMusic * 10;
        float enteroFx = volumenFx * 10;

        volumenNumeroMusic = Mathf.RoundToInt(entero);
        textoMusic.text = volumenNumeroMusic.ToString();

        // Sprite index 0 is used for a level above zero and index 1 for a level of zero, here and
        // in the step methods.
        if (volumenNumeroMusic > 0) {

            globalMusicImage.sprite = globalMusicSprite[0];

        }
        else
        {

            globalMusicImage.sprite = globalMusicSprite[1];

        }

        volumenNumeroFx = Mathf.RoundToInt(enteroFx);

        if (volumenNumeroFx > 0)
        {

            globalFxImage.sprite = globalFxSprite[0];

        }
        else {

            globalFxImage.sprite = globalFxSprite[1];


        }

        textoFx.text = volumenNumeroFx.ToString();


        // The menu's combined audio icon switches to its second sprite only when both levels round
        // to zero.
        if (SceneManager.GetActiveScene().name == "Menu" && volumenNumeroFx == 0 && volumenNumeroMusic == 0)
        {

            audioMenuImage.sprite = audioMenuSprite[1];
        }

    }

    void MusicPlus () {

        // Adding only while the level is below 1 caps it at about 1, which ten presses from 0
        // reach.
        if (volumenMusic < 1) {
            volumenMusic += 0.1f;
        }
        // Saved before the refresh message because the receiver reads the level from PlayerPrefs,
        // not from this script.
        PlayerPrefs.SetFloat("music", volumenMusic);

        if (SceneManager.GetActiveScene().name != "Menu")
        {

            guicamara.SendMessage("RefrescarMusic");

        }
        else {

            camara.SendMessage("RefrescarMusic");

        }

        float entero = volumenMusic * 10;

        volumenNumeroMusic = Mathf.RoundToInt(entero);
        textoMusic.text = volumenNumeroMusic.ToString();

        if (volumenNumeroMusic > 0) {

            globalMusicImage.sprite = globalMusicSprite[0];

            if (SceneManager.GetActiveScene().name == "Menu")
            {

                audioMenuImage.sprite = audioMenuSprite[0];

            }
        }
    }

    void MusicMinus () {

        // Whatever is left below 0.1 after the step is set to 0, so the lowest level is exactly 0.
        if (volumenMusic >= 0.1f) {
            volumenMusic -= 0.1f;
        }
        if (volumenMusic < 0.1f) {
            volumenMusic = 0;
        }
        PlayerPrefs.SetFloat("music",volumenMusic);

        if (SceneManager.GetActiveScene().name != "Menu")
        {

            guicamara.SendMessage("RefrescarMusic");

        }
        else
        {

            camara.SendMessage("RefrescarMusic");

        }

        float entero = volumenMusic * 10;
        volumenNumeroMusic = Mathf.RoundToInt(entero);

        if (volumenNumeroMusic <= 0) {

            volumenNumeroMusic = 0;
            entero = 0;

        }

        textoMusic.text = volumenNumeroMusic.ToString();

        if (volumenNumeroMusic == 0) {

            globalMusicImage.sprite = globalMusicSprite[1];
        }

        if (SceneManager.GetActiveScene().name == "Menu" && volumenNumeroFx == 0 && volumenNumeroMusic == 0)
        {

            audioMenuImage.sprite = audioMenuSprite[1];

        }

    }

    void FxPlus () {

        if (volumenFx < 1) {
            volumenFx += 0.1f;
        }
        PlayerPrefs.SetFloat("fx",volumenFx);

        if (SceneManager.GetActiveScene().name != "Menu")
        {

            // Outside the Menu scene, effects are refreshed on the Player object, while music goes
            // to guicamara.
            player.SendMessage("RefrescarFx");

        }
        else
        {

            camara.SendMessage("RefrescarFx");
        }

        float entero = volumenFx * 10;

        volumenNumeroFx = Mathf.RoundToInt(entero);
        textoFx.text = volumenNumeroFx.ToString();

        if (volumenNumeroFx > 0) {

            globalFxImage.sprite = globalFxSprite[0];

            if (SceneManager.GetActiveScene().name == "Menu")
            {

                audioMenuImage.sprite = audioMenuSprite[0];


            }
        }



    }

    void FxMinus () {

        if (volumenFx >= 0.1f) {
            volumenFx -= 0.1f;
        }
        if (volumenFx < 0.1f) {
            volumenFx = 0;
        }
        PlayerPrefs.SetFloat("fx", volumenFx);

        if (SceneManager.GetActiveScene().name != "Menu")
        {

            player.SendMessage("RefrescarFx");

        }
        else
        {

            camara.SendMessage("RefrescarFx");
        }
        float entero = volumenFx * 10;
        volumenNumeroFx = Mathf.RoundToInt(entero);

        if (volumenNumeroFx <= 0) {

            volumenNumeroFx = 0;
            entero = 0;

        }
        
        textoFx.text = volumenNumeroFx.ToString();

        if (volumenNumeroFx == 0) {

            globalFxImage.sprite = globalFxSprite[1];


        }

        if (SceneManager.GetActiveScene().name == "Menu" && volumenNumeroFx == 0 && volumenNumeroMusic == 0)
        {

            audioMenuImage.sprite = audioMenuSprite[1];
        }

    }
}
