/*
 * Runs the lives HUD: a lives-count image plus three heart images in canvasVidas. These fade to
 * 20% alpha after 10 s and come back whenever a heart changes. Hits go through CorazonRoto, which
 * breaks hearts from the top slot down, and CorazonesLlenos refills them; once heart flag 2 is
 * set, a later fade restart also starts a red screen flash. Each physics step, it also ramps the
 * global AudioListener volume toward the audio setting, and shortly after Awake it asks the main
 * camera to show its pointer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUICamera : MonoBehaviour {

	public Texture2D MamboVida;  

    public float xPos2;
    public float yPos2;
	public float xAncho2;
	public float yAlto2;
    public int multiplicador;
    public Texture2D[] nivel;
    public Texture2D[] completado;
    public float xPos3;
    public float yPos3;
    public float xAncho3;
    public float yAlto3;

    public float xPos4;
    public float yPos4;
    public float xAncho4;
    public float yAlto4;

    public Texture2D sonido, sonidoOut;
    public float xPosSonido;
    public float yPosSonido;
    public float xAnchoSonido;
    public float yAltoSonido;

    public Sprite corazonVida;

    public float[] xPos5;
    public float[] yPos5;
    public float[] xAncho5;
    public float[] yAlto5;
    

    public Texture2D corazonVidaRoto;
    public Sprite corazonVidaRotoSprite;

    public float[] xPosRoto;
    public float[] yPosRoto;
    public float[] xAnchoRoto;
    public float[] yAltoRoto;
    /// <summary>
    /// One flag per heart. Only index 2 is read, by FadeExit, to decide whether to start the red
    /// flash.
    /// </summary>
    private bool[] corazonRoto;

    public float xPosHud;
    public float yPosHud;
    public float xAnchoHud;
    public float yAltoHud;
    public Texture2D[] numeroVida;
    public Sprite[] numeroVidasSprite;
    public float xPosHudVida;
    public float yPosHudVida;
    public float xAnchoHudVida;
    public float yAltoHudVida;

    /// <summary>
    /// Needs at least five entries: 1 to 3 are hearts and 4 is the lives-number image. Every entry,
    /// index 0 included, takes part in the fades.
    /// </summary>
    public GameObject[] canvasVidas;
    public GameObject[] JoystickGuitexture;
    private bool fade;

    /// <summary>
    /// Slot that breaks next: 3, then 2, then 1. After that, hits change no sprite.
    /// </summary>
    private int vidasEasy;

    public GameObject nivelCompletoMoviles;
    public Sprite[] nivelCompletadoMovilesSprite;

    //Escalado GUI

    public float native_width = 1920;
    public float native_height = 1080;
    public GameObject danoRojo;
    public GameObject mamboCara;
    private bool rojo;

    private GameObject camara;

    public Animator[] corazonAnimator;
    public Animator[] corazon2Animator;

    public Camera[] imagenUI;

   
	/// <summary>
	/// Start runs before the 0.2 s ActivarPuntero call scheduled in Awake, so camara is set by the
	/// time that call happens.
	/// </summary>
	void Start () {

        camara = GameObject.FindWithTag("MainCamera");
	
	}

	void Awake() {
        Invoke("ActivarPuntero", 0.2f);

        rojo = false;
     
        // numeroVidasSprite is indexed directly by the global lives count, so it needs an entry
        // for every value the count can take. Outside easy mode, the three hearts are hidden.
        VidasMamboMoviles(VariablesGlobales.vidas);
        vidasEasy = 3;
        corazonRoto = new bool[3];
        fade = false;

        for (int i = 0; i < corazonRoto.Length; i++) {
            corazonRoto[i] = false;
        }

        // Silences audio at once when it is off, rather than waiting for the FixedUpdate ramp.
        if (!VariablesGlobales.audioIn) { AudioListener.volume = 0; }

        Invoke("FadeIn", 10);
	}

    void HabilitarCamaras() {
        for (int i = 0; i < imagenUI.Length; i++) {
            imagenUI[i].enabled = true;
        }
    }

    void DesHabilitarCamaras() {
        for (int i = 0; i < imagenUI.Length; i++)
        {
            imagenUI[i].enabled = false;
        }
    }

    void ActivarPuntero () {
        camara.SendMessage("MostrarPuntero");   
    }
   
    void FadeIn () {
        fade = true;
    }

    /// <summary>
    /// Restores full alpha instantly (duration 0). A new 10 s fade timer, and the red flash when
    /// heart flag 2 is set, start only when no FadeIn is already pending, so repeated calls within
    /// that window neither restart the timer nor stack flashes.
    /// </summary>
    void FadeExit () {

        for(int i = 0; i < canvasVidas.Length; i++){
            canvasVidas[i].GetComponent<Image>().CrossFadeAlpha(1f, 0f, false);
        }

        if (!IsInvoking("FadeIn")) { Invoke("FadeIn", 10); if (corazonRoto[2]) { InvokeRepeating("DañoRojo", 0, 0.075f); } }
        
    }

    /// <summary>
    /// Toggles the red overlay every 0.075 s. The first call schedules DañoRojoOff for 2 s later,
    /// which ends the flash unless the player is dead. In that case, the flash stops here and the
    /// overlay stays on.
    /// </summary>
    void DañoRojo () {
        
        rojo = !rojo;
        if (rojo)
        {
            danoRojo.SetActive(true);
        }
        else {
            danoRojo.SetActive(false);
        }

        if (PlayerPcAnimationManager._muerte) { CancelInvoke("DañoRojo"); danoRojo.SetActive(true); }

        if (!IsInvoking("DañoRojoOff")) { Invoke("DañoRojoOff", 2); }
    }

    void DañoRojoOff () {
        if (!PlayerPcAnimationManager._muerte)
        {
            CancelInvoke("DañoRojo");
            rojo = false;
            if (danoRojo.activeInHierarchy) { danoRojo.SetActive(false); }
        }
    }
 
    /// <summary>
    /// Starts a 2 s fade to 0.2 alpha once per FadeIn, then clears the flag so the fade is not
    /// restarted every frame.
    /// </summary>
    void Update () {
        if (fade == true)
        {
            for (int i = 0; i < canvasVidas.Length; i++)
            {
                canvasVidas[i].GetComponent<Image>().CrossFadeAlpha(0.2f, 2f, true);
            }
            fade = false;
        }

       

    }

    void VidasMamboMoviles (int vidas) {
        if (!VariablesGlobales.easy)
        {
            canvasVidas[1].SetActive(false);
            canvasVidas[2].SetActive(false);
            canvasVidas[3].SetActive(false);
        }

        canvasVidas[4].GetComponent<Image>().sprite = numeroVidasSprite[vidas];
    }

 
    void FixedUpdate () {
        
        // Ramps by deltaTime each physics step, so a full change between 0 and 1 takes about a
        // second. Raising the volume waits while susurroOn is set.
        if (AudioListener.volume > 0f && !VariablesGlobales.audioIn) { AudioListener.volume -= Time.deltaTime; }
        if (AudioListener.volume < 1f && VariablesGlobales.audioIn && !VariablesGlobales.susurroOn) { AudioListener.volume += Time.deltaTime; }
      
	}

    IEnumerator  audioInFalse () {
        yield return new WaitForFixedUpdate();
        VariablesGlobales.audioIn = false;
    }

    IEnumerator audioInTrue () {
        yield return new WaitForFixedUpdate();
        VariablesGlobales.audioIn = true;
    }

    void CorazonRoto(int n) {
        corazonRoto[n] = true;
        VidasMamboMovilesEasy(n);
    }

    /// <summary>
    /// The slot comes from vidasEasy, not from the argument. Starting from 3, the first call breaks
    /// canvasVidas[3] and leaves 2, and the third call breaks [1] and leaves 0; later calls only
    /// decrement.
    /// </summary>
    void VidasMamboMovilesEasy(int corazon) {
        FadeExit();
       
        if (vidasEasy == 3)
        {
            canvasVidas[3].GetComponent<Image>().sprite = corazonVidaRotoSprite;
        }
        else if (vidasEasy == 2)
        {
            canvasVidas[2].GetComponent<Image>().sprite = corazonVidaRotoSprite;
        }
        else if (vidasEasy == 1)
        {
            canvasVidas[1].GetComponent<Image>().sprite = corazonVidaRotoSprite;
        }

        vidasEasy--;

    }

    /// <summary>
    /// Breaks all three hearts at once without changing vidasEasy.
    /// </summary>
    void CorazonesRoto () {

        for (int i = 0; i < corazonRoto.Length; i++)
        {
            corazonRoto[i] = true;
        }

        canvasVidas[3].GetComponent<Image>().sprite = corazonVidaRotoSprite;
        canvasVidas[2].GetComponent<Image>().sprite = corazonVidaRotoSprite;
        canvasVidas[1].GetComponent<Image>().sprite = corazonVidaRotoSprite;
    }

    /// <summary>
    /// Refill: resets the slot counter to 3, restores the sprites and plays the extra animation for
    /// 1 s. CorzonesLlenosFin then ends the animation and calls FadeExit so the hearts become fully
    /// visible.
    /// </summary>
    void CorazonesLlenos () {
        mamboCara.SendMessage("ManagerCara", "alegre");
        vidasEasy = 3;
        canvasVidas[3].GetComponent<Image>().sprite = corazonVida;
        canvasVidas[2].GetComponent<Image>().sprite = corazonVida;
        canvasVidas[1].GetComponent<Image>().sprite = corazonVida;

        for (int i = 0; i < corazonAnimator.Length; i++) {
            corazonAnimator[i].SetBool("extra", true);
        }

        Invoke("CorzonesLlenosFin", 1);
    }

    void CorzonesLlenosFin () {
        FadeExit();
        for (int i = 0; i < corazonAnimator.Length; i++)
        {
            corazonAnimator[i].SetBool("extra", false);
        }
  

    }
 
}
