/*
 * Controls the main menu canvas. Each button handler, reached by message, plays a click through
 * the main camera's AudioMenu and toggles groups of objects to show the play, difficulty, credits,
 * audio and high-score views. RefrescarUI picks every labelled sprite by the language index saved
 * in PlayerPrefs, and uses gamepad variants for the controls image when a joystick is detected.
 * Each frame, Update fades AudioListener.volume toward 1 or 0 according to the shared audioIn
 * flag. Choosing a difficulty stores it globally, fades the scene out and, after two seconds,
 * hands over to the level canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CanvasMenu : MonoBehaviour {


    public GameObject sceneFade;

    public Sprite[] controlesSprite;
    public Sprite[] controlesGamepadSprite;
    public Image controlesImage;
    public Sprite[] jugarSprite;
    public Image jugarImage;
    public Sprite[] creditosSprite;
    public Image creditosImage;
    public Sprite[] audioSprite;
    public Image audioImage;
    public Sprite[] idiomaSprite;
    public Image idiomaImage;
    public Sprite[] dificultadSprite;
    public Image dificultadImage;
    public Sprite[] dificultadEasySprite;
    public Image dificultadEasyImage;
    public Sprite[] dificultadHardSprite;
    public Image dificultadHardImage;
        
    public GameObject[] creditosObjetos;
    public GameObject[] jugarObjetos;
    public GameObject noticias;
    public GameObject canvasNiveles;
    private GameObject camara;

    public GameObject fondoAudio;
    public GameObject menuAudio;
    public GameObject[] ObjetosAudio;
    public GameObject fondo;
    public GameObject[] objetosHighScore;
    public GameObject highScoreButton;
    public GameObject highScoreObjectImage;
 

    private bool _highScore;

    void Awake () {


        camara = GameObject.FindWithTag("MainCamera");

        RefrescarUI();

        if (SceneManager.GetActiveScene().name == "Menu")
        {

            // This runs after RefrescarUI, so in the Menu scene it replaces the icon chosen from
            // audioIn with one based on the saved levels.
            if (PlayerPrefs.GetFloat("music") == 0 && PlayerPrefs.GetFloat("fx") == 0)
            {

                audioImage.sprite = audioSprite[1];

            }
            else
            {

                audioImage.sprite = audioSprite[0];
            }
                
        }

    }

    void Update () {

        if (VariablesGlobales.audioIn)
        {

            if (AudioListener.volume < 1)
            {
                // Stepping by deltaTime each frame changes the volume by 1 per second, so a full
                // fade takes about one second in either direction.
                AudioListener.volume += 1 * Time.deltaTime;

            }

        }

        if (!VariablesGlobales.audioIn)
        {

            if (AudioListener.volume > 0)
            {
                AudioListener.volume -= 1 * Time.deltaTime;

            }

        }

        // While the high-score image is open, any key press closes it.
        if (_highScore)
        {

            if (Input.anyKeyDown) {

                HighScoreExit();
                _highScore = false;
            }

        }


    }

    void Menu () {

        camara.SendMessage("AudioMenu");

        // creditosObjetos is split by index: the first two entries form the credits view and the
        // rest form the main menu. Menu and Creditos swap the two groups.
        for (int i = 0; i < creditosObjetos.Length; i++)
        {

            if (i > 1)
            {

                creditosObjetos[i].SetActive(true);

            }
            else
            {
                creditosObjetos[i].SetActive(false);
            }
        }

        highScoreButton.SetActive(true);

    }

    void MenuAudio () {

        fondoAudio.SetActive(false);
        menuAudio.SetActive(false);

        for (int i = 0; i < ObjetosAudio.Length; i++)
        {


            ObjetosAudio[i].SetActive(true);


        }

        highScoreButton.SetActive(true);


    }

    void MenuDificultad () {

        camara.SendMessage("AudioMenu");

        for (int i = 0; i < jugarObjetos.Length; i++)
        {

            // jugarObjetos is split the same way: indices 0 to 3 form the play view and index 4
            // onward forms the difficulty view.
            if (i < 4)
            {

                jugarObjetos[i].SetActive(false);

            }
            else
            {

                jugarObjetos[i].SetActive(true);

            }

        }

        highScoreButton.SetActive(true);
    }

    void Jugar()
    {

        camara.SendMessage("AudioMenu");

        for (int i = 0;i < jugarObjetos.Length; i++) {

            if (i < 4)
            {

                jugarObjetos[i].SetActive(true);

            }
            else
            {

                jugarObjetos[i].SetActive(false);

            }

        }

        highScoreButton.SetActive(false);
    }

    void Easy () {

        camara.SendMessage("AudioMenu");

        VariablesGlobales.easy = true;

        sceneFade.SendMessage("FadeOut", 2f);

        // JugarOn runs after two seconds, matching the two-second fade.
        Invoke("JugarOn", 2);

        fondo.SendMessage("MoveTrue");


    }

    void Hard () {

        camara.SendMessage("AudioMenu");

        VariablesGlobales.easy = false;

        sceneFade.SendMessage("FadeOut", 2f);

        Invoke("JugarOn", 2);

        fondo.SendMessage("MoveTrue");



    }

    void JugarOn () {

        // IsInvoking() with no argument is true while any Invoke is pending on this script. So if
        // a second difficulty press queued another JugarOn, the earlier call skips and only the
        // last one does the hand-over; a pending link delay also makes it skip.
        if (!IsInvoking())
        {
            sceneFade.SendMessage("FadeIn", 2f);
            canvasNiveles.SetActive(true);
            canvasNiveles.SendMessage("RefrescarUI");
            // Deactivating this canvas stops its Update, including the listener fade, until the
            // canvas is enabled again.
            gameObject.SetActive(false);
        }
    }

    void Creditos ()
    {

        camara.SendMessage("AudioMenu");

        for (int i = 0; i < creditosObjetos.Length; i++)
        {

            if (i > 1)
            {

                creditosObjetos[i].SetActive(false);

            }
            else
            {
                creditosObjetos[i].SetActive(true);
            }
        }

        highScoreButton.SetActive(false);

    }

    void Audio () {

        fondoAudio.SetActive(true);
        menuAudio.SetActive(true);

        for (int i = 0; i < ObjetosAudio.Length; i++)
        {


            ObjetosAudio[i].SetActive(false);


        }

        highScoreButton.SetActive(false);


    }

    void AudioGlobal () {

        // AudioGlobal can arrive from AudioMenu's Awake before this script's Awake has found the
        // camera, so the camera is looked up here if needed.
        if (!camara) {


            camara = GameObject.FindWithTag("MainCamera");
        }

        camara.SendMessage("AudioMenu");

        if (VariablesGlobales.audioIn)
        {

            audioImage.sprite = audioSprite[0];

        }
        else
        {

            audioImage.sprite = audioSprite[1];
        }
    }


    void Idioma()
    {

        camara.SendMessage("AudioMenu");

        // Only the values 0 and 1 are toggled; any other stored value leaves the language
        // unchanged.
        switch (VariablesGlobales.idioma)
        {

            case 0:

                VariablesGlobales.idioma = 1;

                PlayerPrefs.SetInt("idioma", 1);


                break;

            case 1:

                VariablesGlobales.idioma = 0;
                PlayerPrefs.SetInt("idioma", 0);
              

                break;

        }

        idiomaImage.sprite = idiomaSprite[VariablesGlobales.idioma];

        RefrescarUI();

    }

    void RefrescarUI()
    {

        if (DetectJoystickPC.mandoDetectado)
        {

            // The language index is used directly as the sprite array index, so each sprite array
            // needs one entry per language.
            controlesImage.sprite = controlesGamepadSprite[PlayerPrefs.GetInt("idioma")];
        }
        else
        {

            controlesImage.sprite = controlesSprite[PlayerPrefs.GetInt("idioma")];
        }
        jugarImage.sprite = jugarSprite[PlayerPrefs.GetInt("idioma")];
        creditosImage.sprite = creditosSprite[PlayerPrefs.GetInt("idioma")];
        idiomaImage.sprite = idiomaSprite[PlayerPrefs.GetInt("idioma")];
        dificultadImage.sprite = dificultadSprite[PlayerPrefs.GetInt("idioma")];
        dificultadEasyImage.sprite = dificultadEasySprite[PlayerPrefs.GetInt("idioma")];
        dificultadHardImage.sprite = dificultadHardSprite[PlayerPrefs.GetInt("idioma")];

        if (VariablesGlobales.audioIn)
        {

            audioImage.sprite = audioSprite[0];

        }
        else
        {

            audioImage.sprite = audioSprite[1];
        }

        noticias.SendMessage("ComprobarIdioma");


    }

    void HighScores () {

        for (int i = 0; i < objetosHighScore.Length; i++)
        {

            objetosHighScore[i].SetActive(false);
        }

        highScoreObjectImage.SetActive(true);

        _highScore = true;


    }

    void HighScoreExit () {


        for (int i = 0; i < objetosHighScore.Length; i++)
        {

            objetosHighScore[i].SetActive(true);
        }

        highScoreObjectImage.SetActive(false);

        highScoreButton.SetActive(true);




    }

    void Twitter()
    {

        camara.SendMessage("AudioMenu");

        // The link opens 0.2 s later, and only while VariablesGlobales.internet is true.
        Invoke("InvokeTwitter", 0.2f);



    }

    void InvokeTwitter() {

        if (VariablesGlobales.internet)
        {

            Application.OpenURL("https://twitter.com/ExampleStudio/");
        }


    }

    void Facebook()
    {

        camara.SendMessage("AudioMenu");

        Invoke("InvokeFacebook", 0.2f);
    }

    void InvokeFacebook() {

        if (VariablesGlobales.internet)
        {

            Application.OpenURL("https://www.facebook.com/ExampleStudio/");
        }
    }

    void RalrarixGames()
    {

        camara.SendMessage("AudioMenu");

        Invoke("InvokeLinkRalrarixGames", 0.2f);

    }

    void InvokeLinkRalrarixGames() {

        if (VariablesGlobales.internet)
        {

            Application.OpenURL("http://www.studio.example/mambo/");
        }
    }


    void Salir()
    {

        // Application.Quit has no effect when running inside the Unity Editor.
        Application.Quit();
    }
}
