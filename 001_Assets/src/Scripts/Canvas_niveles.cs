/*
 * Drives the level-selection canvas. It shows the map, header, mission card, buttons and
 * completion badges in the current language, plus the stored score for the chosen level at the
 * current difficulty. OnEnable switches between the easy and hard object sets. RefrescarUI, which
 * MamboFichaManager.Boton reaches through SendMessage after a tile is picked, rebuilds the view
 * from PlayerPrefs and VariablesGlobales. It then hands off to the SpriteMision coroutine and a
 * delayed RefrescarImageCompletado, so the card swap, entry animation, voice clip and score check
 * follow on timers. Jugar and Menu leave the screen with a two-second fade, then load the level
 * scene or return to the menu canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class CanvasNiveles : MonoBehaviour
{
    /// <summary>
    /// Receives FadeOut and FadeIn messages with a 2-second duration. Awake only logs when it is
    /// unassigned, so Jugar and Menu still need it set.
    /// </summary>
    public GameObject sceneFade;

    /// <summary>
    /// Every Sprite array here is indexed by VariablesGlobales.idioma, so each needs an entry for
    /// every language index in use.
    /// </summary>
    public Sprite[] mapaSprite;
    public Image mapaImage;

    public Sprite[] cabeceraSprite;
    public Image cabeceraImage;

    /// <summary>
    /// One array per mission. SpriteMision picks the array from the level number 1 to 4 and the
    /// element from the language index.
    /// </summary>
    public Sprite[] mision1Sprite;
    public Sprite[] mision2Sprite;
    public Sprite[] mision3Sprite;
    public Sprite[] mision4Sprite;
    public Image misionImage;

    public Sprite[] seleccionSprite;
    /// <summary>
    /// RefrescarUI puts the current language's entry into the button's SpriteState. Jugar also
    /// shows it directly as the button image.
    /// </summary>
    public Sprite[] seleccionPressedSprite;
    public Image seleccionImage;
    public Button seleccionButton;

    public Sprite[] volverSprite;
    public Image volverImage;

    /// <summary>
    /// Completion badges for levels 1 to 4, shown or hidden by RefrescarUI. All of them use the
    /// current language's sprite.
    /// </summary>
    public Sprite[] completadoSprite;
    public Image completado1Image;
    public Image completado2Image;
    public Image completado3Image;
    public Image completado4Image;

    public GameObject canvasMenu;

    /// <summary>
    /// Main camera found by tag in Awake. It receives the AudioMenu and AudioMenuExplosion
    /// messages.
    /// </summary>
    GameObject camara;

    /// <summary>
    /// Set by Jugar. While it is true, Update lowers the global listener volume every frame.
    /// </summary>
    bool audioOut;

    /// <summary>
    /// RefrescarUI shows or hides this label's parent object, not the label itself, so the whole
    /// score panel toggles together.
    /// </summary>
    public Text textScoreNivel;
    public GameObject fondo;

    public AudioSource misionAudio;

    /// <summary>
    /// Objects used only on hard or only on easy difficulty. OnEnable activates one set and
    /// deactivates the other.
    /// </summary>
    public GameObject[] objetosHard;
    public GameObject[] objetosEasy;

    /// <summary>
    /// Receives ComprobarSiCompletado two seconds after each RefrescarUI.
    /// </summary>
    public GameObject completaadoMisionGameObject;

    /// <summary>
    /// Runs every time this object becomes active, so a change to VariablesGlobales.easy between
    /// visits is picked up. The set being hidden is switched off before the set being shown is
    /// switched on.
    /// </summary>
    void OnEnable()
    {
        if (VariablesGlobales.easy)
        {
            for (int i = 0; i < objetosHard.Length; i++)
            {
                objetosHard[i].SetActive(false);
            }
            for (int i = 0; i < objetosEasy.Length; i++)
            {
                objetosEasy[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < objetosEasy.Length; i++)
            {
                objetosEasy[i].SetActive(false);
            }
            for (int i = 0; i < objetosHard.Length; i++)
            {
                objetosHard[i].SetActive(true);
            }
        }
    }

    void Awake()
    {
        camara = GameObject.FindWithTag("MainCamera");
        if (!sceneFade)
            Debug.Log("Añade Scene Fade a Canvas Niveles");

        audioOut = false;
    }

    void Update()
    {
        // Lowers the volume by half a unit per second. From full volume 1 it reaches 0 after about
        // 2 seconds, matching the 2-second fade and the JugarOn delay. The > 0 check stops further
        // subtraction once the volume is at or below zero.
        if (audioOut && AudioListener.volume > 0)
        {
            AudioListener.volume -= Time.deltaTime / 2;
        }
    }

    /// <summary>
    /// Rebuilds the whole panel from saved progress and globals. Localized sprites come from
    /// VariablesGlobales.idioma. The badges follow the PlayerPrefs string "mision", the same value
    /// MamboFichaManager uses to unlock tiles. The mission card and score follow
    /// VariablesGlobales.nombreNivel.
    /// </summary>
    void RefrescarUI()
    {
        mapaImage.sprite = mapaSprite[VariablesGlobales.idioma];
        cabeceraImage.sprite = cabeceraSprite[VariablesGlobales.idioma];

        // Each case only switches badges on, except that it turns off the reached mission's own
        // badge when its done flag is not "true". Lower badges are never turned off here. In easy
        // mode a done flag for mission N shows badges 1 to N without checking the lower flags. In
        // hard mode each lower badge needs its own hard flag. Example: "nivel3" on hard, with
        // flags 1 and 3 "true" but not 2, shows badges 1 and 3 and leaves badge 2 as it was.
        switch (PlayerPrefs.GetString("mision"))
        {
            case "nivel1":
                if(VariablesGlobales.easy)
                {
                    if (PlayerPrefs.GetString("nivel1EasyHecho") == "true")
                    {
                        completado1Image.gameObject.SetActive(true);
                        completado1Image.sprite = completadoSprite[VariablesGlobales.idioma];
                    }
                    else
                    {
                        completado1Image.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetString("nivel1HardHecho") == "true")
                    {
                        completado1Image.gameObject.SetActive(true);
                        completado1Image.sprite = completadoSprite[VariablesGlobales.idioma];
                    }
                    else
                    {
                        completado1Image.gameObject.SetActive(false);
                    }
                }
                break;
            case "nivel2":
                if (VariablesGlobales.easy)
                {
                    if (PlayerPrefs.GetString("nivel2EasyHecho") == "true")
                    {
                        completado1Image.gameObject.SetActive(true);
                        completado2Image.gameObject.SetActive(true);
                        completado1Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        completado2Image.sprite = completadoSprite[VariablesGlobales.idioma];
                    }
                    else
                    {
                        completado2Image.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetString("nivel2HardHecho") == "true")
                    {
                        if (PlayerPrefs.GetString("nivel1HardHecho") == "true")
                        {
                            completado1Image.gameObject.SetActive(true);
                            completado1Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        }
                        completado2Image.gameObject.SetActive(true);
                        completado2Image.sprite = completadoSprite[VariablesGlobales.idioma];
                    }
                    else
                    {
                        completado2Image.gameObject.SetActive(false);
                    }
                }
                break;
            case "nivel3":
                if (VariablesGlobales.easy)
                {
                    if (PlayerPrefs.GetString("nivel3EasyHecho") == "true")
                    {
                        completado1Image.gameObject.SetActive(true);
                        completado2Image.gameObject.SetActive(true);
                        completado3Image.gameObject.SetActive(true);
                        completado1Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        completado2Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        completado3Image.sprite = completadoSprite[VariablesGlobales.idioma];
                    }
                    else
                    {
                        completado3Image.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetString("nivel3HardHecho") == "true")
                    {
                        if (PlayerPrefs.GetString("nivel1HardHecho") == "true")
                        {
                            completado1Image.gameObject.SetActive(true);
                            completado1Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        }
                        if (PlayerPrefs.GetString("nivel2HardHecho") == "true")
                        {
                            completado2Image.gameObject.SetActive(true);
                            completado2Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        }
                        completado3Image.gameObject.SetActive(true);
                        completado3Image.sprite = completadoSprite[VariablesGlobales.idioma];
                    }
                    else
                    {
                        completado3Image.gameObject.SetActive(false);
                    }
                }
                break;
            case "nivel4":
                if (VariablesGlobales.easy)
                {
                    if (PlayerPrefs.GetString("nivel4EasyHecho") == "true")
                    {
                        completado1Image.gameObject.SetActive(true);
                        completado2Image.gameObject.SetActive(true);
                        completado3Image.gameObject.SetActive(true);
                        completado4Image.gameObject.SetActive(true);
                        completado1Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        completado2Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        completado3Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        completado4Image.sprite = completadoSprite[VariablesGlobales.idioma];
                    }
                    else
                    {
                        completado4Image.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetString("nivel4HardHecho") == "true")
                    {
                        if (PlayerPrefs.GetString("nivel1HardHecho") == "true")
                        {
                            completado1Image.gameObject.SetActive(true);
                            completado1Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        }
                        if (PlayerPrefs.GetString("nivel2HardHecho") == "true")
                        {
                            completado2Image.gameObject.SetActive(true);
                            completado2Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        }
                        if (PlayerPrefs.GetString("nivel3HardHecho") == "true")
                        {
                            completado3Image.gameObject.SetActive(true);
                            completado3Image.sprite = completadoSprite[VariablesGlobales.idioma];
                        }
                        completado4Image.gameObject.SetActive(true);
                        completado4Image.sprite = completadoSprite[VariablesGlobales.idioma];
                    }
                    else
                    {
                        completado4Image.gameObject.SetActive(false);
                    }
                }
                break;
        }

        // A fresh SpriteState replaces the button's whole state. Only the pressed sprite is set,
        // and the other state sprites are left empty.
        seleccionImage.sprite = seleccionSprite[VariablesGlobales.idioma];
        volverImage.sprite = volverSprite[VariablesGlobales.idioma];
        SpriteState state = new SpriteState();
        state.pressedSprite = seleccionPressedSprite[VariablesGlobales.idioma];
        seleccionButton.spriteState = state;

        // Each case starts SpriteMision with its level number and shows the score saved under
        // "Nivel Nscore" plus "Easy" or "Hard". A stored score of 0 or less hides the score panel,
        // and GetInt also returns 0 for a missing key. An unmatched name leaves the card and score
        // panel as they were.
        switch (VariablesGlobales.nombreNivel)
        {
            case "Nivel 1 Intro2":
                StartCoroutine(SpriteMision(1));
                misionImage.gameObject.GetComponent<Animator>().SetBool("saliendo", true);
                if(VariablesGlobales.easy)
                {
                    if (PlayerPrefs.GetInt("Nivel 1scoreEasy") > 0)
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(true);
                        textScoreNivel.text = PlayerPrefs.GetInt("Nivel 1scoreEasy").ToString();
                    }
                    else
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetInt("Nivel 1scoreHard") > 0)
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(true);
                        textScoreNivel.text = PlayerPrefs.GetInt("Nivel 1scoreHard").ToString();
                    }
                    else
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(false);
                    }
                }
                break;
            case "Nivel 2 Intro":
                StartCoroutine(SpriteMision(2));
                if (VariablesGlobales.easy)
                {
                    if (PlayerPrefs.GetInt("Nivel 2scoreEasy") > 0)
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(true);
                        textScoreNivel.text = PlayerPrefs.GetInt("Nivel 2scoreEasy").ToString();
                    }
                    else
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetInt("Nivel 2scoreHard") > 0)
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(true);
                        textScoreNivel.text = PlayerPrefs.GetInt("Nivel 2scoreHard").ToString();
                    }
                    else
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(false);
                    }
                }
                break;
            case "Nivel 3 Intro":
                StartCoroutine(SpriteMision(3));
                if (VariablesGlobales.easy)
                {
                    if (PlayerPrefs.GetInt("Nivel 3scoreEasy") > 0)
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(true);
                        textScoreNivel.text = PlayerPrefs.GetInt("Nivel 3scoreEasy").ToString();
                    }
                    else
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetInt("Nivel 3scoreHard") > 0)
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(true);
                        textScoreNivel.text = PlayerPrefs.GetInt("Nivel 3scoreHard").ToString();
                    }
                    else
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(false);
                    }
                }
                break;
            case "Nivel 4 Intro":
                StartCoroutine(SpriteMision(4));
                if (VariablesGlobales.easy)
                {
                    if (PlayerPrefs.GetInt("Nivel 4scoreEasy") > 0)
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(true);
                        textScoreNivel.text = PlayerPrefs.GetInt("Nivel 4scoreEasy").ToString();
                    }
                    else
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetInt("Nivel 4scoreHard") > 0)
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(true);
                        textScoreNivel.text = PlayerPrefs.GetInt("Nivel 4scoreHard").ToString();
                    }
                    else
                    {
                        textScoreNivel.transform.parent.gameObject.SetActive(false);
                    }
                }
                break;
            default:
                break;
        }
        // Puts the card's animator in its leaving state right away. SpriteMision swaps the sprite
        // 1.5 seconds later and then switches it to entering.
        misionImage.gameObject.GetComponent<Animator>().SetBool("saliendo", true);
        misionImage.gameObject.GetComponent<Animator>().SetBool("entrando", false);
        // Invoke calls the method by name, so renaming RefrescarImageCompletado breaks this
        // without a compile error.
        Invoke("RefrescarImageCompletado", 2f);

    }

    /// <summary>
    /// ComprobarPuntuacion goes to every component on this GameObject, and ComprobarSiCompletado
    /// goes to the badge object. Plain SendMessage requires a receiver, so each target needs a
    /// matching method or an error is logged.
    /// </summary>
    void RefrescarImageCompletado()
    {
        SendMessage("ComprobarPuntuacion");
        completaadoMisionGameObject.SendMessage("ComprobarSiCompletado");
    }

    /// <summary>
    /// Timeline for one card change: wait 1.5 s, swap to the mission sprite, wait 0.2 s, switch the
    /// animator to entering, then play the mission audio 0.5 s later. That is about 2.2 s after
    /// RefrescarUI. A level outside 1 to 4 keeps the old sprite but still animates and plays audio.
    /// Picking another tile before this finishes starts a second coroutine alongside the first.
    /// </summary>
    IEnumerator SpriteMision(int nivel)
    {
        yield return new WaitForSeconds(1.5f);
        switch (nivel)
        {
            case 1:
                misionImage.sprite = mision1Sprite[VariablesGlobales.idioma];
                break;
            case 2:
                misionImage.sprite = mision2Sprite[VariablesGlobales.idioma];
                break;
            case 3:
                misionImage.sprite = mision3Sprite[VariablesGlobales.idioma];
                break;
            case 4:
                misionImage.sprite = mision4Sprite[VariablesGlobales.idioma];
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(.2f);
        misionImage.gameObject.GetComponent<Animator>().SetBool("saliendo", false);
        misionImage.gameObject.GetComponent<Animator>().SetBool("entrando", true);
        Invoke("PlayAudio", 0.5f);
    }

    void PlayAudio()
    {
        misionAudio.Play();
    }

    /// <summary>
    /// Shows the pressed sprite, starts the volume fade in Update, plays the camera's
    /// AudioMenuExplosion and fades the screen out over 2 seconds. JugarOn then runs after the same
    /// 2 seconds.
    /// </summary>
    void Jugar()
    {
        seleccionImage.sprite = seleccionPressedSprite[VariablesGlobales.idioma];
        audioOut = true;
        camara.SendMessage("AudioMenuExplosion");
        sceneFade.SendMessage("FadeOut", 2f);
        Invoke("JugarOn", 2f);
    }

    /// <summary>
    /// Loads the scene named by VariablesGlobales.nombreNivel, so that value must match a scene in
    /// the build, such as "Nivel 2 Intro" after tile 2 is picked.
    /// </summary>
    void JugarOn()
    {
        SceneManager.LoadScene(VariablesGlobales.nombreNivel);
    }

    /// <summary>
    /// Uses the same 2-second fade-out as Jugar but without the volume fade, and then calls MenuOn.
    /// </summary>
    void Menu()
    {
        camara.SendMessage("AudioMenu");
        sceneFade.SendMessage("FadeOut", 2f);
        Invoke("MenuOn", 2f);
    }

    /// <summary>
    /// Fades back in, shows the menu canvas and sends MoveFalse to the background. It deactivates
    /// this canvas last, and the next activation runs OnEnable again.
    /// </summary>
    void MenuOn()
    {
        sceneFade.SendMessage("FadeIn", 2f);
        canvasMenu.SetActive(true);
        fondo.SendMessage("MoveFalse");
        gameObject.SetActive(false);
    }
}
