/*
 * Moves and animates a 2D character from Rewired input. Each frame it reads the axes and a Rotate
 * button, translates the transform and feeds movement, weapon and facing values to the Animator.
 * Most other behaviour arrives as Unity messages or timed Invoke calls: power-ups, falls, the
 * boat, traps, the crocodile, speech bubbles and idle scenes. These coordinate through public
 * static flags such as controlJugador, _muerte, modoDios and inmortal. Awake resets that shared
 * state and starts a two-second intro before input is accepted. Damage runs from muertePlayer
 * through MuertePlayerConEasy into _CargarNivel, which reloads the scene with one life fewer or
 * ends the run, while the level-end path plays its own timed closing sequence.
 */
using UnityEngine;
using System.Collections;
using Rewired;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class PlayerPcAnimationManager : MonoBehaviour
{
    /// <summary>
    /// Awake replaces whatever the inspector holds here with the Animator on this same GameObject,
    /// so the component must exist there.
    /// </summary>
    public Animator animadorPC;
    /// <summary>
    /// Raw Rewired axis values in the range -1..1. They are refreshed only while controlJugador is
    /// true, so they keep their last reading while control is locked.
    /// </summary>
    public static float axisH;
    public static float axisV;
    /// <summary>
    /// Becomes true once a death animation has started. It stops Update from translating the
    /// transform, blocks the roll and suppresses most bubbles until the scene is reloaded and Awake
    /// clears it.
    /// </summary>
    public static bool _muerte;
    /// <summary>
    /// True while the last input frame had a non-zero direction. It is also a precondition for the
    /// roll, so a roll can only start while moving.
    /// </summary>
    public static bool _movement;
    /// <summary>
    /// Mirrors the float last written to the Animator's animacionIdle parameter, so other code can
    /// read the current facing without touching the Animator.
    /// </summary>
    public static float _valorAnimacionIdle;
    /// <summary>
    /// Zero means no death has been played in this scene load. MuertePlayerConEasy sets it to 1..8
    /// on the first death, which makes any later death call skip the death effects.
    /// </summary>
    int opciom;
    float _speed1;
    float _speed2;
    float _speed3;
    float _speed4;
    /// <summary>
    /// Multiplier applied to the input vector in Update. At runtime it becomes 2 during a roll, 1.2
    /// with the speed power-up and 0.5 with the pesadez power-down, and 0.9 once FinSpeed or
    /// PesadezOff runs.
    /// </summary>
    public float speed = 0.8f;
    /// <summary>
    /// Seconds the stick must stay neutral after moving before MamboInactivo picks an idle scene.
    /// </summary>
    public float sleep = 20f;
    /// <summary>
    /// These bubble arrays are indexed by VariablesGlobales.idioma, so each needs an entry for
    /// every language index in use. The exception is sorpresa, which is indexed by sorpresaObjeto.
    /// </summary>
    public GameObject[] avg;
    public GameObject[] miedo;
    public GameObject[] deVerdad;
    public GameObject[] respawn;
    public GameObject[] sorpresa;
    public GameObject[] queja;
    public GameObject[] pesca;
    int sorpresaObjeto;
    /// <summary>
    /// Per-instance guard so the level-end branch in Update starts FinalNivel only once, even
    /// though VariablesGlobales.FinNivel stays true on every later frame.
    /// </summary>
    bool finNivel;
    /// <summary>
    /// While true and VariablesGlobales.audioIn is set, Update lowers AudioListener.volume every
    /// frame.
    /// </summary>
    bool salidaAudio;
    public GameObject[] bocadilloVenga;
    public GameObject GUICamara;
    GameObject sceneFade;
    SpriteRenderer SPR;
    public AudioSource muerteAudio;
    /// <summary>
    /// Hits still absorbable in easy mode. It starts at 3, each easy hit decrements it, and the
    /// death path runs only once it drops below zero, so the fourth unprotected hit kills.
    /// </summary>
    int corazonRoto;
    public AudioClip[] muertesVarias;
    public AudioSource caidaAudio;
    GameObject rifle;
    public string StaticJoyName;
    /// <summary>
    /// Static master switch for input. When false, Update neither reads axes nor rebuilds
    /// directionVector, so the last direction keeps being applied.
    /// </summary>
    public static bool controlJugador;
    public GameObject barca;
    public AudioSource dormirAudio;
    public AudioClip[] caidaAudioClip;
    /// <summary>
    /// modoDios and inmortal both make muertePlayer skip the death path. inmortal is toggled by
    /// debug keys, while modoDios is set by the invulnerable power-up and by the two-second grace
    /// after an easy-mode hit.
    /// </summary>
    public static bool modoDios;
    public static bool inmortal;
    public GameObject mamboCara;
    public GameObject interrogante;
    GameObject camara;
    /// <summary>
    /// Set while the boat is active and cleared when it is removed; the static lets other code
    /// check that state.
    /// </summary>
    public static bool water;
    float volumen;
    public GameObject camaraInforme;
    public GameObject informeMision;
    public GameObject actorWC;
    public GameObject actorSleep;
    public GameObject actorTe;
    public GameObject imagenDaño;
    public AudioSource cisternaWC;
    public AudioSource bostezoAudio;
    public AudioClip[] bostezoClip;
    public AudioSource[] fxAudio;
    /// <summary>
    /// Scratch value for RefrescarFx. Each source's volume becomes its stored base volume times the
    /// fx preference, so repeated calls never compound.
    /// </summary>
    float volumenPorCentualFx;
    public float[] volumenFx;
    /// <summary>
    /// Marks that modoDios came from the invulnerable power-up, so PalmeraFin leaves modoDios set
    /// instead of clearing it.
    /// </summary>
    bool controlModoDios;
    /// <summary>
    /// Availability of the four tombstone waypoints. WayRip clears one flag per message, and
    /// MuerteZoom uses the first one still true.
    /// </summary>
    bool wayRip1 = true;
    bool wayRip2 = true;
    bool wayRip3 = true;
    bool wayRip4 = true;
    Rewired.Player playerRewired;
    public int playerId;
    public MonoBehaviour outline;
    public MonoBehaviour hsv;
    public MonoBehaviour ligthning;
    public GameObject colisionadorSpecialMove;
    public GameObject sangrePrefab;
    public GameObject BocadilloGallinaPollo;
    public GameObject powerDownGuiCamara;
    Transform[] gostMambo;
    GameObject cocodrilo;
    public GameObject ripPref;
    public GameObject ripManager;
    /// <summary>
    /// Filled once in Awake with every object tagged Rip at that moment. Objects created later are
    /// not in this list.
    /// </summary>
    public GameObject[] ripClones;
    public GameObject actorMuerte;
    Animator actorMuerteAnimator;
    /// <summary>
    /// Current movement vector, applied by Translate in Update. ResetAxis zeroes it, which is how
    /// rolls, falls, traps and the level end stop the character.
    /// </summary>
    Vector3 directionVector;
    public GameObject canvasPantallaTime;
    public GameObject canvasCounterTime_Text;
    public GameObject indicador;
    public GameObject detectosColisionRolling;
    /// <summary>
    /// _rotar allows the roll once ActivarGUI has run. _golpe is read by RotarPlay after 0.15 s to
    /// pick the bounce-back branch, and RotarPlay clears it when that branch ends.
    /// </summary>
    public static bool _rotar;
    public static bool _golpe;
    public GameObject polvoPref;
    public GameObject WaypointRipManager;
    /// <summary>
    /// MuerteZoom reads indices 0 to 3, so this array needs at least four entries.
    /// </summary>
    public Transform[] waypointRip;
    public AudioSource rotarAudio;
    public GameObject counterTimePref;
    GameObject counterTime;
    public GameObject actorMuerteOnaExpansiva;
    public GameObject bocadilloMamboGuapo;
    private void OnEnable()
    {
        // Collects every AudioSource present when this component is enabled, so all of them, not
        // only this object's, get their volume scaled by the fx preference.
        fxAudio = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        // The special-move collider is switched on in Awake and switched off again after two
        // seconds. ActivarGUI does the same at the same moment.
        Invoke("ApagarColisionadorSpecial", 2f);
        StartCoroutine(RefrescarAudio());
    }
    void ApagarColisionadorSpecial()
    {
        colisionadorSpecialMove.SetActive(false);
    }
    void Consulta()
    {
        // counterTime is null when Awake found no object tagged CounterTime. A new one is then
        // created from the prefab before the tag lookup below runs.
        if (!counterTime)
        {
            Instantiate(counterTimePref);
        }
        // The first child of the CounterTime object is the target of the timer messages sent
        // later. ActivarGUI, which runs at 2 s, relies on this lookup having happened at 0.1 s.
        canvasCounterTime_Text = GameObject.FindWithTag("CounterTime").transform.GetChild(0).gameObject;

        // In cooperative mode the player indicator stays visible from the start.
        if (VariablesGlobales.cooperativo)
        {
            indicador.SetActive(true);
        }
    }
    IEnumerator RefrescarAudio()
    {
        // Short wait before recording each source's starting volume, which gives the other scene
        // objects time to finish their own start-up.
        yield return new WaitForSeconds(0.05f);
        // volumenFx is parallel to fxAudio: index a holds the volume source a had when it was
        // captured, and RefrescarFx scales from it.
        volumenFx = new float[fxAudio.Length];
        for (int a = 0; a < fxAudio.Length; a++)
        {
            volumenFx[a] = fxAudio[a].volume;
        }
        yield return new WaitForSeconds(0.1f);
        RefrescarFx();
    }
    void RefrescarFx()
    {
        // PlayerPrefs.GetFloat returns 0 for a missing key, in which case every captured source is
        // set to volume 0. For example, a base of 0.8 with fx 0.5 gives 0.4.
        VariablesGlobales.__fx = PlayerPrefs.GetFloat("fx");

        //recorremos el array ya ordenado 
        for (int a = 0; a < fxAudio.Length; a++)
        {
            //valor volumenPorcentual en cada vuelta con volumen sobre el array en juego a, por su valor en __fx
            volumenPorCentualFx = volumenFx[a] * VariablesGlobales.__fx;
            //ponemos el valor en juego al a en AudioSource
            fxAudio[a].volume = volumenPorCentualFx;
        }
    }
    void Awake()
    {
        // Awake looks up the existing timer object before Consulta runs at 0.1 s, which decides
        // whether a new one must be created.
        counterTime = GameObject.FindWithTag("CounterTime");
        Invoke("Consulta", 0.1f);
        // Static fields keep their values across scene loads, so Awake resets every shared flag;
        // otherwise a reload after death would start with stale state.
        _rotar = false;
        _golpe = false;
        // Tombstones found now are destroyed later by the level-end branch in Update and by
        // LimpiarLapidas.
        ripClones = GameObject.FindGameObjectsWithTag("Rip");
        // playerId must be set before Awake, because the Rewired player object is fetched once
        // here and used for all later input.
        playerRewired = ReInput.players.GetPlayer(playerId);

        if (!canvasPantallaTime)
        {
            Debug.Log("Debes Agregar Canvas Pantalla Time a PlayerPcAnimationManager");
        }

        camara = GameObject.FindWithTag("MainCamera");
        VariablesGlobales.FinNivel = false;
        animadorPC = GetComponent<Animator>();
        rifle = GameObject.Find("Rifle");
        // Easy mode starts with three hits in reserve. CorazonExtra restores this value.
        corazonRoto = 3;
        controlJugador = false;
        _muerte = false;
        _movement = false;
        finNivel = false;
        salidaAudio = false;
        opciom = 0;
        sceneFade = GameObject.Find("Scene Fade");
        // Starts the two-second intro. controlJugador stays false until it finishes, so input is
        // ignored at first.
        StartCoroutine(ControlJugador());
        SPR = GetComponent<SpriteRenderer>();
        // Timed start-up order: Consulta at 0.1 s finds the timer text, then ActivarGUI at 2 s
        // sends messages to it and enables the GUI and the roll.
        Invoke("ActivarGUI", 2);
        animadorPC.SetFloat("animacionIdle", 1);

        VariablesGlobales.pisada = true;
        VariablesGlobales.sonidoDisparos = true;

        if (mamboCara == null)
        {
            Debug.Log("Debes de agregar Mambo Cara a Mambo script");
        }

        // These checks only write a log entry; a missing reference still fails later, when the
        // level-end sequence uses it.
        if (SceneManager.GetActiveScene().name == "Nivel 1")
        {
            if (!camaraInforme)
            {
                Debug.Log("Añade Camara Informe a Mambo");
            }
            if (!informeMision)
            {
                Debug.Log("Añade Informe Mision a Mambo");
            }
        }

        if (!imagenDaño)
        {
            Debug.Log("Añade Imagen Daño a Mambo");
        }

        modoDios = false;
        inmortal = false;
        water = false;
        controlModoDios = false;
        if (powerDownGuiCamara == null)
        {
            Debug.Log("Debes de agregar PowerDown A Mambo");
        }
        cocodrilo = GameObject.FindWithTag("Cocodrilo");
        // The object is found by its exact name. If it is absent, ripManager stays null;
        // _CargarNivel checks for that, but the other uses do not.
        ripManager = GameObject.Find("Rip Manager (D'ont Destroy)");

        // actorMuerte must be assigned in the inspector, because its Animator is fetched here
        // without a check.
        actorMuerteAnimator = actorMuerte.GetComponent<Animator>();
        colisionadorSpecialMove.SetActive(true);
    }
    void ActivarGUI()
    {
        // The roll becomes available only now, two seconds after Awake set _rotar to false.
        _rotar = true;
        canvasCounterTime_Text.SendMessage("PantallaTimeGameObject", canvasPantallaTime);
        GUICamara.SetActive(true);
        colisionadorSpecialMove.SetActive(false);
        // Three lives left is treated as a fresh run, so the timer is reset only then and keeps
        // running across deaths.
        if (VariablesGlobales.vidas == 3)
        {
            canvasCounterTime_Text.SendMessage("ResetTime");
            Debug.Log("Counter Time Reset");
        }

    }
    IEnumerator ControlJugador()
    {
        // Intro sequence: the bubble shows for two seconds, the venga animation switches to idle
        // after one second, and input is enabled at the end.
        bocadilloVenga[VariablesGlobales.idioma].SetActive(true);
        yield return new WaitForSeconds(1);
        animadorPC.SetBool("venga", false);
        animadorPC.SetBool("idle", true);
        yield return new WaitForSeconds(1);
        bocadilloVenga[VariablesGlobales.idioma].SetActive(false);
        controlJugador = true;
    }
    void ResetAxis()
    {
        directionVector = Vector3.zero;
    }
    void FixedUpdate()
    {
        // Debug keys outside demo mode: keypad plus makes the character ignore damage and keypad
        // minus restores it. They are checked every physics step while held.
        if (VariablesGlobales._demo == false)
        {
            if (Input.GetKey(KeyCode.KeypadPlus))
            {
                inmortal = true;
            }
            if (Input.GetKey(KeyCode.KeypadMinus))
            {
                inmortal = false;
            }
        }
        // Standalone Windows builds also accept the 0 and 9 keys for the same toggles.
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (VariablesGlobales._demo == false)
            {
                if (Input.GetKey(KeyCode.Alpha0))
                {
                    inmortal = true;
                }
                if (Input.GetKey(KeyCode.Alpha9))
                {
                    inmortal = false;
                }
            }
        }

        // The three weapon booleans are kept mutually exclusive. Each branch writes only when its
        // own flag is not already set, which avoids setting Animator parameters every physics
        // step.
        if (SelectWeapon.armaSeleccionada == "Granada")
        {
            if (animadorPC.GetBool("granadaSelect") == false)
            {
                if (animadorPC.GetBool("tntSelect"))
                {
                    animadorPC.SetBool("tntSelect", false);
                }
                if (animadorPC.GetBool("bazokaSelect"))
                {
                    animadorPC.SetBool("bazokaSelect", false);
                }
                animadorPC.SetBool("granadaSelect", true);
            }
        }

        else if (SelectWeapon.armaSeleccionada == "Tnt")
        {
            if (animadorPC.GetBool("tntSelect") == false)
            {
                if (animadorPC.GetBool("granadaSelect"))
                {
                    animadorPC.SetBool("granadaSelect", false);
                }
                if (animadorPC.GetBool("bazokaSelect"))
                {
                    animadorPC.SetBool("bazokaSelect", false);
                }
                animadorPC.SetBool("tntSelect", true);
            }
        }
        else if (SelectWeapon.armaSeleccionada == "Bazoka")
        {
            if (animadorPC.GetBool("bazokaSelect") == false)
            {

                if (animadorPC.GetBool("granadaSelect"))
                {
                    animadorPC.SetBool("granadaSelect", false);
                }
                if (animadorPC.GetBool("tntSelect"))
                {
                    animadorPC.SetBool("tntSelect", false);
                }
                animadorPC.SetBool("bazokaSelect", true);
            }
        }
        else if (SelectWeapon.armaSeleccionada == "AK 47")
        {

            // Selecting AK 47 clears all three flags, so the Animator falls back to states with no
            // special weapon selected.
            if (animadorPC.GetBool("granadaSelect"))
            {
                animadorPC.SetBool("granadaSelect", false);
            }
            if (animadorPC.GetBool("tntSelect"))
            {
                animadorPC.SetBool("tntSelect", false);
            }
            if (animadorPC.GetBool("bazokaSelect"))
            {
                animadorPC.SetBool("bazokaSelect", false);
            }

        }
       
        
        
    }
    void RotarDisponible()
    {
        _rotar = true;
    }
    void Update()
    {
        // A roll needs the button press on this frame, current movement, _rotar enabled, input
        // control and a living character. The roll itself clears controlJugador, so it cannot be
        // retriggered until RotarPlay hands control back.
        if (playerRewired.GetButtonDown("Rotate") && _movement && _rotar && controlJugador && (!_muerte))
        {
            if (!rotarAudio.isPlaying)
            {
                rotarAudio.Play();
            }
            camara.SendMessage("CameraShakeEffect");
            // The dust prefab is placed at the current position with no rotation.
            Instantiate(polvoPref, (transform.position), Quaternion.identity);
            detectosColisionRolling.SetActive(true);
            // With control off, the axes stop updating and directionVector keeps its last value,
            // so the roll carries the character in the direction of travel at speed 2.
            controlJugador = false;
            Rifle2D._clickDisparoActive = false;
            // Atan2(x, y) measures from straight up, positive clockwise. For example, (1,0) gives
            // 90°, (0,-1) gives 180° and (-1,0) gives -90°. RotacionAnimation turns the value into
            // one of eight sectors.
            float angulo = Mathf.Atan2(directionVector.x, directionVector.y); //medida en radianes
            float anguloGrados = (angulo / Mathf.PI) * 180; //medida en grados sexagesimal
            RotacionAnimation(anguloGrados);
            animadorPC.SetBool("rotar", true);
            // Roll speed. It lasts until FinSpeed sets 0.9 after 0.4 s.
            speed = 2f;
            // FinSpeed is scheduled only if one is not already pending and the global speed flag
            // is off. With the global flag on, speed stays at 2 after the roll.
            if (!IsInvoking("FinSpeed"))
            {
                if (VariablesGlobales.speed == false)
                {
                    Invoke("FinSpeed", 0.4f);
                }
            }
            StartCoroutine(RotarPlay());
        }
        // Fades the whole mix by Time.deltaTime per frame, so volume drops by about 1.0 per
        // second. FinalNivel turns this off again after one second.
        if (salidaAudio == true)
        {
            if (VariablesGlobales.audioIn)
            {
                if (AudioListener.volume > 0)
                {
                    AudioListener.volume -= Time.deltaTime;
                }
            }
        }
        // Level end triggers once, and only while the character is alive. It clears the tombstones
        // found in Awake, enables the special collider and starts the timed FinalNivel sequence.
        if (VariablesGlobales.FinNivel == true)
        {
            if (finNivel == false)
            {
                if (_muerte == false)
                {
                    if (ripClones.Length > 0)
                    {
                        for (int a = 0; a < ripClones.Length; a++)
                        {
                            Destroy(ripClones[a]);
                        }
                    }
                    finNivel = true;
                    colisionadorSpecialMove.SetActive(true);
                    StartCoroutine(FinalNivel());
                    VariablesGlobales.sonidoDisparos = false;
                }
            }
        }
        // Axes are read only while the player has control; otherwise the values from the last
        // controlled frame remain.
        if (controlJugador == true)
        {
            axisH = playerRewired.GetAxisRaw("Horizontal");
            axisV = playerRewired.GetAxisRaw("Vertical");
        }
        // The translation uses the vector from the previous frame, because directionVector is
        // rebuilt below. For example, with (1,0), speed 0.8 and a 0.02 s frame, the character
        // moves 0.016 units.
        if (_muerte == false)
        {
            transform.Translate(directionVector * Time.deltaTime * speed);
        }
        if (controlJugador)
        {
            // The vector is built from the axes only under control, so after a roll, fall or trap
            // it stays zero until ResetAxis is undone by new input.
            directionVector = new Vector3(axisH, axisV, 0);
            if (directionVector != Vector3.zero)
            {
                animadorPC.SetBool("idle", false);
                // While the fall animation flag is set, the run flag is not raised and idle scenes
                // are not interrupted.
                if (!animadorPC.GetBool("caida"))
                {
                    animadorPC.SetBool("run", true);
                    // The first movement ends whichever idle scene is showing. The sprite
                    // reappears, shooting is re-enabled and the camera zoom and pointer are
                    // restored. The else-if chain handles a single scene because only one can be
                    // active.
                    if (actorWC.activeInHierarchy)
                    {
                        cisternaWC.Play();
                        actorWC.SetActive(false);
                        SPR.enabled = true;
                        Rifle2D._clickDisparoActive = true;
                        mamboCara.SendMessage("ManagerCara", "normal");
                        camara.SendMessage("ZoomActividad");
                        camara.SendMessage("MostrarPuntero");
                    }
                    else if (actorSleep.activeInHierarchy)
                    {
                        actorSleep.SetActive(false);
                        SPR.enabled = true;
                        Rifle2D._clickDisparoActive = true;
                        mamboCara.SendMessage("ManagerCara", "normal");
                        camara.SendMessage("ZoomActividad");
                        dormirAudio.loop = false;
                        dormirAudio.Stop();
                        camara.SendMessage("MostrarPuntero");
                    }
                    else if (actorTe.activeInHierarchy)
                    {
                        actorTe.SetActive(false);
                        SPR.enabled = true;
                        Rifle2D._clickDisparoActive = true;
                        mamboCara.SendMessage("ManagerCara", "normal");
                        camara.SendMessage("ZoomActividad");
                        camara.SendMessage("MostrarPuntero");
                    }

                }
                _movement = true;
                // Moving again cancels a pending MamboInactivo and silences the sleep loop before
                // it can start.
                if (IsInvoking("MamboInactivo"))
                {
                    dormirAudio.loop = false;
                    CancelInvoke("MamboInactivo");
                    dormirAudio.loop = false;
                    dormirAudio.Stop();

                }
                // A pending AVG means the sleep bubble is still up, so it is hidden and the
                // follow-up is cancelled.
                if (IsInvoking("AVG"))
                {
                    if (avg[VariablesGlobales.idioma])
                    {
                        avg[VariablesGlobales.idioma].SetActive(false);
                    }
                    CancelInvoke("AVG");
                }
            }
            else
            {

                // Scheduled only on the frame movement stops, because _movement is cleared right
                // after. A character standing still for the full sleep time then gets an idle
                // scene.
                if (_movement)
                {
                    Invoke("MamboInactivo", sleep);
                }
                animadorPC.SetBool("run", false);
                // Idle is not forced while the sleep scene or the standby flag is active, so those
                // animations stay in charge.
                if (!actorSleep.activeInHierarchy && !animadorPC.GetBool("standby"))
                {
                    animadorPC.SetBool("idle", true);
                }
                _movement = false;
            }
            // The raw axes go straight to the Animator as well, for blend trees that use
            // direction.
            animadorPC.SetFloat("axisHO", axisH);
            animadorPC.SetFloat("axisVE", axisV);
        }
        // Facing is synchronised only in idle or run. During a roll, fall or death the last
        // animacionIdle value is kept.
        if (animadorPC.GetBool("idle") || animadorPC.GetBool("run"))
        {
            // Maps the bullet direction code to the idle facing value. Pairs such as "1" and
            // "111", or "25" and "250", give the same number, and any unlisted code leaves the
            // previous facing unchanged.
            switch (DireccionBullet.direccionBullet)
            {
                case "1":
                    animadorPC.SetFloat("animacionIdle", 1);
                    _valorAnimacionIdle = 1;
                    break;
                case "111":
                    animadorPC.SetFloat("animacionIdle", 1);
                    _valorAnimacionIdle = 1;
                    break;
                case "2":
                    animadorPC.SetFloat("animacionIdle", 2);
                    _valorAnimacionIdle = 2;
                    break;
                case "222":
                    animadorPC.SetFloat("animacionIdle", 2);
                    _valorAnimacionIdle = 2;
                    break;
                case "3":
                    animadorPC.SetFloat("animacionIdle", 3);
                    _valorAnimacionIdle = 3;
                    break;
                case "333":
                    animadorPC.SetFloat("animacionIdle", 3);
                    _valorAnimacionIdle = 3;
                    break;
                case "4":
                    animadorPC.SetFloat("animacionIdle", 4);
                    _valorAnimacionIdle = 4;
                    break;
                case "444":
                    animadorPC.SetFloat("animacionIdle", 4);
                    _valorAnimacionIdle = 4;
                    break;
                case "5":
                    animadorPC.SetFloat("animacionIdle", 5);
                    _valorAnimacionIdle = 5;
                    break;
                case "555":
                    animadorPC.SetFloat("animacionIdle", 5);
                    _valorAnimacionIdle= 5;
                    break;
                case "6":
                    animadorPC.SetFloat("animacionIdle", 6);
                    _valorAnimacionIdle = 6;
                    break;
                case "666":
                    animadorPC.SetFloat("animacionIdle", 6);
                    _valorAnimacionIdle = 6;
                    break;
                case "7":
                    animadorPC.SetFloat("animacionIdle", 7);
                    _valorAnimacionIdle = 7;
                    break;
                case "777":
                    animadorPC.SetFloat("animacionIdle", 7);
                    _valorAnimacionIdle = 7;
                    break;
                case "8":
                    animadorPC.SetFloat("animacionIdle", 8);
                    _valorAnimacionIdle = 8;
                    break;
                case "888":
                    animadorPC.SetFloat("animacionIdle", 8);
                    _valorAnimacionIdle = 8;
                    break;
                case "9":
                    animadorPC.SetFloat("animacionIdle", 9);
                    _valorAnimacionIdle = 9;
                    break;
                case "10":
                    animadorPC.SetFloat("animacionIdle", 10);
                    _valorAnimacionIdle = 10;
                    break;
                case "11":
                    animadorPC.SetFloat("animacionIdle", 11);
                    _valorAnimacionIdle = 11;
                    break;
                case "12":
                    animadorPC.SetFloat("animacionIdle", 12);
                    _valorAnimacionIdle = 12;
                    break;
                case "13":
                    animadorPC.SetFloat("animacionIdle", 13);
                    _valorAnimacionIdle = 13;
                    break;
                case "14":
                    animadorPC.SetFloat("animacionIdle", 14);
                    _valorAnimacionIdle = 14;
                    break;
                case "15":
                    animadorPC.SetFloat("animacionIdle", 15);
                    _valorAnimacionIdle = 15;
                    break;
                case "16":
                    animadorPC.SetFloat("animacionIdle", 16);
                    _valorAnimacionIdle =16;
                    break;
                case "17":
                    animadorPC.SetFloat("animacionIdle", 17);
                    _valorAnimacionIdle = 17;
                    break;
                case "18":
                    animadorPC.SetFloat("animacionIdle", 18);
                    _valorAnimacionIdle = 18;
                    break;
                case "19":
                    animadorPC.SetFloat("animacionIdle", 19);
                    _valorAnimacionIdle = 19;
                    break;
                case "20":
                    animadorPC.SetFloat("animacionIdle", 20);
                    _valorAnimacionIdle = 20;
                    break;
                case "21":
                    animadorPC.SetFloat("animacionIdle", 21);
                    _valorAnimacionIdle = 21;
                    break;
                case "22":
                    animadorPC.SetFloat("animacionIdle", 22);
                    _valorAnimacionIdle = 22;
                    break;
                case "23":
                    animadorPC.SetFloat("animacionIdle", 23);
                    _valorAnimacionIdle = 23;
                    break;
                case "24":
                    animadorPC.SetFloat("animacionIdle", 24);
                    _valorAnimacionIdle = 24;
                    break;
                case "25":
                    animadorPC.SetFloat("animacionIdle", 25);
                    _valorAnimacionIdle = 25;
                    break;
                case "250":
                    animadorPC.SetFloat("animacionIdle", 25);
                    _valorAnimacionIdle = 25;
                    break;
                case "26":
                    animadorPC.SetFloat("animacionIdle", 26);
                    _valorAnimacionIdle = 26;
                    break;
                case "260":
                    animadorPC.SetFloat("animacionIdle", 26);
                    _valorAnimacionIdle = 26;
                    break;
                case "27":
                    animadorPC.SetFloat("animacionIdle", 27);
                    _valorAnimacionIdle = 27;
                    break;
                case "270":
                    animadorPC.SetFloat("animacionIdle", 27);
                    _valorAnimacionIdle = 27;
                    break;
                case "28":
                    animadorPC.SetFloat("animacionIdle", 28);
                    _valorAnimacionIdle = 28;
                    break;
                case "280":
                    animadorPC.SetFloat("animacionIdle", 28);
                    _valorAnimacionIdle = 28;
                    break;
                case "29":
                    animadorPC.SetFloat("animacionIdle", 29);
                    _valorAnimacionIdle = 29;
                    break;
                case "290":
                    animadorPC.SetFloat("animacionIdle", 29);
                    _valorAnimacionIdle = 29;
                    break;
                case "30":
                    animadorPC.SetFloat("animacionIdle", 30);
                    _valorAnimacionIdle = 30;
                    break;
                case "300":
                    animadorPC.SetFloat("animacionIdle", 30);
                    _valorAnimacionIdle = 30;
                    break;
                case "31":
                    animadorPC.SetFloat("animacionIdle", 31);
                    _valorAnimacionIdle = 31;
                    break;
                case "310":
                    animadorPC.SetFloat("animacionIdle", 31);
                    _valorAnimacionIdle = 31;
                    break;
                case "32":
                    animadorPC.SetFloat("animacionIdle", 32);
                    _valorAnimacionIdle = 32;
                    break;
                case "320":
                    animadorPC.SetFloat("animacionIdle", 32);
                    _valorAnimacionIdle = 32;
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Roll timeline without a hit: the vector is zeroed at 0.55 s, and the roll ends with control
    /// returned at 0.75 s. If _golpe is set at 0.15 s, the bounce-back animation plays instead and
    /// control returns at 1.65 s.
    /// </summary>
    IEnumerator RotarPlay()
    {
        yield return new WaitForSeconds(0.15f);
        // _golpe is sampled once, 0.15 s into the roll. If it is set later, the roll still takes
        // the normal branch.
        if (_golpe == true)
        {
            animadorPC.SetBool("golpeRotar", true);
            animadorPC.SetBool("rotar", false);
            yield return new WaitForSeconds(0.4f);
            directionVector = Vector3.zero;
            animadorPC.SetBool("golpeRotar", false);
            yield return new WaitForSeconds(0.6f);
            animadorPC.SetBool("golpeRotar", false);
            yield return new WaitForSeconds(0.5f);
            Rifle2D._clickDisparoActive = true;
            controlJugador = true;
            // Clearing _golpe here makes the next roll start from the normal branch.
            _golpe = false;
            detectosColisionRolling.SetActive(false);
        }
        else
        {
            // Plain roll: the stored direction keeps moving the character for a further 0.4 s at
            // roll speed before being zeroed.
            yield return new WaitForSeconds(0.4f);
            ResetAxis();
           yield return new WaitForSeconds(0.2f);
            animadorPC.SetBool("rotar", false);
            Rifle2D._clickDisparoActive = true;
            controlJugador = true;
            detectosColisionRolling.SetActive(false);
        }
    }
    /// <summary>
    /// Splits the circle into eight 45° sectors centred on the compass directions and passes the
    /// same sector number, 1 to 8, to both the Animator and the rolling collision detector. For
    /// example, 45° falls in 22.5..67.5 and gives 2.
    /// </summary>
    void RotacionAnimation(float angulo)
    {
        if (angulo >= 0 && angulo < 22.5f) //arriba
        {
            animadorPC.SetFloat("rolling", 1);
            detectosColisionRolling.SendMessage("AplicarCollider", 1);
        }
        else if (angulo >= 22.5f && angulo < 67.5f) //arriba-derecha
        {
            animadorPC.SetFloat("rolling", 2);
            detectosColisionRolling.SendMessage("AplicarCollider", 2);
        }
        else if (angulo >= 67.5f && angulo < 112.5f) //derecha
        {
            animadorPC.SetFloat("rolling", 3);
            detectosColisionRolling.SendMessage("AplicarCollider", 3);
        }
        else if (angulo >= 112.5f && angulo < 157.5f) //abajo-derecha
        {
            animadorPC.SetFloat("rolling", 4);
            detectosColisionRolling.SendMessage("AplicarCollider", 4);
        }
        else if (angulo >= 157.5f && angulo <= 180) //abajo
        {
            animadorPC.SetFloat("rolling", 5);
            detectosColisionRolling.SendMessage("AplicarCollider", 5);
        }
        else if (angulo >= -180f && angulo < -157.5f) //abajo
        {
            animadorPC.SetFloat("rolling", 5);
            detectosColisionRolling.SendMessage("AplicarCollider", 5);
        }
        else if (angulo >= -157.5f && angulo < -112.5f) //abajo-izquierda
        {
            animadorPC.SetFloat("rolling", 6);
            detectosColisionRolling.SendMessage("AplicarCollider", 6);
        }
        else if (angulo >= -112.5f && angulo < -67.5f) //izquierda
        {
            animadorPC.SetFloat("rolling", 7);
            detectosColisionRolling.SendMessage("AplicarCollider", 7);
        }
        else if (angulo >= -67.5f && angulo < -22.5f) //arriba-izquierda
        {
            animadorPC.SetFloat("rolling", 8);
            detectosColisionRolling.SendMessage("AplicarCollider", 8);
        }
        else if (angulo >= -22.5f && angulo < 0) //arriba
        {
            animadorPC.SetFloat("rolling", 1);
            detectosColisionRolling.SendMessage("AplicarCollider", 1);
        }
    }
    void BossAudioOn()
    {
        GUICamara.SendMessage("PararMusicaNivel");
    }
    /// <summary>
    /// Level-end timeline: controls lock and music fades at 0 s, the completion message is sent at
    /// 1 s, the dance starts at 2 s, the per-level action runs at 8 s, and idle returns at 9 s. In
    /// Nivel 1 the fade, report camera and InformeAccion follow at 10, 11 and 12 s.
    /// </summary>
    IEnumerator FinalNivel()
    {
        controlJugador = false;
        ResetAxis();
        camara.SendMessage("OcultarPuntero");
        PararMusica();
        // The mision preference is written only for these four scene names; any other scene leaves
        // the stored value unchanged.
        switch (SceneManager.GetActiveScene().name)
        {
            case "Nivel 1":
                PlayerPrefs.SetString("mision", "nivel1");
                break;
            case "Nivel 2":
                PlayerPrefs.SetString("mision", "nivel2");
                break;
            case "Nivel 3":
                PlayerPrefs.SetString("mision", "nivel3");
                break;
            case "Nivel 4":
                PlayerPrefs.SetString("mision", "nivel4");
                break;
        }
        yield return new WaitForSeconds(1);
        GUICamara.SendMessage("NivelCompletado");
        // salidaAudio is cleared one second after PararMusica set it, so the fade in Update lowers
        // the volume for about one second.
        salidaAudio = false;
        yield return new WaitForSeconds(1);
        // Nivel 1 moves the character and locks control. Every level, Nivel 1 included, then shows
        // the time screen three seconds later.
        DesplazarMamboParaBaileFinalBoss();
        if (!_muerte)
        {
            animadorPC.SetBool("baile", true);
        }
        yield return new WaitForSeconds(6);
        GUICamara.SendMessage("BaileSonido");
        // Nivel 1 shows the mission report and Nivel 2 the time canvas. Nivel 3 does nothing here,
        // and any other scene, Nivel 4 included, goes straight to the Menu scene.
        switch (SceneManager.GetActiveScene().name)
        {
            case "Nivel 1":
                informeMision.SetActive(true);
                break;
            case "Nivel 2":
                canvasPantallaTime.SetActive(true);
                break;
            case "Nivel 3":
                break;
            default:
                SceneManager.LoadScene("Menu");
                break;
        }

        if (SceneManager.GetActiveScene().name == "Nivel 1")
        {
            camara.SendMessage("CameraShakeMedio");
        }
        yield return new WaitForSeconds(1);
        animadorPC.SetBool("baile", false);
        animadorPC.SetBool("idle", true);
        yield return new WaitForSeconds(1);
        if (SceneManager.GetActiveScene().name == "Nivel 1")//*******************CINEMATICA NIVEL 1*******
        {
            sceneFade.SendMessage("FadeOut", 2f);
        }
        yield return new WaitForSeconds(1);
        if (SceneManager.GetActiveScene().name == "Nivel 1")//*******************CINEMATICA NIVEL 1*******
        {
            SPR.enabled = false;
            camaraInforme.SetActive(true);
        }
        yield return new WaitForSeconds(1);
        GUICamara.SetActive(false);
        if (SceneManager.GetActiveScene().name == "Nivel 1")//*******************CINEMATICA NIVEL 1*******
        {
            camaraInforme.SendMessage("InformeAccion");
        }
    }
    void DesplazarMamboParaBaileFinalBoss()
    {
        if (SceneManager.GetActiveScene().name == "Nivel 1")
        {
            // Sorting order 500 draws the character above the scene during the dance, at a fixed
            // Nivel 1 position.
            SPR.sortingOrder = 500;
            transform.position = new Vector2(-0.19f, 75.32f);
            controlJugador = false;
            // The axes are zeroed 0.1 s after the move, so any direction still stored does not
            // carry the character away from the dance spot.
            Invoke("ResetAxis", 0.1f);
            Invoke("CanvasPantallaTime", 3);
        }
        else if (SceneManager.GetActiveScene().name == "Nivel 2")
        {
            Invoke("CanvasPantallaTime", 3);
        }
        else if (SceneManager.GetActiveScene().name == "Nivel 3")
        {
            Invoke("CanvasPantallaTime", 3);
        }
        else if (SceneManager.GetActiveScene().name == "Nivel 4")
        {
            Invoke("CanvasPantallaTime", 3);
        }
    }
    void CanvasPantallaTime()
    {
        // Shows the time screen and tells the timer text object to display its value.
        canvasPantallaTime.SetActive(true);
        canvasCounterTime_Text.SendMessage("ActivarTextoCounterTime");
    }
    void PararMusica()
    {
        salidaAudio = true;
    }
    /// <summary>
    /// Places the character at a fixed spot for the pesca animation and bubble; FinPesca undoes all
    /// three after ten seconds.
    /// </summary>
    void Pescando()
    {
        transform.position = new Vector2(8.45f, 14.27f);
        animadorPC.SetBool("pesca", true);
        pesca[VariablesGlobales.idioma].SetActive(true);
        mamboCara.SendMessage("ManagerCara", "alegre");
        Invoke("FinPesca", 10);
    }
    void FinPesca()
    {
        pesca[VariablesGlobales.idioma].SetActive(false);
        animadorPC.SetBool("pesca", false);
        animadorPC.SetBool("idle", true);
        mamboCara.SendMessage("ManagerCara", "normal");


    }
    /// <summary>
    /// Shows this bubble and hides the others, so only one of them is visible at a time. The
    /// sorpresa element hidden is the last one chosen, index 0 if none has been chosen yet.
    /// </summary>
    void Miedo()
    {
        miedo[VariablesGlobales.idioma].SetActive(true);
        deVerdad[VariablesGlobales.idioma].SetActive(false);
        respawn[VariablesGlobales.idioma].SetActive(false);
        sorpresa[sorpresaObjeto].SetActive(false);
        Invoke("MiedoOff", 2f);
    }
    void MiedoOff()
    {
        miedo[VariablesGlobales.idioma].SetActive(false);
    }
    /// <summary>
    /// Same exclusivity as Miedo, with a longer display of five seconds.
    /// </summary>
    void DeVerdad()
    {
        if (miedo[VariablesGlobales.idioma])
        {
            miedo[VariablesGlobales.idioma].SetActive(false);
        }
        respawn[VariablesGlobales.idioma].SetActive(false);
        sorpresa[sorpresaObjeto].SetActive(false);
        deVerdad[VariablesGlobales.idioma].SetActive(true);
        Invoke("DeVerdadOff", 5f);
    }
    void DeVerdadOff()
    {
        deVerdad[VariablesGlobales.idioma].SetActive(false);
    }
    void SorpresaRandom()
    {
        // Integer Random.Range excludes its maximum, so the result is 0, 1 or 2, and sorpresa
        // needs at least three elements.
        sorpresaObjeto = UnityEngine.Random.Range(0, 3);
        Sorpresa();
    }
    void Sorpresa()
    {
        miedo[VariablesGlobales.idioma].SetActive(false);
        deVerdad[VariablesGlobales.idioma].SetActive(false);
        respawn[VariablesGlobales.idioma].SetActive(false);
        sorpresa[sorpresaObjeto].SetActive(true);
        // Every other sorpresa element is hidden, leaving only the chosen one visible.
        for (int a = 0; a < sorpresa.Length; a++)
        {
            if (a != sorpresaObjeto)
            {
                sorpresa[a].SetActive(false);
            }
        }
        Invoke("SorpresaOff", 2f);
    }
    void SorpresaOff()
    {
        sorpresa[sorpresaObjeto].SetActive(false);
    }
    /// <summary>
    /// Takes control away and clears the action flags before the reaction animation. The coroutine
    /// runs up to its first wait immediately, so the rifle is notified before idle is set.
    /// </summary>
    void QuejaPlayer()
    {
        controlJugador = false;
        animadorPC.SetBool("run", false);
        animadorPC.SetBool("lanzarGranada", false);
        animadorPC.SetBool("caida", false);
        animadorPC.SetBool("sleep", false);
        StartCoroutine(QuejaPlayerOff());
        animadorPC.SetBool("idle", true);
    }
    IEnumerator QuejaPlayerOff()
    {
        rifle.SendMessage("VengaTrue");
        yield return new WaitForSeconds(0.1f);
        // After 0.1 s, idle is replaced by the queja animation and its bubble, which last five
        // seconds. The rifle and control are then restored.
        animadorPC.SetBool("idle", false);

        animadorPC.SetBool("queja", true);
        queja[VariablesGlobales.idioma].SetActive(true);
        yield return new WaitForSeconds(5f);
        queja[VariablesGlobales.idioma].SetActive(false);
        rifle.SendMessage("VengaFalse");
        controlJugador = true;
        animadorPC.SetBool("queja", false);
        animadorPC.SetBool("idle", true);
    }
    void Respawn()
    {
        respawn[VariablesGlobales.idioma].SetActive(true);
        Invoke("RespawnOff", 2);
    }
    void RespawnOff()
    {
        respawn[VariablesGlobales.idioma].SetActive(false);
    }
    void GallinaPollo()
    {
        // The bubble is skipped once the character is dead.
        if (!_muerte)
        {
            BocadilloGallinaPollo.SetActive(true);
        }
    }
    void MamboInactivo()
    {
        // An idle scene starts only during play, off the boat, while alive and with the sprite
        // visible. A hidden sprite means another scene or event is already showing.
        if (VariablesGlobales.FinNivel == false && barca.activeInHierarchy == false && _muerte == false && SPR.enabled)
        {

            // Chooses 0, 1 or 2 with equal odds, picking one of the three idle scenes. The camera
            // hides the pointer and zooms out in every case.
            int opcionI = UnityEngine.Random.Range(0, 3);
            switch (opcionI)
            {
                case 0:
                    WC();
                    break;
                case 1:
                    Te();
                    break;
                case 2:
                    SleepPlayer();
                    break;
            }
            camara.SendMessage("OcultarPuntero");
            camara.SendMessage("ZoomInactividad");
        }
    }
    void WC()
    {
        // None of the three idle actors may be active, so scenes never stack.
        if (!actorSleep.activeInHierarchy && !actorWC.activeInHierarchy && !actorTe.activeInHierarchy)
        {
            if (!_muerte)
            {
                actorWC.SetActive(true);
                SPR.enabled = false;
                Rifle2D._clickDisparoActive = false;
                int bostezorandom = UnityEngine.Random.Range(0, bostezoClip.Length);  //Los randoms van por rangos/// desde 0 hasta 0 son 2 rangos y N de audios son N-1:   random.range(0,2) son 0 y 1  
                bostezoAudio.clip = bostezoClip[bostezorandom];
                bostezoAudio.Play();
                // The bubble is requested only if the WC scene is still showing after five
                // seconds; moving before then leaves BocadilloOn with nothing to do.
                Invoke("BocadilloOn", 5f);
                mamboCara.SendMessage("ManagerCara", "leer");
            }
        }
    }
    void BocadilloOn()
    {
        if (actorWC.activeInHierarchy)
        {
            actorWC.SendMessage("BocadilloOn");
        }
    }
    void SleepPlayer()
    {
        if (!actorWC.activeInHierarchy && !actorSleep.activeInHierarchy && !actorTe.activeInHierarchy)
        {
            SPR.enabled = false;
            actorSleep.SetActive(true);
            Rifle2D._clickDisparoActive = false;
            int bostezorandom = UnityEngine.Random.Range(0, bostezoClip.Length);  //Los randoms van por rangos/// desde 0 hasta 0 son 2 rangos y N de audios son N-1:   random.range(0,2) son 0 y 1  
            bostezoAudio.clip = bostezoClip[bostezorandom];
            bostezoAudio.Play();
            // The avg bubble shows for three seconds before AVG starts the looping sleep sound.
            avg[VariablesGlobales.idioma].SetActive(true);
            Invoke("AVG", 3f);
        }
    }
    void Te()
    {
        if (!actorSleep.activeInHierarchy && !actorWC.activeInHierarchy && !actorTe.activeInHierarchy)
        {
            actorTe.SetActive(true);
            SPR.enabled = false;
            Rifle2D._clickDisparoActive = false;
            mamboCara.SendMessage("ManagerCara", "leer");
        }
    }
    void AVG()
    {
        // The face is changed only during play; the sound and bubble steps run even after level
        // end.
        if (VariablesGlobales.FinNivel == false)
        {
            mamboCara.SendMessage("ManagerCara", "dormir");
        }
        // The sleep sound loops until movement in Update turns the loop off and stops it.
        dormirAudio.Play();
        dormirAudio.loop = true;
        avg[VariablesGlobales.idioma].SetActive(false);


    }
    void ActivarPowerUp(string nombrePowerUp)
    {
        // Unknown names do nothing. Each visual power-up turns off the other effects and schedules
        // its own ten-second end.
        switch (nombrePowerUp)
        {
            case "invulnerable":
                hsv.enabled = false;
                ligthning.enabled = false;
                outline.enabled = true;
                SendMessage("AnimadoTrue");
                modoDios = true;
                controlModoDios = true;
                // HsvTrue only ends the outline effect after ten seconds; modoDios and
                // controlModoDios stay set until FinControlModoDios runs.
                Invoke("HsvTrue", 10);
                break;


            case "ratio":
                // The ratio power-up is handled entirely by the rifle.
                rifle.SendMessage("ActivarPowerUp");

                break;
            case "speed":
                hsv.enabled = false;
                outline.enabled = false;
                ligthning.enabled = true;
                Invoke("LightningFalse", 10);
                // This speed lasts until a roll's FinSpeed or PesadezOff sets 0.9; LightningFalse
                // ends only the visual effect.
                speed = 1.2f;
                break;

        }
    }
    void HsvTrue()
    {
        outline.enabled = false;
        // hsv returns only when neither effect is still on. For example, with invulnerable at 0 s
        // and speed at 3 s, HsvTrue at 10 s sees lightning on and leaves hsv off, and
        // LightningFalse at 13 s turns it back on.
        if (ligthning.enabled == false)
        {
            hsv.enabled = true;
        }
    }
    void LightningFalse()
    {
        ligthning.enabled = false;
        if (outline.enabled == false)
        {
            hsv.enabled = true;
        }
    }
    void FinControlModoDios()
    {
        modoDios = false;
        controlModoDios = false;
    }
    void FinSpeed()
    {
        // Restores 0.9, not the starting value of 0.8, so speed after the first roll differs from
        // speed at spawn.
        speed = 0.9f;
    }
    void ActivarPowerDown(string nombrePowerDown)
    {
        switch (nombrePowerDown)
        {
            case "pesadez":
                // The pesadez power-down halves speed to 0.5 and shows its GUI for ten seconds,
                // after which PesadezOff restores 0.9.
                Invoke("PesadezOff", 10);
                powerDownGuiCamara.SetActive(true);

                speed = 0.5f;
                break;
        }
    }
    void PesadezOff()
    {
        powerDownGuiCamara.SetActive(false);
        speed = 0.9f;
    }
    void ejecutarCaida()
    {
        // A fall is ignored while modoDios is set.
        if (modoDios == false)
        {
            animadorPC.SetBool("caida", true);
            animadorPC.SetBool("run", false);

            StartCoroutine(caida());
        }
    }
    /// <summary>
    /// Fall timeline: a random clip plays at once, control locks and the vector is zeroed at 0.2 s,
    /// idle returns at 0.8 s and control comes back at 1.8 s.
    /// </summary>
    IEnumerator caida()
    {
        
        int numero = UnityEngine.Random.Range(0, caidaAudioClip.Length);
        caidaAudio.clip = caidaAudioClip[numero];
        caidaAudio.Play();
        yield return new WaitForSeconds(0.2f);
        controlJugador = false;
        ResetAxis();
        yield return new WaitForSeconds(0.6f);
        animadorPC.SetBool("idle", true);
        animadorPC.SetBool("caida", false);
        yield return new WaitForSeconds(1);
        controlJugador = true;
    }
    void ControlJugadorOff()
    {
        // A brief 0.4 s input lock, ended by a scheduled ControlJugadorOn.
        controlJugador = false;
        Invoke("ControlJugadorOn", 0.4f);
    }
    void ControlJugadorOn()
    {
        controlJugador = true;
    }
    void ActivarBarca()
    {
        animadorPC.SetBool("activarBarca", true);
        barca.SetActive(true);
        water = true;
        // Footprint spawning is turned off on the boat and back on when leaving. GetComponent
        // requires an InstantiatePisada on this object.
        this.gameObject.GetComponent<InstantiatePisada>().enabled = false;
        rifle.SendMessage("CambiarTipoBullet", true);
    }
    void DesactivarBarca()
    {
        animadorPC.SetBool("activarBarca", false);
        water = false;
        barca.SetActive(false);
        this.gameObject.GetComponent<InstantiatePisada>().enabled = true;
        rifle.SendMessage("CambiarTipoBullet", false);
    }
    void Interrogante()
    {
        // The question mark and the bocadilloMamboGuapo bubble exclude each other: each is skipped
        // while the other is showing.
        if (!_muerte && !bocadilloMamboGuapo.activeInHierarchy)
        {
            interrogante.SetActive(true);
            Invoke("InterroganteOff", 3);
        }
    }
    void InterroganteOff()
    {
        interrogante.SetActive(false);
    }
    void PalmeraTrampa(Transform nuevoTranform)
    {
        // The trap hides the character, locks input and shooting, stops movement and teleports to
        // the given transform; PalmeraTrampaFin reverses it.
        camara.SendMessage("OcultarPuntero");
        controlJugador = false;
        Rifle2D._clickDisparoActive = false;
        ResetAxis();
        SPR.enabled = false;
        transform.position = nuevoTranform.position;

    }
    void PalmeraTrampaFin()
    {
        SPR.enabled = true;
        // The sprite reappears first, and input comes back 0.05 s later in PalmeraFin.
        Invoke("PalmeraFin", 0.05f);
    }
    void PalmeraFin()
    {
        camara.SendMessage("MostrarPuntero");
        controlJugador = true;
        Rifle2D._clickDisparoActive = true;
        VariablesGlobales.sonidoDisparos = true;
        // modoDios is cleared here unless it came from the invulnerable power-up, which
        // controlModoDios marks.
        if (controlModoDios == false)
        {
            modoDios = false;
            controlModoDios = false;
        }
    }
    void muertePlayer()
    {
        // Easy mode with no protection takes a hit. Any other combination (hard mode, inmortal or
        // modoDios) goes to the else branch, which calls the death path directly and lets its own
        // checks decide.
        if (VariablesGlobales.easy && !inmortal && !modoDios)
        {
            imagenDaño.SendMessage("IniciarIntermitente");

            Instantiate(sangrePrefab,new Vector2(transform.position.x, transform.position.y),Quaternion.identity);
            // Hit trace from 3 hearts: 2, 1 and 0 each grant two seconds of modoDios. The next hit
            // gives -1, which is clamped to 0 and triggers the death path.
            corazonRoto--;
            if (Rewired.ReInput.controllers.IsJoystickAssigned(0))
            {
                foreach (Joystick j in playerRewired.controllers.Joysticks)
                {
                    if (!j.supportsVibration) continue; // joystick doesn't support vibration     

                    if (j.vibrationMotorCount > 0)
                    {
                        j.SetVibration(0, 0.5f, 1f); // vibrate the first motor at half level for one second
                    }

                    if (j.vibrationMotorCount > 1)
                    {
                        j.SetVibration(1, 0.5f, 1f); // vibrate the second motor at half level for one second
                    }
                }
            }
            if (corazonRoto < 0)
            {
                corazonRoto = 0;
                MuertePlayerConEasy();
                if (!inmortal)
                {
                    if (!modoDios)
                    {
                        MuerteOndaExpansiva();
                    }
                }
            }
            else
            {
                // Two-second grace after a survivable hit. While it lasts, further hits take the
                // else branch, where MuertePlayerConEasy skips the death effects.
                modoDios = true;
                Invoke("ModoDiosFalse", 2f);
            }
            if (_muerte == false)
            {
                // The heart display is updated only while alive, so the GUI stops receiving
                // updates after death.
                GUICamara.SendMessage("CorazonRoto", corazonRoto);
            }
        }
        else
        {
            // The damage flash runs only when a death can actually happen.
            if (inmortal == false)
            {
                if (!modoDios)
                {
                    imagenDaño.SendMessage("IniciarIntermitente");
                }
            }
            MuertePlayerConEasy();
            if (inmortal == false)
            {
                if (modoDios == false)
                {
                    MuerteOndaExpansiva();
                }
            }
        }
     } 
 
    void ModoDiosFalse()
    {
        modoDios = false;
    }
    void MuertePlayerConEasy()
    {
        // At most two bonuses are added per run: the first call adds respawnScore, the second adds
        // respawnScoreFinal, and later calls add nothing, because the flags stay set.
        if (VariablesGlobales.scoreParcial1 == false)
        {
            VariablesGlobales.score += PlayerRespawn.respawnScore; //El primer control de la vida se tipifica
            // en el respawn porque cuando recarga la escena va directamente al respawn, en el segundo respawn va directamente al muertPlayerConEasy por eso hay que sumar aquí
            VariablesGlobales.scoreParcial1 = true;
        }
        else if (VariablesGlobales.scoreParcial2 == false)
        {
            VariablesGlobales.score += PlayerRespawnFinal.respawnScoreFinal;
            VariablesGlobales.scoreParcial2 = true;
        }
        if (VariablesGlobales.easy)
        {
            // The record is stored per scene and difficulty under the scene name plus scoreEasy or
            // scoreHard, and only when the score is strictly higher.
            if (VariablesGlobales.score > PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "scoreEasy"))
            {
                Debug.Log("Se ha producido un nuveo RECORD de Puntos en = " + SceneManager.GetActiveScene().name + " en Easy");
                PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "scoreEasy", VariablesGlobales.score);
                Debug.Log("Se ha grabado para clip puntos= " + VariablesGlobales.score);
            }
        }
        else if (VariablesGlobales.score > PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "scoreHard"))
        {
            Debug.Log("Se ha producido un nuveo RECORD de Puntos en = " + SceneManager.GetActiveScene().name + " en Hard");
            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "scoreHard", VariablesGlobales.score);
            Debug.Log(VariablesGlobales.score);
        }
        if (inmortal == false)
        {
            if (modoDios == false)
            {
                if (!_muerte)
                {
                    mamboCara.SendMessage("ManagerCara", "muerte");
                }
            }
        }
       
        if (opciom == 0) // controla al evecto de lel muerte por si acaso se toca al mismo tiempo dos muertes.
        {
            if (inmortal == false)
            {
                if (modoDios == false)
                {
                    Instantiate(sangrePrefab,new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
                    if (Rewired.ReInput.controllers.IsJoystickAssigned(0))
                    {
                        foreach (Joystick j in playerRewired.controllers.Joysticks)
                        {
                            if (!j.supportsVibration) continue; // joystick doesn't support vibration     

                            if (j.vibrationMotorCount > 0)
                            {
                                j.SetVibration(0, 0.5f, 1f); // vibrate the first motor at half level for one second
                            }

                            if (j.vibrationMotorCount > 1)
                            {
                                j.SetVibration(1, 0.5f, 1f); // vibrate the second motor at half level for one second
                            }
                        }
                    }

                    int muerteRandom = UnityEngine.Random.Range(0, muertesVarias.Length);
                    muerteAudio.clip = muertesVarias[muerteRandom];
                    if (!muerteAudio.isPlaying)
                    {
                        muerteAudio.Play();
                    }

                    colisionadorSpecialMove.SetActive(true);

                    _muerte = true;
                    camara.SendMessage("ResetBeforeShacker");
                    // Random.Range(1, 9) gives 1 to 8. Values 5 to 8 mirror the sprite, so 6 plays
                    // variant 6 flipped while 3 plays unflipped. The non-zero value also blocks
                    // any second death.
                    opciom = UnityEngine.Random.Range(1, 9);
                    if (opciom > 4)
                    {
                        SPR.flipX = true;
                    }
                    animadorPC.SetFloat("animacionMuerte", opciom);
                    animadorPC.SetBool("run", false);
                    animadorPC.SetBool("idle", false);
                    animadorPC.SetBool("muerte", true);
                    // The aiming pointer is hidden through a static flag with a mouse and by
                    // disabling the camera child's sprite with a gamepad.
                    if (!DetectJoystickPC.mandoDetectado)
                    {

                        Rifle2D._punteroOff = true;
                    }
                    else
                    {
                        camara.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
                    }
                    Rifle2D._clickDisparoActive = false;
                    colisionadorSpecialMove.SetActive(true);
                    VariablesGlobales.sonidoDisparos = false;
                    // Starts the timed death sequence that ends in a reload or the leaderboard.
                    StartCoroutine(_CargarNivel());

                }
            }
        }
    }

    IEnumerator MuerteZoom()
    {
        Rifle2D._punteroOff = true;
        // With no lives left, a separate death actor replaces the sprite and plays an explosion
        // using the same variant number. Otherwise the camera only zooms in.
        if (VariablesGlobales.vidas <= 0)
        {
            actorMuerte.SetActive(true);
            SPR.enabled = false;
            actorMuerteAnimator.SetFloat("rotacion", opciom);
            Instantiate(sangrePrefab, new Vector2(transform.position.x, transform.position.y + 0.05f), Quaternion.identity);
            Instantiate(sangrePrefab, new Vector2(transform.position.x - 0.05f, transform.position.y), Quaternion.identity);
            Instantiate(sangrePrefab, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
            yield return new WaitForSeconds(0.4f);
            actorMuerteAnimator.SetBool("muerteExplosion", true);
            GUICamara.SetActive(false);
        }
        else
        {
            camara.SendMessage("ZoomTrueMuerteMambo");
        }
        WaypointRipManager.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        // The camera's 2D collider is disabled 0.6 s after the tombstone waypoints appear.
        camara.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(1.0f);
        // The tombstone goes to the first waypoint still free. For example, after WayRip(1) and
        // WayRip(2), it is placed at waypointRip[2].
        if (wayRip1)
        {
            Instantiate(ripPref, waypointRip[0].position, Quaternion.identity);
            Debug.Log("Instanciando Lápida en 1");
        }
        else if (wayRip2)
        {
            Instantiate(ripPref, waypointRip[1].position, Quaternion.identity);
            Debug.Log("Instanciando Lápida en 2");
        }
        else if (wayRip3)
        {
            Instantiate(ripPref, waypointRip[2].position, Quaternion.identity);
            Debug.Log("Instanciando Lápida en 3");

        }
        else if (wayRip4)
        {
            Instantiate(ripPref, waypointRip[3].position, Quaternion.identity);
            Debug.Log("Instanciando Lápida en 4");
        }
        else
        {
            // With all four waypoints taken, the prefab is created without a position.
            Instantiate(ripPref);
            Debug.Log("Sin sitio Disponible");
        }
    }
    void WayRip(int ripInt)
    {
        // Values outside 1 to 4 are ignored.
        switch (ripInt)
        {
            case 1:
                wayRip1 = false;
                break;

            case 2:
                wayRip2 = false;
                break;
            case 3:
                wayRip3 = false;
                break;
            case 4:
                wayRip4 = false;
                break;
        }
    }    
    
    /// <summary>
    /// Death timeline: MuerteZoom starts at 0.2 s, the fade starts at 6.2 s and FinPartida runs at
    /// 8.2 s. Game over also clears tombstones at 7.8 s.
    /// </summary>
    IEnumerator _CargarNivel()
    {
        Rifle2D._punteroOff = true;
        GUICamara.SendMessage("BaileSonido");
        if (VariablesGlobales.vidas <= 0)
        {
            camara.SendMessage("ZoomTrueMuerteMambo");
        }
        yield return new WaitForSeconds(0.2f);
        
            StartCoroutine(MuerteZoom());

        yield return new WaitForSeconds(6);
        if (VariablesGlobales.vidas > 0)
        {
            sceneFade.SendMessage("FadeOut");
        }
        else
        {
            sceneFade.SendMessage("FadeOut");
            if (ripManager)
            {
                ripManager.SendMessage("DestruirLapidas");
            }
            Invoke("LimpiarLapidas", 1.6f);
        }
        Invoke("FinPartida", 2);
    }
    void LimpiarLapidas()
    {
        // Destroys the tombstones listed in Awake, then the manager 0.1 s later.
        if (ripClones.Length > 0)
        {
            for (int a = 0; a < ripClones.Length; a++)
            {
                Destroy(ripClones[a]);
            }
        }
        Destroy(ripManager, 0.1f);
    }
    void FinPartida()
    {
        // With lives left, one is used and the same scene reloads, so Awake starts everything
        // over.
        if (VariablesGlobales.vidas > 0)
        {
            VariablesGlobales.vidas--;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        else
        {
            if (VariablesGlobales.easy)
            {
                // Uses >=, so a score equal to the stored record is written again.
                if (VariablesGlobales.score >= PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "scoreEasy"))
                {
                    Debug.Log("Se ha producido un nuveo RECORD de Puntos en = " + SceneManager.GetActiveScene().name + " en Easy");
                    PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "scoreEasy", VariablesGlobales.score);
                    Debug.Log("Se ha grabado para clip puntos en Nivel Easy Hecho True= " + VariablesGlobales.score);
                }
            }
            else if (VariablesGlobales.score >= PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "scoreHard"))
            {
                Debug.Log("Se ha producido un nuveo RECORD de Puntos en = " + SceneManager.GetActiveScene().name + " en Hard");
                PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "scoreHard", VariablesGlobales.score);
                Debug.Log(VariablesGlobales.score);
                Debug.Log("Se ha grabado para clip puntos en Nivel Easy Hecho True= " + VariablesGlobales.score);
            }
            // Before the leaderboard scene loads, the tombstone manager and the timer object found
            // in Awake are destroyed.
            Destroy(ripManager);
            Destroy(counterTime);
            SceneManager.LoadScene("Local Leaderboard");
        }
    }
    void CocodriloTrue()
    {
        // The sprite disappears 0.6 s after input, shooting and firing sounds are cut and the
        // special collider is enabled. CocodriloDead reverses each step.
        Invoke("SPRDisable", 0.6f);
        controlJugador = false;
        Rifle2D._clickDisparoActive = false;
        VariablesGlobales.cocodrilo = true;
        colisionadorSpecialMove.SetActive(true);
        VariablesGlobales.sonidoDisparos = false;
        ResetAxis();
    }
    void SPRDisable()
    {
        SPR.enabled = false;
    }
    void CocodriloDead()
    {
        SPR.enabled = true;
        controlJugador = true;
        Rifle2D._clickDisparoActive = true;
        VariablesGlobales.cocodrilo = false;
        colisionadorSpecialMove.SetActive(false);
        VariablesGlobales.sonidoDisparos = true;
    }
    void MuerteCocodrilo()
    {
        // The crocodile is told to finish only if the character is already dead. cocodrilo is
        // whatever Awake found by tag.
        if (_muerte)
        {
            cocodrilo.SendMessage("Fin");
        }
    }
    void CorazonExtra()
    {
        // Refills the hit reserve to three and tells the GUI to show full hearts.
        corazonRoto = 3;
        GUICamara.SendMessage("CorazonesLlenos");
    }
    void ActivarIndicadorPlayer()
    {
        indicador.SetActive(true);
    }
    void DesActivarIndicadorPlayer()
    {
        // In cooperative mode the indicator stays on permanently.
        if (!VariablesGlobales.cooperativo)
        {
            indicador.SetActive(false);
        }
    }
    void MuerteOndaExpansiva()
    {
        // Does nothing if the character is protected or already dead. Otherwise it locks input and
        // shooting and zeroes the vector.
        if (!inmortal && !modoDios && !_muerte)
        {

            controlJugador = false;
            Rifle2D._clickDisparoActive = false;
            _movement = false;
            if (VariablesGlobales.easy)
            {
                // In easy mode with hits in reserve, a knockback animation plays and JugadorTrue
                // restores control. Otherwise, and always in hard mode, the separate actor's
                // Animator plays and the sprite is hidden.
                if (corazonRoto >= 0)
                {
                    animadorPC.SetBool("idle", false);
                    animadorPC.SetBool("muerteOnda", true);
                    StartCoroutine(JugadorTrue());
                }
                else
                {
                    actorMuerteOnaExpansiva.GetComponent<Animator>().enabled = true;
                    SPR.enabled = false;
                }
            }
            else
            {
                actorMuerteOnaExpansiva.GetComponent<Animator>().enabled = true;
                SPR.enabled = false;
            }
            ResetAxis();
        }

    }
    /// <summary>
    /// Clears the knockback flag after 0.1 s and returns control two seconds later, but only if the
    /// hit reserve is not negative.
    /// </summary>
    IEnumerator JugadorTrue()
    {
        ResetAxis();
        yield return new WaitForSeconds(0.1f);
        animadorPC.SetBool("muerteOnda", false);
        ResetAxis();
        yield return new WaitForSeconds(2f);
        if (corazonRoto >= 0)
        {
            controlJugador = true;
            _movement = true;
            Rifle2D._clickDisparoActive = true;
        }
    }
    void BocadilloMamboGuapo()
    {
        // The bubble is skipped while the question mark is showing, and hides itself after 2.5 s.
        if (!interrogante.activeInHierarchy)
        {
            bocadilloMamboGuapo.SetActive(true);
            Invoke("BocadilloMamboGuapoOff", 2.5f);
        }
    }
    void BocadilloMamboGuapoOff()
    {
        bocadilloMamboGuapo.SetActive(false);
    }
}
