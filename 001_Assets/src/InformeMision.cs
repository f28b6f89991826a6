/*
 * Runs the scripted mission-briefing cutscene: Awake fades in and starts a blinking phone ring,
 * and once InformeAccion is called, Accion rearranges the scene, stops the ring and hands over to
 * Dialogo, which steps through timed speech bubbles and ends by setting off a rockfall. Update
 * acts on flags the coroutines set (move, abalanchaMove, _saltarAnimacion) to slide the black
 * backdrop, drop the rocks and allow skipping. The scene ends either on a key press during the
 * dialogue or when the rocks reach this object's trigger, and both paths fade out and load the
 * leaderboard in demo mode or siguienteEscena otherwise.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class InformeMision : MonoBehaviour
{
    public string siguienteEscena;      //INTRODUCIR LA ESCENA DE SIGUIENTE
    public GameObject telefono, actorMambo, fondoNegro, MamboViñeta, coronelMovil;
    public Animator telefonoAnimator, mamboViñetaAnimator, coronelMovilAnimator, actorMamboAnimator, cañon2Animator;
    /// <summary>
    /// Flags set by the coroutines and read each frame in Update: ring tracks the phase of the
    /// phone blink, move starts the backdrop slide and abalanchaMove starts the rock drop.
    /// </summary>
    bool ring, move, abalanchaMove;
    /// <summary>
    /// Bubble 0 is shown while the Mambo animators talk; bubble 1 is shared by the phone ring and
    /// the colonel's lines. SPR[0] and SPR[1] get their sprites whenever bubbles 0 and 1 are shown.
    /// </summary>
    public GameObject[] bocadillo;
    public SpriteRenderer[] SPR;
    /// <summary>
    /// bocadilloImagen is replaced in Awake by one of the two language sets; Dialogo reads indices
    /// 0 to 14, so each set needs at least 15 sprites.
    /// </summary>
    public Sprite[] bocadilloImagenES, bocadilloImagenIN, bocadilloImagen;
    public GameObject[] apagar;
    public GameObject cañon, sombra, cañon2, sombra2, fondoAbalancha, scenefade, camaraInformeIzquierda;
    public Transform wayActor, wayFondoNegro;
    GameObject camaraPrincipal;
    public GameObject abalanchaPiedras, crash;
    public GameObject[] llamadaEntrante;
    public AudioSource telefonoAudio;
    public GameObject saltarAnimation;
    /// <summary>
    /// _saltarAnimacion allows skipping once Dialogo starts, hecho makes the skip fire only once,
    /// and audioOff starts the volume fade.
    /// </summary>
    bool _saltarAnimacion, hecho, audioOff;

    void Awake()
    {
        // These checks only log; Awake carries on regardless.
        if (siguienteEscena == string.Empty) { Debug.Log("Pon el nombre de la siguiente escena en Camara Informe"); };
        if (actorMambo == null) { Debug.Log("Añade Actor Mambo en Camara Informe"); };
        if (MamboViñeta == null) { Debug.Log("Añade Mambo Viñeta en Camara Informe"); };
        if (fondoNegro == null) { Debug.Log("Añade Fondo Negro en Camara Informe"); };
        if (coronelMovil == null) { Debug.Log("Añade Coronel Movil en Camara Informe"); };
        if (bocadillo[1] == null) { Debug.Log("Añade Bocadillo Telefono en Camara Informe"); };
        camaraPrincipal = GameObject.FindWithTag("MainCamera");

        // Language 0 selects bocadilloImagenES; any other value selects bocadilloImagenIN.
        if (VariablesGlobales.idioma == 0)
        {
            bocadilloImagen = bocadilloImagenES;
        }
        else
        {
            bocadilloImagen = bocadilloImagenIN;
        }

        ring = false;
        move = false;
        abalanchaMove = false;
        _saltarAnimacion = false;
        hecho = false;
        audioOff = false;
        // FadeIn and the later FadeOut go through SendMessage, so scenefade needs a component with
        // a matching method, or Unity logs an error.
        scenefade.SendMessage("FadeIn", 2);
        cañon.SetActive(false);
        sombra.SetActive(false);
        camaraInformeIzquierda.SetActive(true);
        telefono.SetActive(true);
        telefonoAudio.Play();
        // ring starts false, so this first call turns the ring on; RingMovil then reschedules
        // itself until Accion cancels it.
        RingMovil();
    }

    void Update()
    {
        if (move)
        {
            fondoNegro.transform.position = Vector2.MoveTowards(fondoNegro.transform.position,
                wayFondoNegro.position, Time.deltaTime * 2);
        }

        if (abalanchaMove)
        {
            // Moves the rocks toward y = 0 by a hundredth of their own y per second, so they slow
            // as they get closer: at y = 75.5 the first second covers about 0.755 units.
            abalanchaPiedras.transform.Translate(0, abalanchaPiedras.transform.position.y * Time.deltaTime / 100 * -1, 0);
        }

        // Input.anyKey stays true while a key is held, so hecho stops the fade and Cargar from
        // being queued again on later frames; skipping is only possible after Dialogo sets
        // _saltarAnimacion.
        if (_saltarAnimacion == true && Input.anyKey && !hecho)
        {
            scenefade.SendMessage("FadeOut", 2);
            audioOff = true;
            Invoke("Cargar", 2f);
            hecho = true;
        }
        // AudioListener.volume is global; lowering it by deltaTime takes it from 1 to 0 in about
        // one second, inside the 2-second wait before Cargar.
        if (audioOff && AudioListener.volume > 0)
        {
            AudioListener.volume -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Same destination rule as FinPartida: demo mode goes to the leaderboard scene instead of
    /// siguienteEscena.
    /// </summary>
    void Cargar()
    {
        if (VariablesGlobales._demo == true)
        {
            SceneManager.LoadScene("Local Leaderboard");
        }
        else
            SceneManager.LoadScene(siguienteEscena);
    }

    /// <summary>
    /// Nothing in this class calls this, so the rest of the cutscene only starts when it is
    /// triggered from outside.
    /// </summary>
    void InformeAccion()
    {
        StartCoroutine(Accion());
    }

    /// <summary>
    /// Toggles the phone between ringing and silent, showing bubble 1 while ringing, and
    /// reschedules itself 1.5 s later in both branches, giving a 3-second cycle that runs until
    /// CancelInvoke in Accion.
    /// </summary>
    void RingMovil()
    {
        ring = !ring;

        if (ring)
        {
            Invoke("RingMovil", 1.5f);
            telefonoAnimator.SetBool("ring", true);
            bocadillo[1].SetActive(true);
        }
        else
        {
            Invoke("RingMovil", 1.5f);
            bocadillo[1].SetActive(false);
            telefonoAnimator.SetBool("ring", false);
        }
    }

    void InformeMisionB()
    {
        for (int a = 0; a < apagar.Length; a++)
        {
            apagar[a].SetActive(false);
        }
        fondoAbalancha.SetActive(true);
        cañon2.SetActive(true);
        sombra2.SetActive(true);
    }

    /// <summary>
    /// Timeline after InformeAccion: scene swap and actor placement at 5.3 s, ring cancelled and
    /// backdrop slide started at 6.3 s, colonel, bubble and dialogue at 7.3 s.
    /// </summary>
    IEnumerator Accion()
    {
        yield return new WaitForSeconds(5.3f);
        InformeMisionB();

        actorMambo.SetActive(true);
        actorMambo.transform.position = wayActor.position;
        yield return new WaitForSeconds(1f);
        CancelInvoke("RingMovil");
        move = true;
        yield return new WaitForSeconds(1f);
        // The cancelled ring may have stopped in its on phase, so the bubble and the ring
        // animation are reset here explicitly.
        bocadillo[1].SetActive(false);
        telefonoAnimator.SetBool("ring", false);
        coronelMovil.SetActive(true);
        MamboViñeta.SetActive(true);
        StartCoroutine(Dialogo());
    }

    /// <summary>
    /// Plays the exchange as a chain of waits; each line sets the talking animators, shows a bubble
    /// and swaps its sprite, and each wait is how long that line stays on screen.
    /// </summary>
    IEnumerator Dialogo()
    {
        saltarAnimation.SetActive(true);
        _saltarAnimacion = true;

        yield return new WaitForSeconds(1.2f);
        mamboViñetaAnimator.SetBool("hablar", true);
        actorMamboAnimator.SetBool("hablar", true);
        bocadillo[0].SetActive(true);
        SPR[0].sprite = bocadilloImagen[0];
        yield return new WaitForSeconds(2.2f);
        mamboViñetaAnimator.SetBool("hablar", false);
        actorMamboAnimator.SetBool("hablar", false);
        bocadillo[0].SetActive(false);
        yield return new WaitForSeconds(0.7f);

        coronelMovilAnimator.SetBool("hablar", true);
        bocadillo[1].SetActive(true);
        llamadaEntrante[0].SetActive(false);
        llamadaEntrante[1].SetActive(false);
        SPR[1].sprite = bocadilloImagen[1];
        yield return new WaitForSeconds(2.4f);
        SPR[1].sprite = bocadilloImagen[2];
        yield return new WaitForSeconds(2.5f);
        coronelMovilAnimator.SetBool("hablar", false);
        bocadillo[1].SetActive(false);
        yield return new WaitForSeconds(0.1f);

        mamboViñetaAnimator.SetBool("hablar", true);
        actorMamboAnimator.SetBool("hablar", true);
        bocadillo[0].SetActive(true);
        SPR[0].sprite = bocadilloImagen[3];
        yield return new WaitForSeconds(2.7f);
        mamboViñetaAnimator.SetBool("hablar", false);
        actorMamboAnimator.SetBool("hablar", false);
        bocadillo[0].SetActive(false);
        yield return new WaitForSeconds(0.8f);

        coronelMovilAnimator.SetBool("hablar", true);
        bocadillo[1].SetActive(true);
        SPR[1].sprite = bocadilloImagen[4];
        yield return new WaitForSeconds(2f);
        coronelMovilAnimator.SetBool("hablar", false);
        bocadillo[1].SetActive(false);
        yield return new WaitForSeconds(0.5f);

        mamboViñetaAnimator.SetBool("hablar", true);
        actorMamboAnimator.SetBool("hablar", true);
        bocadillo[0].SetActive(true);
        SPR[0].sprite = bocadilloImagen[5];
        yield return new WaitForSeconds(2f);
        mamboViñetaAnimator.SetBool("hablar", false);
        actorMamboAnimator.SetBool("hablar", false);
        bocadillo[0].SetActive(false);
        yield return new WaitForSeconds(0.5f);

        coronelMovilAnimator.SetBool("hablar", true);
        bocadillo[1].SetActive(true);
        SPR[1].sprite = bocadilloImagen[6];
        yield return new WaitForSeconds(4f);
        coronelMovilAnimator.SetBool("hablar", false);
        bocadillo[1].SetActive(false);
        yield return new WaitForSeconds(0.5f);

        mamboViñetaAnimator.SetBool("hablar", true);
        actorMamboAnimator.SetBool("hablar", true);
        bocadillo[0].SetActive(true);
        SPR[0].sprite = bocadilloImagen[7];
        actorMamboAnimator.SetBool("apollado", true);
        mamboViñetaAnimator.SetBool("apollado", true);
        cañon2Animator.SetBool("desplazado", true);
        yield return new WaitForSeconds(2f);
        mamboViñetaAnimator.SetBool("hablar", false);
        actorMamboAnimator.SetBool("hablar", false);
        bocadillo[0].SetActive(false);
        telefonoAnimator.SetBool("libre", true);
        yield return new WaitForSeconds(1);
        actorMamboAnimator.SetBool("caida", true);
        mamboViñetaAnimator.SetBool("caida", true);
        bocadillo[0].SetActive(true);
        SPR[0].sprite = bocadilloImagen[8];
        // Abalancha runs alongside and switches the second cannon and the camera component 0.3 s
        // later, while this coroutine waits 1.5 s before the crash.
        StartCoroutine(Abalancha());
        yield return new WaitForSeconds(1.5f);
        crash.SetActive(true);
        fondoAbalancha.transform.GetChild(0).gameObject.SetActive(false);
        // CamaraDown goes to the components on this same object, and CameraShakeMedio goes to the
        // MainCamera-tagged object found in Awake.
        SendMessage("CamaraDown");
        camaraPrincipal.SendMessage("CameraShakeMedio");
        abalanchaPiedras.SetActive(true);
        bocadillo[0].SetActive(false);

        bocadillo[1].SetActive(true);
        SPR[1].sprite = bocadilloImagen[9];
        yield return new WaitForSeconds(1.5f);
        // From here Update moves the rocks toward the trigger that ends the scene in
        // OnTriggerEnter2D.
        abalanchaMove = true;

        coronelMovilAnimator.SetBool("hablar", true);
        SPR[1].sprite = bocadilloImagen[10];
        yield return new WaitForSeconds(1.4f);
        coronelMovilAnimator.SetBool("hablar", false);
        actorMamboAnimator.SetBool("hablar", false);
        bocadillo[1].SetActive(false);
        bocadillo[0].SetActive(true);
        bocadillo[0].transform.position = new Vector2(-0.775f, 75.5f);
        SPR[0].sprite = bocadilloImagen[11];
        actorMamboAnimator.SetBool("apollado", false);
        yield return new WaitForSeconds(4f);

        bocadillo[0].SetActive(false);
        coronelMovilAnimator.SetBool("hablar", true);
        bocadillo[1].SetActive(true);
        SPR[1].sprite = bocadilloImagen[12];
        yield return new WaitForSeconds(5f);

        coronelMovilAnimator.SetBool("hablar", false);
        actorMamboAnimator.SetBool("hablar", true);
        bocadillo[1].SetActive(false);
        bocadillo[0].SetActive(true);
        SPR[0].sprite = bocadilloImagen[13];
        yield return new WaitForSeconds(2f);
        bocadillo[0].SetActive(false);
        yield return new WaitForSeconds(2f);

        bocadillo[0].SetActive(true);
        SPR[0].sprite = bocadilloImagen[14];
        yield return new WaitForSeconds(4f);
        bocadillo[0].SetActive(false);
    }

    IEnumerator Abalancha()
    {
        yield return new WaitForSeconds(0.3f);
        sombra2.SetActive(false);
        cañon2Animator.SetBool("abalancha", true);
        GetComponent<CamaraInforme1>().enabled = true;
    }

    /// <summary>
    /// Runs after the rocks hit: an 11 s wait, then the fade out, then 2 s more so the scene loads
    /// once the fade has finished.
    /// </summary>
    IEnumerator FinPartida()
    {
        yield return new WaitForSeconds(11f);
        scenefade.SendMessage("FadeOut", 2);
        yield return new WaitForSeconds(2f);
        if (VariablesGlobales._demo == true)
        {
            SceneManager.LoadScene("Local Leaderboard");
        }
        else
            SceneManager.LoadScene(siguienteEscena);
    }

    /// <summary>
    /// Only the Abalancha tag ends the scene; deactivating the rocks also removes their collider,
    /// so they trigger no further entries.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Abalancha")
        {
            abalanchaPiedras.SetActive(false);
            StartCoroutine(FinPartida());
        }
    }
}
