using UnityEngine;
using System.Collections;

/// <summary>
/// Animation and death for the exploding enemy. Self-detonation and being killed both lead to
/// death, and hecho keeps the explosion trigger to a single set across both.
/// </summary>
public class EnemyGorditoAnimationManager : MonoBehaviour
{

    //Scripts
    #region
    public Animator enemyAnimador;
    #endregion

    //Transform
    #region
    public Transform rifle;
    private Transform ondaExpansiva;
    #endregion

    //Gameobject
    #region
    public GameObject enemy;
    public GameObject _ondaExpansiva;

    private GameObject colliders;
    #endregion

    //Controladores
    #region
    private bool muertePlayer;
    private bool __enemyDead;
    private bool boom;
    #endregion

    //Distancia-Raycast
    public float distancia = 8.5f; //Distancia de Enemigo a Jugador

    //Nuevo
    public Sprite spriteEndExplosion;

    //Gordo
    private SpriteRenderer SPR;

    //Audios
    #region
    public AudioSource muerteAudio; //Audio Muerte
    public AudioClip[] clipMuerteAudio;
    public AudioSource explosionAudio; //Audio Exlposion Bomba Gordo
    #endregion

    //Variables
    #region
    //Trampa
    public float enemyTalk = 0.3f;
    //Tiempo de animacion
    public float timeAnimation = 0.4f;
    #endregion

    //Puntero
    public GameObject puntero;
    private bool hecho;
    // Evitar Curas Negras en la Escena
    private void Start()
    {
        //Balazon
        if (!rifle)
        {
            rifle = GameObject.FindWithTag("PlayerWeapon").transform;
        }

        // GameObject.Find searches the whole scene and returns only an active object with that
        // name, not necessarily a child of this enemy.
        colliders = GameObject.Find("Colliders");

        puntero = GameObject.FindWithTag("Puntero");

        // A scene with no "Puntero" tag skips the refresh.
        if (puntero != null)
        {
            puntero.SendMessage("RefrescarLista");
        }
    }

    private void Awake()
    {//Reiniciar por defecto los estados del Player
        //Controladores
        #region
        __enemyDead = false;
        boom = true;
        #endregion

        //Gameobject
        #region
        enemy = transform.gameObject;
        #endregion

        //Scripts
        #region
        enemyAnimador = GetComponent<Animator>();
        #endregion

        //Transform
        #region
        ondaExpansiva = gameObject.transform.FindChild("Onda Expansiva");
        #endregion

        //GameObject
        #region
        _ondaExpansiva = ondaExpansiva.gameObject;
        #endregion

        //Gordo
        SPR = GetComponent<SpriteRenderer>();

        //Audio
        #region
        if (clipMuerteAudio.Length == 0)
        {
            Debug.Log("Debes Añadir los Clip de Audio Muerte en el Inspector");
        }

        if (explosionAudio == null) //Audio Muerte
        {
            Debug.Log("Debes de Añadir el AudioSource Explosion en Enemu Gordito al Inspector");
        }
        #endregion

        hecho = false;
    }

    void Update()
    {
        //Animacion Idle cuando muere el player
        if ((PlayerPcAnimationManager._muerte) && !__enemyDead) //Se añade !_enemyDead porque el enemy no esta muerto en esta caso
        {
            // Set every frame while the player is dead and this enemy lives.
            enemyAnimador.SetBool("idle", true);
        }
    }

    //DRECCION RUN
    #region
    void up_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, rifle.position) < distancia)
        {
            // Darle la vuelta
            if (SPR.flipX == true)
            {
                SPR.flipX = false;
            }

            enemyAnimador.SetFloat("rotacion", 1); //1
        }
    }

    void left1_Run()
    {
        // Left-facing directions are skipped while explosion is set, so the flip cleared for the
        // blast is not set back.
        if (!__enemyDead && Vector3.Distance(transform.position, rifle.position) < distancia && enemyAnimador.GetBool("explosion") == false)
        {
            // Darle la vuelta
            SPR.flipX = true;

            enemyAnimador.SetFloat("rotacion", 2); //2
        }
    }

    void down1_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, rifle.position) < distancia && enemyAnimador.GetBool("explosion") == false)
        {
            // Darle la vuelta
            SPR.flipX = true;

            enemyAnimador.SetFloat("rotacion", 3); //3
        }
    }

    void up1_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, rifle.position) < distancia)
        {
            // Darle la vuelta
            if (SPR.flipX == true)
            {
                SPR.flipX = false;
            }

            enemyAnimador.SetFloat("rotacion", 2); //2
        }
    }

    void right1_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, rifle.position) < distancia)
        {
            // Darle la vuelta
            if (SPR.flipX == true)
            {
                SPR.flipX = false;
            }

            enemyAnimador.SetFloat("rotacion", 3); //3
        }
    }

    void down_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, rifle.position) < distancia)
        {
            // Darle la vuelta
            if (SPR.flipX == true)
            {
                SPR.flipX = false;
            }

            enemyAnimador.SetFloat("rotacion", 4); //4
        }
    }
    #endregion

    //Muertes Enemigos
    #region
    void InmolarGordito()
    {
        enemyAnimador.SetBool("idle", true);

        // boom makes the self-detonation start only once, even if the event repeats.
        if (boom == true)
        {
            boom = false;

            if (colliders)
            {
                colliders.SetActive(false);
            }

            ExplosionGordito(); //En evento se llama a Inmolar gordito enviado desde enemy
        }
    }

    void ExplosionGordito() //Te puedes mover a la vez
    {
        StartCoroutine(continueExplosion());
    }

    IEnumerator continueExplosion()
    {
        // There is a 1.7 s delay before the blast. If muertoPorPlayer kills the enemy meanwhile,
        // no explosion sound plays here.
        yield return new WaitForSeconds(1.7f);

        enemyAnimador.SetBool("idle", false);

        //AUDIO EXPLOSIONGO
        if (!(explosionAudio.isPlaying) && !__enemyDead) //Si se reproduce el sonido y el enemigo no esta muerto
        {
            explosionAudio.Play();
        }

        //Para evitar el bug que no explota
        if (SPR.flipX == true)
        {
            SPR.flipX = false;
        }

        //Activar el animator Boom
        enemyAnimador.SetBool("explosion", true);

        _ondaExpansiva.SetActive(true);
        // enemyDead disables this component, but this coroutine and pending Invokes keep running.
        enemyDead();
    }

    void enemyDead()
    {
        tag = "Finish";
        __enemyDead = true;

        //Para que quede por debajo de la capa, para que no aparezca la tumba encima de el
        GetComponent<Renderer>().sortingOrder = 8;

        //Desactivar Componentes IA
        enemy.GetComponent<IAEnemyGordito>().enabled = false;
        enemy.GetComponent<Collider2D>().enabled = false;

        // hecho is shared with muertoPorPlayer, so only the first path sets the explosion bool.
        if (!hecho)
        {
            //Para evitar el bug que el rayo te golpea mientras explsta
            if (SPR.flipX == true)
            {
                SPR.flipX = false;
            }

            enemyAnimador.SetBool("explosion", true);

            hecho = true;
        }

        //Desactivar Scrips IA
        enemy.GetComponent<DestroyEnemyBulletGordito>().enabled = false;

        Invoke("pararAnimador", timeAnimation);

        // Disabling this component stops Update; the pararAnimador Invoke above still fires.
        enemy.GetComponent<EnemyGorditoAnimationManager>().enabled = false; //Desactivar Animador
    }

    //En evento
    void muertoPorPlayer()
    {//Te puedes mover a la vez
        // Sound and trigger happen only on the first kill; a second call or an earlier explosion
        // skips them.
        if ((__enemyDead == false) && (hecho == false))
        {
            //Reproducir Audio Muerte Random
            int sonidoRandom = Random.Range(0, clipMuerteAudio.Length);
            muerteAudio.clip = clipMuerteAudio[sonidoRandom];
            muerteAudio.Play();

            enemyAnimador.SetBool("idle", false);

            //Para evitar el bug que el rayo te golpea mientras explsta
            if (SPR.flipX == true)
            {
                SPR.flipX = false;
            }

            enemyAnimador.SetBool("explosion", true);

            hecho = true;
        }

        // Checked before __enemyDead is set below; moving that line above this would silence the
        // explosion.
        if (!(explosionAudio.isPlaying) && !__enemyDead) //Si se reproduce el sonido y el enemigo no esta muerto
        {
            explosionAudio.Play();
        }

        __enemyDead = true;

        _ondaExpansiva.SetActive(true);

        // enemyDead runs 0.5 s later and pararAnimador timeAnimation after that, so with defaults
        // the wave is hidden at 0.9 s.
        Invoke("enemyDead", 0.5f);

        tag = "Finish";
    }

    void pararAnimador()
    {
        _ondaExpansiva.SetActive(false);

        //Desactivar Animador
        enemy.GetComponent<Animator>().enabled = false;

        // The Animator is disabled first so it no longer drives the sprite and spriteEndExplosion
        // stays.
        SPR.sprite = spriteEndExplosion;

        //Desactivar Componentes IA
        enemy.GetComponent<IAEnemyGordito>().enabled = false;
    }
    #endregion

    //Fase points
    #region
    //Me ha tocado una vez ! Eres Gordo
    void ActivarGordito()
    {
        // The AI is never re-enabled after death.
        if (!__enemyDead) //Si el enemigo no esta muerto
        {
            enemy.GetComponent<IAEnemyGordito>().enabled = true;
        }
    }

    void Huir()
    {
    }

    //Direccion
    void DesplazarEnemy()
    {
    }
    #endregion
}
