/*
 * Drives the animator and death of a patrolling enemy. The direction methods are triggered from
 * outside, and unlike the basic enemy they apply no distance check, only __enemyDead. Each one
 * sets the "rotacion" blend value and may mirror the sprite. While this enemy is alive and the
 * player is dead, Update keeps scheduling the talk reaction, and ControlUnaVez's flag limits the
 * spawn to one prefab. enemyDead plays a random death clip, disables AI, collider and scripts, and
 * freezes the Animator after timeAnimation seconds.
 */
using UnityEngine;

public class EnemyAnimationManagerPatrol : MonoBehaviour
{

    //Scripts
    #region
    public Animator enemyAnimador;
    #endregion

    //Gameobject
    #region
    public GameObject enemy;
    public GameObject enemyTalkPrefabs;

    private Transform player;
    private GameObject sombra;
    #endregion

    //Control
    #region
    private bool __enemyDead;
    private bool controlUnaVez;
    #endregion

    //Audio
    #region
    public AudioSource muerteAudio;
    public AudioClip[] clipMuerteAudio;
    #endregion

    //Variables
    #region
    //Trampa
    public float enemyTalk = 0.3f;

    //Tiempo de animacion
    public float timeAnimation = 0.4f;

    //Altura de Talk
    public float altura = 1.25f;
    #endregion

    private void Awake()
    {
        // Cleared here and set only in enemyDead; it gates both Update's reaction and every run
        // method.
        __enemyDead = false;

        // si no se ha asignado el target para mirar
        player = GameObject.FindWithTag("Player").transform;
        sombra = gameObject.transform.FindChild("sombra enemigos").gameObject;


        // enemyDead indexes this array with Random.Range(0, Length), so it needs at least one
        // clip; this check only logs.
        if (clipMuerteAudio.Length == 0)
        {
            Debug.Log("Debes Añadir los Clip de Audio Muerte en el Inspector");
        }

        enemyAnimador.SetFloat("rotacion", 4f);
    }

    void Update()
    {
        // Nothing latches this condition, so a new Invoke is queued on every frame it holds.
        if (!__enemyDead && PlayerPcAnimationManager._muerte)
        {
            Invoke("enemyTalkAnimation", enemyTalk);

            if (enemy.GetComponent<Animator>().enabled)
            {
                // Aumentara su radio si esta deactivada la animacion
                Invoke("ControlUnaVez", 0.2f); //0.2
            }
        }
    }

    //Valores--------------------
    #region
    void ControlUnaVez()
    {
        if (controlUnaVez == false)
        {
            // Uses 2D distance, so a difference in z does not count toward the 6-unit limit.
            if (Vector2.Distance(transform.position, player.position) < 6)
            {
                Instantiate(enemyTalkPrefabs, new Vector3(transform.position.x, transform.position.y + altura, 0), Quaternion.identity); //Crea Enemy Talk
            }

            // Set even when no prefab was created, so the talk spawn is tried once only.
            controlUnaVez = true;
        }
    }

    void enemyTalkAnimation()
    {
        //Idle
        enemyAnimador.SetBool("idle", false);
        //Run
        enemyAnimador.SetBool("run", false);
        //Estado Player Dead
        enemyAnimador.SetBool("muertePlayer", true);
    }
    #endregion

    //Dreccion Run (RaycastTarget)
    #region
    void up_Run()
    {
        // Unlike the basic enemy, there is no distance limit; any caller while alive changes the
        // blend value.
        if (!__enemyDead)
        {
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 0);
        }
    }

    void left1_Run()
    {
        if (!__enemyDead)
        {
            // Flip
            Vector3 theScale = transform.localScale;
            // Each call negates the x scale again, so repeated calls alternate the mirrored side.
            theScale.x *= -1;
            transform.localScale = theScale;

            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 1f);
        }
    }

    void left_Run()
    {
        if (!__enemyDead)
        {
            // Flip
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;

            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 2f);
        }
    }

    void down1_Run()
    {
        if (!__enemyDead)
        {
            // Flip
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;

            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 3f);
        }
    }

    void up1_Run()
    {
        if (!__enemyDead)
        {
            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 1f);
        }
    }

    void right_Run()
    {
        if (!__enemyDead)
        {
            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 2f);
        }
    }

    void right1_Run()
    {
        if (!__enemyDead)
        {
            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 3f);
        }
    }

    void down_Run()
    {
        if (!__enemyDead)
        {
            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 4f);
        }
    }
    #endregion

    //Muertes Enemigos
    #region
    void enemyDead()
    {
        //Reproducir Audio Muerte Random
        int sonidoRandom = Random.Range(0, clipMuerteAudio.Length);
        // Random.Range(0, Length) with ints excludes Length, giving a valid index when clips
        // exist.
        muerteAudio.clip = clipMuerteAudio[sonidoRandom];
        muerteAudio.Play();

        // Setting the flag stops Update's player-death reaction and all run methods from changing
        // the animator.
        __enemyDead = true;

        //SetActivate SOMBRA
        sombra.SetActive(false);

        //Para que quede por debajo de la capa, para que no aparezca la tumba encima de el
        GetComponent<Renderer>().sortingOrder = 8;

        //Desactivar Componentes IA
        enemy.GetComponent<IAEnemyPatrol>().enabled = false;
        enemy.GetComponent<Collider2D>().enabled = false;

        //Animaciones Estados
        enemyAnimador.SetBool("idle", false);
        enemyAnimador.SetBool("muertePlayer", false);
        enemyAnimador.SetBool("run", false);

        //Animaciones Muerte
        enemyAnimador.SetBool("muerte", true);

        //Desactivar Scrips IA
        enemy.GetComponent<EnemyAnimationManagerPatrol>().enabled = false;
        // The scripts are disabled before the pararAnimador Invoke is queued.
        enemy.GetComponent<DestroyEnemyBullet>().enabled = false;

        // After timeAnimation seconds (0.4 by default), the enemy Animator is disabled, freezing
        // the death pose.
        Invoke("pararAnimador", timeAnimation);

        //Quitar Collider de Golpe Frontral
        gameObject.tag = "Finish";
    }

    void pararAnimador()
    {
        //Desactivar Scrips IA
        enemy.GetComponent<Animator>().enabled = false;
    }
    #endregion
}
