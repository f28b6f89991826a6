/*
 * Drives the animator, sound and death sequence of a basic enemy. Each frame, when the
 * weapon-tagged object is within 10 units and the player is alive, a linecast is cast toward it.
 * The name of the first collider hit picks one of the eight direction methods, and each sets the
 * "rotacion" blend value. When the player dies, a timed reaction plays and one talk prefab may be
 * spawned. The death entry points (enemyDead, enemyDeadNormal and the scare path through
 * MiedoTrue) set __enemyDead, which blocks later direction changes. pararAnimador then shuts the
 * animator and scripts down after timeAnimation seconds.
 */
using System.Collections;
using UnityEngine;

public class EnemyAnimationManagerBasic : MonoBehaviour
{

    //Scripts
    #region
    public Animator enemyAnimador;
    #endregion

    //Gameobject
    #region
    public Transform player;
    public GameObject enemy;
    public GameObject enemyTalkPrefabs;

    private GameObject colliders;
    private GameObject sombra;
    #endregion

    //Control
    #region
    private bool muertePlayer;
    private bool __enemyDead;
    private bool controlUnaVez;
    #endregion

    //Distancia-Raycast
    #region
    public float distancia = 8.5f; //Distancia de Enemigo a Jugador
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

    //Fin Dead
    private float finDead;

    //Tiempo de animacion
    public float timeAnimation = 0.4f;

    //No Muerte
    private bool noMuerte;

    //Altura de Talk
    public float altura = 1.25f;
    #endregion

    private void Awake()
    {
        // Only an exact parent name match detaches the object, so an instance spawned from that
        // prefab keeps its world position but no longer follows the spawner.
        if (transform.parent.name == "Enemy Basic Prefbs(Clone)")
        {
            transform.parent = null;
        }

        //Control
        #region
        __enemyDead = false;
        controlUnaVez = false;
        #endregion

        //Gameobject
        #region
        sombra = gameObject.transform.FindChild("sombra enemigos").gameObject;

        // si no se ha asignado el enemigo
        if (!player)
        {
            // Falls back to the object tagged "PlayerWeapon" when nothing was assigned in the
            // Inspector; the scene must contain one, or reading .transform throws.
            player = GameObject.FindWithTag("PlayerWeapon").transform;
        }

        colliders = transform.FindChild("Colliders").gameObject;
        #endregion

        //Audio
        #region
        if (muerteAudio == null)
        {
            muerteAudio = GetComponent<AudioSource>();
        }

        // Both death methods index this array with Random.Range(0, Length), so it needs at least
        // one clip; this check only logs.
        if (clipMuerteAudio.Length == 0)
        {
            Debug.Log("Debes Añadir los Clip de Audio Muerte en el Inspector");
        }
        #endregion

        //Misiles
        #region
        enemyAnimador.SetFloat("rotacion", 4f);
        #endregion

        noMuerte = false;
    }

    void Update()
    {
        RaycastHit hit;

        // idle
        if (Vector3.Distance(transform.position, player.transform.position) < 10 && !PlayerPcAnimationManager._muerte)
        {
            // Physics.Linecast uses 3D colliders, so the direction sensors must carry 3D
            // colliders; only the nearest collider between the two points is reported.
            if (Physics.Linecast(transform.position, player.position, out hit))
            {
                Debug.DrawLine(transform.position, hit.point, Color.red);

                //IDLE HACIA UP
                switch (hit.collider.name)
                {
                    // The range gate above is 10 units but each run method also requires distancia
                    // (8.5). At 9 units the linecast still runs, yet no animator value changes.
                    case "Down":
                        down_Run();
                        break;
                    case "Left":
                        left_Run();
                        break;
                    case "Right 1":
                        right1_Run();
                        break;
                    case "Left 1":
                        left1_Run();
                        break;
                    case "Up":
                        up_Run();
                        break;
                    case "Up 1":
                        up1_Run();
                        break;
                    case "Right":
                        right_Run();
                        break;
                    case "Down 1":
                        down1_Run();
                        break;
                }
            }
        }

        // muertePlayer latches, so this reaction is scheduled once per scene even though the
        // static death flag stays true on later frames.
        if (muertePlayer == false && (PlayerPcAnimationManager._muerte))
        {
            Invoke("enemyTalkAnimation", enemyTalk);

            // Once pararAnimador has disabled the enemy Animator after a death, no talk prefab is
            // scheduled.
            if (enemy.GetComponent<Animator>().enabled)
            {
                // Aumentara su radio si esta deactivada la animacion
                Invoke("ControlUnaVez", 0.2f); //0.2
            }

            muertePlayer = true;
        }
    }

    //Valores--------------------
    #region
    void ControlUnaVez()
    {
        // The flag is set even when the player is too far, so a later call never spawns the
        // prefab.
        if (controlUnaVez == false)
        {
            if (Vector2.Distance(transform.position, player.position) < 6)
            {
                // The spawn point is altura above the enemy, with z forced to 0: an enemy at (2,
                // 3, 5) with altura 1.25 spawns the prefab at (2, 4.25, 0).
                Instantiate(enemyTalkPrefabs, new Vector3(transform.position.x, transform.position.y + altura, 0), Quaternion.identity); //Crea Enemy Talk
            }

            controlUnaVez = true;
        }
    }

    /// <summary>
    /// Clears idle and run before raising muertePlayer, so the animator leaves the movement states
    /// for the player-dead state.
    /// </summary>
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
        // Blend values by sensor: Up 0, Up 1 and Left 1 use 1, Left and Right use 2, Right 1 and
        // Down 1 use 3, Down uses 4. The left and down-1 variants differ from their twins only by
        // the mirroring.
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 0);

        }
    }

    void left1_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            // Flip
            Vector3 theScale = transform.localScale;
            // The x scale is negated on every call, so the mirrored state alternates with each
            // call rather than being set to a fixed side.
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
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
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
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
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
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 1f);
        }
    }

    void right_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 2f);
        }
    }

    void right1_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            //Animaciones
            enemyAnimador.SetBool("idle", false);
            enemyAnimador.SetBool("run", true);
            enemyAnimador.SetFloat("rotacion", 3f);
        }
    }

    void down_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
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
    void enemyDeadNormal()
    {
        // Retagging to "Finish" and setting __enemyDead first makes the run methods ignore further
        // sensor hits.
        tag = "Finish";
        __enemyDead = true;

        //Reproducir Audio Muerte Random
        int sonidoRandom = Random.Range(0, clipMuerteAudio.Length);
        // Random.Range with int bounds excludes the upper bound, so with three clips the index is
        // 0, 1 or 2.
        muerteAudio.clip = clipMuerteAudio[sonidoRandom];
        muerteAudio.Play();

        //SetActivate SOMBRA
        sombra.SetActive(false);

        //Para que quede por debajo de la capa, para que no aparezca la tumba encima de el
        GetComponent<Renderer>().sortingOrder = 6;

        //Desactivar Colliders
        colliders.SetActive(false);

        //Desactivar Componentes IA
        enemy.GetComponent<IAEnemyBasic>().enabled = false;
        enemy.GetComponent<Collider2D>().enabled = false;

        //Animaciones Estados
        enemyAnimador.SetBool("run", false);
        enemyAnimador.SetBool("idle", false);
        enemyAnimador.SetBool("muertePlayer", false);
        //Animaciones Muerte
        enemyAnimador.SetBool("muerte", true);

        // After timeAnimation seconds (0.4 by default), pararAnimador lowers the sorting order
        // from 6 to 2 and disables the animator and scripts.
        Invoke("pararAnimador", timeAnimation);
    }

    void enemyDead()
    {
        // MiedoTrue sets noMuerte, so an enemy on the scare path neither dies here nor scores the
        // single point.
        if (noMuerte == false)
        {
            enemyDeadSpecial();
            // SendMessage reaches every component on this GameObject that has SumarPuntos; at
            // least one receiver is required, or Unity logs an error.
            SendMessage("SumarPuntos", 1);
        }
    }

    void FinDead(int opcion)
    {
        finDead = opcion;

        // The int option is stored as float because the animator parameter is a float.
        enemyAnimador.SetFloat("finDead", finDead);
    }

    void enemyDeadSpecial()
    {
        tag = "Finish";
        __enemyDead = true;

        // The only difference from enemyDeadNormal is this notification to the weapon's parent;
        // the rest of the sequence matches.
        player.parent.SendMessage("TargetMuerto");

        //Reproducir Audio Muerte Random
        int sonidoRandom = Random.Range(0, clipMuerteAudio.Length);
        muerteAudio.clip = clipMuerteAudio[sonidoRandom];
        muerteAudio.Play();

        //SetActivate SOMBRA
        sombra.SetActive(false);

        //Para que quede por debajo de la capa, para que no aparezca la tumba encima de el
        GetComponent<Renderer>().sortingOrder = 6;

        //Desactivar Colliders
        colliders.SetActive(false);

        //Desactivar Componentes IA
        enemy.GetComponent<IAEnemyBasic>().enabled = false;
        enemy.GetComponent<Collider2D>().enabled = false;

        //Animaciones Estados
        enemyAnimador.SetBool("run", false);
        enemyAnimador.SetBool("idle", false);
        enemyAnimador.SetBool("muertePlayer", false);
        //Animaciones Muerte
        enemyAnimador.SetBool("muerte", true);

        Invoke("pararAnimador", timeAnimation);
    }

    IEnumerator EnemyDeadGolpeEspecial()
    {
        tag = "Finish";
        __enemyDead = true;

        // This path awards 3 points, against 1 in enemyDead.
        SendMessage("SumarPuntos", 3);

        //SetActivate SOMBRA
        sombra.SetActive(false);

        //Desactivar Colliders
        colliders.SetActive(false);

        //Desactivar Componentes IA
        enemy.GetComponent<Collider2D>().enabled = false;

        // Collision is already off, but the flip, the final animation and the notification wait
        // 3.9 seconds, so the scare animation can play first.
        yield return new WaitForSeconds(3.9f);

        // Restores a positive x scale so the closing animation is never mirrored.
        if (transform.localScale.x < 0)
        {
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }

        //Desactivar Scrips IA
        enemy.GetComponent<IAEnemyBasic>().enabled = false;
        enemy.GetComponent<Collider2D>().enabled = false;

        // With timeAnimation 0.4, the animator stops about 4.3 seconds after the coroutine starts.
        Invoke("pararAnimador", timeAnimation);

        //Animaciones Muerte
        enemyAnimador.SetBool("finEspecial", true);

        player.parent.SendMessage("TargetMuerto");

        //Para Que no se repita, en caso de que le acierte dos veces en el mismo dia
        VariablesGlobales._golpeEspecial = false;
    }

    void pararAnimador()
    {
        //Para que quede por debajo de la capa, para que no aparezca la tumba encima de el
        GetComponent<SpriteRenderer>().sortingOrder = 2;

        //Desactivar Scrips IA
        enemy.GetComponent<EnemyAnimationManagerBasic>().enabled = false;
        enemy.GetComponent<DestroyEnemyBullet>().enabled = false;
        // Update checks this Animator's enabled state before spawning a talk prefab.
        enemy.GetComponent<Animator>().enabled = false;
        enemy.GetComponent<IAEnemyBasic>().enabled = false;
    }
    #endregion

    //Enemy No Mortal
    #region
    //Miedo
    void MiedoTrue()
    {
        //A un Enemigo Normal Solo le Retroceden - CUIDADO !!!
        noMuerte = true;
        GetComponent<Rigidbody2D>().isKinematic = enabled;
        // Requires a MovSpecial receiver on this GameObject.
        SendMessage("MovSpecial");

        //Animaciones
        GetComponent<SpriteRenderer>().color = Color.white;
        enemyAnimador.SetBool("miedo", true);

        // The scare pose lasts 0.4 seconds before MiedoFalse clears it.
        Invoke("MiedoFalse", 0.4f);

        // Only the code before the coroutine's first wait runs during this call; the remainder
        // follows 3.9 seconds later.
        StartCoroutine(EnemyDeadGolpeEspecial());

        // Sorting order 102 draws the scared enemy above others until pararAnimador sets it to 2.
        GetComponent<SpriteRenderer>().sortingOrder = 102;
    }

    void MiedoFalse()
    {
        //Apagar Animaciones
        enemyAnimador.SetBool("miedo", false);
    }

    void NoCollider()
    {
        // Only the BoxCollider2D on this object is disabled; the colliders child and the enemy
        // Collider2D are handled by the death methods.
        GetComponent<BoxCollider2D>().enabled = false;
    }
    #endregion
}
