/*
 * Makes a UI button respond to a pointer object and to controller input read through Rewired. A
 * "Puntero"-tagged collider entering this button's trigger marks it hovered and highlights it;
 * leaving clears both. While hovered, a "Fire" or "Accion" press dispatches on the button's
 * GameObject name. Most names send a message to the button's grandparent, which handles the menu
 * actions. Every instance polls input by itself each frame, so the name switch is what tells the
 * buttons apart.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using UnityEngine.SceneManagement;
public class BotonMenu : MonoBehaviour
{
    private Button objetoBoton;
    /// <summary>
    /// Copy of the button's colour settings; ColorBlock is a struct, so a change only shows once it
    /// is assigned back to objetoBoton.colors, which every colour change below does.
    /// </summary>
    private ColorBlock theColor;
    /// <summary>
    /// True only between the pointer entering and leaving this button's trigger; it decides whether
    /// a press belongs to this button.
    /// </summary>
    private bool over;
    /// <summary>
    /// Grandparent of this button, cached in Awake; menu actions are sent here, so the button must
    /// sit two levels below the object that handles those messages.
    /// </summary>
    private GameObject canvasObjeto;
    public GameObject fondoAudio;
    /// <summary>
    /// Index 0 is the normal exit sprite and index 1 the hovered one; only the "Salir" button reads
    /// this, and it needs both entries.
    /// </summary>
    public Sprite[] salirSprite;
    private Image objetoImagen;
    private Player playerRewired;
    /// <summary>
    /// Which Rewired player's buttons this instance reads; the player is fetched once in Awake and
    /// reused by Update.
    /// </summary>
    public int playerId = 0;
    private GameObject camara;

    void Awake ()
    {
        playerRewired = ReInput.players.GetPlayer(playerId);
        over = false;
        objetoBoton = GetComponent<Button>();
        theColor = GetComponent<Button>().colors;
        canvasObjeto = transform.parent.parent.gameObject;
        objetoImagen = objetoBoton.gameObject.GetComponent<Image>();
        camara = GameObject.FindWithTag("MainCamera");
    }
    private void OnEnable ()
    {
        // Cleared on enable so a hover left over from before the button was disabled cannot run an
        // action on the first press after it reappears.
        over = false;
    }

    void Update ()
    {
        // AudioMenu goes to the camera on every press, hovered or not, and is sent once by each
        // enabled button instance for the same press.
        if (playerRewired.GetButtonDown("Fire") || playerRewired.GetButtonDown("Accion"))
        {
            camara.SendMessage("AudioMenu");
            if (over)
            {
                // Each non-exit branch first writes white back into normalColor, so the hover
                // highlight does not persist after its action; names not listed here do nothing.
                switch (gameObject.name)
                {
                    case "Jugar":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Jugar");
                        break;
                    case "Creditos Boton":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Creditos");
                        break;
                    case "High Score":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("HighScores");
                        break;
                    case "Menu":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Menu");
                        break;
                    case "Menu Audio":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        // This branch addresses transform.parent.parent directly, the same object
                        // cached as canvasObjeto in Awake.
                        transform.parent.parent.SendMessage("MenuAudio");
                        break;
                    case "Menu Dificultad":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("MenuDificultad");
                        break;
                    case "Dificultad Easy":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Easy");
                        break;
                    case "Dificultad Hard":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Hard");
                        break;
                    case "Audio":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Audio");
                        break;
                    case "Idioma":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Idioma");
                        break;
                    case "Noticias":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        // Handled by another component on this button's own GameObject rather than
                        // by the canvas.
                        gameObject.SendMessage("MostrarURL");

                        break;
                    case "Salir":
                        // The exit button restores its normal sprite instead of resetting colours.
                        objetoImagen.sprite = salirSprite[0];
                        canvasObjeto.SendMessage("Salir");
                        break;
                    case "f":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Facebook");
                        break;
                    case "t":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Twitter");
                        break;
                    case "Ralrarix Games":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("RalrarixGames");
                        break;
                    case "Mambo Ficha 1":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        // All four Ficha buttons send Boton to their own GameObject, so a
                        // component there must tell them apart.
                        gameObject.SendMessage("Boton");
                        break;
                    case "Mambo Ficha 2":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        gameObject.SendMessage("Boton");
                        break;
                    case "Mambo Ficha 3":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        gameObject.SendMessage("Boton");
                        break;
                    case "Mambo Ficha 4":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        gameObject.SendMessage("Boton");
                        break;
                    case "Seleccion":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        // "Seleccion" and "Volver" reuse the canvas messages of "Jugar" and
                        // "Menu".
                        canvasObjeto.SendMessage("Jugar");
                        break;
                    case "Volver":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        canvasObjeto.SendMessage("Menu");
                        break;
                    case "Music +":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        // Volume buttons route by scene: in the scene named "Menu" they address
                        // fondoAudio, anywhere else the canvas, so fondoAudio only has to be
                        // assigned on buttons in that scene.
                        if (SceneManager.GetActiveScene().name == "Menu")
                        {
                            fondoAudio.SendMessage("MusicPlus");
                        }
                        else
                        {
                            canvasObjeto.SendMessage("MusicPlus");
                        }
                        break;
                    case "Music -":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        if (SceneManager.GetActiveScene().name == "Menu")
                        {
                            fondoAudio.SendMessage("MusicMinus");
                        }
                        else
                        {
                            canvasObjeto.SendMessage("MusicMinus");
                        }
                        break;
                    case "FX +":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        if (SceneManager.GetActiveScene().name == "Menu")
                        {
                            fondoAudio.SendMessage("FxPlus");
                        }
                        else
                        {
                            canvasObjeto.SendMessage("FxPlus");
                        }
                        break;
                    case "FX -":
                        theColor.normalColor = Color.white;
                        objetoBoton.colors = theColor;
                        if (SceneManager.GetActiveScene().name == "Menu")
                        {
                            fondoAudio.SendMessage("FxMinus");
                        }
                        else
                        {
                            canvasObjeto.SendMessage("FxMinus");
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    //Detectamos si el boton ha sido pulsado por el puntero
    private void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Puntero")
        {
            // Hover is shown by copying the highlighted colour into normalColor and writing the
            // block back to the button.
            theColor.normalColor = theColor.highlightedColor;
            objetoBoton.colors = theColor;
            if (gameObject.name == "Salir")
            {
                objetoImagen.sprite = salirSprite[1];
            }
            over = true;
        }
    }

    //Detectamos cuando el puntero ha salido del boton
    private void OnTriggerExit2D (Collider2D other)
    {
        if (other.tag == "Puntero")
        {
            // Leaving restores white and, on "Salir", the normal sprite; over turns false so later
            // presses are ignored by this button.
            theColor.normalColor = Color.white;
            objetoBoton.colors = theColor;
            if (gameObject.name == "Salir")
            {
                objetoImagen.sprite = salirSprite[0];
            }
            over = false;
        }
    }
}
