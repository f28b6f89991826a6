/*
 * Drives an enemy's Animator from messages sent by name. Each *_Run method acts only while the
 * enemy is alive and within distancia of the player: it clears idle, sets run and writes a
 * direction code to the "rotacion" float, and three of them also mirror the sprite. Update polls
 * the static PlayerPcAnimationManager._muerte flag and reacts once to the player's death with a
 * delayed taunt animation and a spawned prefab. enemyDead sets the shared __enemyDead flag, which
 * blocks every run method, then switches the Animator to the death state and freezes it after
 * timeAnimation seconds.
 */
using UnityEngine;

public class EnemyRespawnAnimationManagerBasic : MonoBehaviour
{
    public Animator enemyAnimador;
    public Transform player;
    public GameObject enemy;
    public GameObject enemyTalkPrefabs;
    /// <summary>
    /// Latches after the first reaction, so the taunt prefab is spawned once per player death
    /// rather than every frame.
    /// </summary>
    private bool muertePlayer;
    /// <summary>
    /// Run methods act only while the player is strictly closer than this. At the default 8.5, a
    /// distance of exactly 8.5 is ignored.
    /// </summary>
    public float distancia=8.5f;
    public float enemyTalk=0.2f;
    public float timeAnimation=0.4f;
    public float altura=1.25f;
    private bool __enemyDead;
    // Start is called before the first frame update
    void Start()
    {
        __enemyDead = false;
    }

    void Awake()
    {

        // Keeps an inspector-assigned player. Otherwise an object tagged PlayerWeapon must already
        // exist, because FindWithTag returns null and reading .transform would then throw.
        if (!player) {
            player = GameObject.FindWithTag("PlayerWeapon").transform;
        }
    }
    void Update()
    {
        if (!muertePlayer)
        {
            if (PlayerPcAnimationManager._muerte)
            {
                this.Invoke("enemyTalkAnimation", this.enemyTalk);
                // The prefab is created at once, while the animation switch waits enemyTalk
                // seconds. An enemy whose Animator was already turned off by pararAnimador spawns
                // nothing. The prefab sits altura units above the enemy, with z forced to 0.
                if (enemy.GetComponent<Animator>().enabled)
                {
                    Instantiate(enemyTalkPrefabs, new Vector3(transform.position.x, transform.position.y + this.altura, 0), Quaternion.identity);
                }

                muertePlayer = true;
            }
        }
    }
    void enemyTalkAnimation()
    {
        this.enemyAnimador.SetBool("idle", false);
        this.enemyAnimador.SetBool("run", false);
        this.enemyAnimador.SetBool("muertePlayer", true);


    }
    /// <summary>
    /// Direction codes written to rotacion are: up 0, up1 and left1 1, left and right 2, down1 and
    /// right1 3, down 4.
    /// </summary>
    void up_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            this.enemyAnimador.SetBool("idle", false);
            this.enemyAnimador.SetBool("run", true);
            this.enemyAnimador.SetFloat("rotacion", 0);
        }
    }
    void left1_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            // Negates scale.x on every call, so two calls in a row restore the original facing.
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
            this.enemyAnimador.SetBool("idle", false);
            this.enemyAnimador.SetBool("run", true);
            this.enemyAnimador.SetFloat("rotacion", 1f);
        }
    }
    void left_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
            this.enemyAnimador.SetBool("idle", false);
            this.enemyAnimador.SetBool("run", true);
            this.enemyAnimador.SetFloat("rotacion", 2f);
        }
    }
    void down1_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
            this.enemyAnimador.SetBool("idle", false);
            this.enemyAnimador.SetBool("run", true);
            this.enemyAnimador.SetFloat("rotacion", 3f);
        }
    }
    void up1_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)

        {
            this.enemyAnimador.SetBool("idle", false);
            this.enemyAnimador.SetBool("run", true);
            this.enemyAnimador.SetFloat("rotacion", 1f);
        }
    }
    void right_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            this.enemyAnimador.SetBool("idle", false);
            this.enemyAnimador.SetBool("run", true);
            this.enemyAnimador.SetFloat("rotacion", 2f);
        }
    }
    void right1_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            this.enemyAnimador.SetBool("idle", false);
            this.enemyAnimador.SetBool("run", true);
            this.enemyAnimador.SetFloat("rotacion", 3f);
        }
    }
    void down_Run()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) < distancia)
        {
            this.enemyAnimador.SetBool("idle", false);
            this.enemyAnimador.SetBool("run", true);
            this.enemyAnimador.SetFloat("rotacion", 4);
        }
    }
    void enemyDead()
    {
        __enemyDead = true;
        // Sorting order 8 fixes where the corpse is drawn. Turning off the IAEnemyRespawnBasic
        // component and the Collider2D takes the enemy out of that AI and out of 2D collisions.
        GetComponent<Renderer>().sortingOrder = 8;
        enemy.GetComponent<IAEnemyRespawnBasic>().enabled = false;
        enemy.GetComponent<Collider2D>().enabled = false;
        this.enemyAnimador.SetBool("run", false);
        this.enemyAnimador.SetBool("idle", false);
        this.enemyAnimador.SetBool("muertePlayer", false);
        this.enemyAnimador.SetBool("muerte", true);
       
        enemy.GetComponent<EnemyRespawnAnimationManagerBasic>().enabled = false;
        enemy.GetComponent<DestroyEnemyBullet>().enabled = false; 
        // The death clip plays for timeAnimation seconds (0.4 by default) before pararAnimador
        // disables the Animator, which leaves its last pose on screen.
        Invoke("pararAnimador", this.timeAnimation);
    }

    void pararAnimador()
    {
        enemy.GetComponent<Animator>().enabled = false;
    }

}
