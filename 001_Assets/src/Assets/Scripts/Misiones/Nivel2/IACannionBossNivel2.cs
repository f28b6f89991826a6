/*
 * Drives a stationary boss cannon. While the player lives and stands within rangoAtaque, it fires
 * one enemyBulletPref from the waypoint that matches its aim index spr, then waits a random
 * cooldown before it may fire again. The aim methods A through AInvertido store that index and
 * copy it into the Animator. When the Animator is switched off after each shot, Update shows the
 * standby sprite for the same index. Tagged projectiles raise contador and report it to the damage
 * bar; enough damage, a bazooka hit or a grenade ends in enemyDead, which shuts down colliders,
 * plays the explosion and later disables this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IACannionBossNivel2 : MonoBehaviour
{
    #region Variables
    private Animator animador;
    public Transform player;
    public GameObject enemyBulletPref;
    public float rotacionSpeed;
    public float distancia;
    public float tiempoAnimation;
    private GameObject bunkerRojo;
    public GameObject bunkerAmarillo;
    /// <summary>
    /// Set once a death path runs; it stops Update from firing and stops most hit handling from
    /// repeating the death sequence.
    /// </summary>
    private bool __enemyDead = false;
    /// <summary>
    /// True from a shot until the random cooldown in dispararBullet clears it, so Update cannot
    /// start a second shot meanwhile.
    /// </summary>
    private bool _disparando;
    private float tiempo;
    /// <summary>
    /// Accumulated damage: bullets add 1, grenades and TNT add 10, and each death check compares it
    /// against damageBullet.
    /// </summary>
    private int contador;
    private Collider2D _collider;
    public float animationTime;
    public GameObject ondaExpansivaPP;
    private Vector2 Direccion;
    /// <summary>
    /// Indexed by spr in Update, so it needs at least eleven entries.
    /// </summary>
    public Sprite[] spriteCanionStandby;
    private SpriteRenderer SPR;
    private GameObject colliders;
    public Transform explosionPref;
    public Sprite spriteFinExplosion;
    public GameObject humoPref;
    public Transform waypointHumoPref;
    private GameObject barraDamage;
    /// <summary>
    /// Muzzle points indexed by spr in generarArma; index 10 is used, so eleven are expected, as
    /// Awake warns.
    /// </summary>
    public Transform[] waypoints;
    public GameObject bigCanon;
    public GameObject colisionDetect;
    public AudioSource explosionAudio;
    public AudioSource impactoAudio;
    public GameObject detectarPuntero;
    /// <summary>
    /// Aim index 0 to 10 shared by the aim methods, generarArma and the standby sprite lookup; it
    /// starts at 8, the combat start pose marked on CInvertido.
    /// </summary>
    private int spr = 8;
    public float rangoAtaque = 10;
    public int damageBullet = 20;
 
    #endregion
    void Awake()
    {
        // These checks only log, so missing references surface later as null errors.
        if (!ondaExpansivaPP || !explosionPref)
        {
            Debug.Log("Debes de añadir el objeto Onda Expansiva en el inspector");
        }
        if (waypoints.Length != 11)
        {
            Debug.Log("Los Waypoints deben de ser 11, mismo numero que animaciones del Cannion");
        }
        _collider = GetComponent<Collider2D>();
        animador = GetComponent<Animator>();
        // Each lookup needs a child with exactly this name; if none is found, reading .gameObject
        // on the null result throws.
        bunkerRojo = transform.FindChild("Canion Boss Rojo").gameObject;
        contador = 0;
        _disparando = false;
        __enemyDead = false;
        if (!player)
        {
            player = GameObject.FindWithTag("Player").transform;
        }
        SPR = GetComponent<SpriteRenderer>();
        colliders = transform.FindChild("Colliders Trincheras").gameObject;
        barraDamage = transform.FindChild("Barra Damage").gameObject;
        if(detectarPuntero == null)
        {
            Debug.Log("Debes de Añadir Detectar Puntero en el hijo del Cañon Boss");
        }
    }

    public void Update()
    {
        // After each shot pararAnimador disables the Animator, so the static sprite for the
        // current aim index is drawn instead of an animation frame.
        if (!animador.enabled)
        {
            SPR.sprite = spriteCanionStandby[spr];
        }
        if (!PlayerPcAnimationManager._muerte)
        {
            if (!__enemyDead)
            {
                if (Vector2.Distance(transform.position, player.position) < rangoAtaque)
                {
                    if (!_disparando)
                    {
                        disparar();
                    }
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Bullet")
        {
            // Destroy is deferred to the end of the frame, so other.tag can still be read by the
            // checks below.
            Destroy(other.gameObject);
        }

        if (!__enemyDead && other.gameObject.tag == "Bullet" || other.tag == "Granada" || other.tag == "Tnt" || other.tag == "Bazoka")
        {
            impactoAudio.Play();
            // Shows the red bunker for 0.1 seconds as a hit flash.
            bunkerRojo.SetActive(true);
            Invoke("bunkerRojoFalse", 0.1f);

            if (other.tag == "Bullet")
            {
                // The check runs before the increment: with damageBullet 20, bullets one to twenty
                // raise contador to 20 and the twenty-first destroys the boss.
                if (contador >= damageBullet)
                {
                    GetComponent<AudioSource>().Play();
                    gameObject.tag = "Enemy";
                    StartCoroutine("ExplosionBoss");
                    barraDamage.SetActive(false);
                    enemyDead();
                    detectarPuntero.SendMessage("Cambiar");
                    __enemyDead = true;
                }
                else
                {
                    contador++;
                    barraDamage.SendMessage("BarraDamageBullet", contador);
                }


            }
            else if (other.tag == "Granada" || other.tag == "Tnt")
            {
                // Damage is added before the check: for TNT with damageBullet 20, the first hit
                // leaves contador at 10 and the second reaches 20 and triggers the death sequence.
                contador = contador + 10;
                if (contador >= damageBullet)
                {
                    GetComponent<AudioSource>().Play();
                    gameObject.tag = "Enemy";
                    StartCoroutine("ExplosionBoss");
                    barraDamage.SetActive(false);
                    enemyDead();
                    detectarPuntero.SendMessage("Cambiar");
                    __enemyDead = true;

                }
                else
                {
                    barraDamage.SendMessage("BarraDamageBullet", contador);
                }


            }
            else if (other.tag == "Bazoka")
            {
                // A bazooka hit ends the fight at once, whatever contador holds.
                GetComponent<AudioSource>().Play();
                gameObject.tag = "Enemy";
                StartCoroutine("ExplosionBoss");
                barraDamage.SetActive(false);
                enemyDead();
                detectarPuntero.SendMessage("Cambiar");
                __enemyDead = true;
            }
        }

        // A grenade that enters while the boss is alive ends in death here even if the counter
        // above stayed below damageBullet; this path skips the audio source and the
        // detectarPuntero message.
        if (!__enemyDead)
        {
            if (other.gameObject.tag == "Granada")
            {
                gameObject.tag = "Enemy";
                StartCoroutine("ExplosionBoss");
                barraDamage.SetActive(false);
                enemyDead();
                __enemyDead = true;
            }
        }
    }

    IEnumerator ExplosionBoss()
    {
        // Turns off hit detection and the main collider first, so no further projectile can reach
        // the hit handlers while the explosion plays.
        colisionDetect.SetActive(false);
        barraDamage.SetActive(false);
        if (!explosionAudio.isPlaying)
        {
            explosionAudio.Play();
        }
        animador.SetBool("explosion", true);
        bigCanon.SetActive(false);
        ondaExpansivaPP.SetActive(true);
        _collider.enabled = false;
        yield return new WaitForSeconds(animationTime);
    }

    /// <summary>
    /// Scheduled by Invoke in OnTriggerEnter2D to end the red hit flash.
    /// </summary>
    private void bunkerRojoFalse()
    {
        bunkerRojo.SetActive(false);
    }
    private void bunkerAmarilloTrue()
    {
        bunkerAmarillo.SetActive(true);
    }

    private void bunkerAmarilloFalse()
    {
        bunkerAmarillo.SetActive(false);
    }

    /// <summary>
    /// The Animator must be enabled before the shot so the fire animation can play; pararAnimador
    /// later switches it off again.
    /// </summary>
    private void disparar()
    {
        _disparando = true;
        animador.enabled = true;
        dispararBullet();
        StartCoroutine("pararAnimador");
    }

    private void dispararBullet()
    {
        if (!__enemyDead)
        {
            generarArma();
        }
        float randonTime;
        // Easy mode allows a longer random pause, 1 to 4 seconds against 1 to 3, before
        // _disparandoFalse permits the next shot.
        if (VariablesGlobales.easy)
        {
            randonTime = Random.Range(1f, 4f);
        }
        else
        {
            randonTime = Random.Range(1f, 3f);
        }
        Invoke("_disparandoFalse", randonTime);
    }

    IEnumerator pararAnimador()
    {
        // Holds the fire state for tiempoAnimation seconds, then disables the Animator so Update
        // falls back to the standby sprite.
        animador.SetBool("fire", true);
        yield return new WaitForSeconds(tiempoAnimation);
        animador.SetBool("fire", false);
        animador.enabled = false;
    }

    void _disparandoFalse()
    {
        _disparando = false;
    }

    //Funciones para saber que sprite tiene el cañon y generar el disparo oportuno en la animacion.
   
    void A() //0
    {
        // None of the eleven aim methods is called inside this class; each stores its fixed index
        // in spr for generarArma and the standby sprite, and mirrors it into the Animator's
        // rotacion float.
        spr = 0;
        animador.SetFloat("rotacion",spr);
    }

    void B()
    {
        spr = 1;
        animador.SetFloat("rotacion", spr);
    }

    void C()
    {
        spr = 2;
        animador.SetFloat("rotacion", spr);
    }

    void D()
    {
        spr = 3;
        animador.SetFloat("rotacion", spr);
    }

    void E()
    {
        spr = 4;
        animador.SetFloat("rotacion", spr);
    }

    void F()
    {
        spr = 5;
        animador.SetFloat("rotacion", spr);
    }

    void EInvertido()
    {
        spr = 6;
        animador.SetFloat("rotacion", spr);
    }

    void DInvertido()
    {
        spr = 7;
        animador.SetFloat("rotacion", spr);
    }

    void CInvertido()//Inicio de combate 8
    {
        spr = 8;
        animador.SetFloat("rotacion", spr);
    }

    void BInvertido()
    {
        spr = 9;
        animador.SetFloat("rotacion", spr);
    }

    void AInvertido()
    {
        spr = 10;
        animador.SetFloat("rotacion",spr);
    }


    /// <summary>
    /// Runs every physics step a grenade overlaps, but destroying the grenade ends the contact, so
    /// each grenade is normally counted once here.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Granada")
        {
            if (!explosionAudio.isPlaying)
            {
                explosionAudio.Play();
            }
            Instantiate(explosionPref, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
            Destroy(other.gameObject);
            // The bar is updated before the death check, so it receives the final value even on
            // the killing hit.
            contador = contador + 10;
            barraDamage.SendMessage("BarraDamageBullet", contador);
            if (contador >= damageBullet)
            {
                gameObject.tag = "Enemy";
                barraDamage.SetActive(false);
                StartCoroutine("ExplosionBoss");
                enemyDead();
                __enemyDead = true;
            }
            if (bunkerAmarillo)
            {
                bunkerAmarillo.SetActive(false);
            }
        }

    }
    void OnTriggerExit2D(Collider2D other)
    {
        // Hides the yellow bunker when the object named Objetivo Granada leaves the trigger.
        if (other.gameObject.name == "Objetivo Granada")
        {
            if (bunkerAmarillo)
            {
                bunkerAmarillo.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Shared death sequence: it stops the trench colliders and the polygon collider, hides the
    /// markers, plays the explosion and, after animationTime, hands off to _pararAnimador.
    /// </summary>
    private void enemyDead()
    {
        if (!explosionAudio.isPlaying)
        {
            explosionAudio.Play();
        }
        animador.enabled = true;
        if (bunkerAmarillo)
        {
            bunkerAmarillo.SetActive(false);
        }
        colliders.SetActive(false);
        // Tag is Finish during the explosion; _pararAnimador sets it back to Enemy once the
        // animation time has passed.
        tag = "Finish";
        __enemyDead = true;
        barraDamage.SetActive(false);
        animador.SetBool("explosion", true);
        Invoke("_pararAnimador", animationTime);
        bigCanon.SetActive(false);
        GetComponent<PolygonCollider2D>().enabled = false;
        // SendMessage goes only to components on this same GameObject.
        SendMessage("SumarPuntos", 1);
    }

    void _pararAnimador()
    {
        gameObject.tag = "Enemy";
        // Raises the sorting order of the wreck and spawns smoke, then disables this component so
        // Update and the hit handlers stop running.
        SPR.sortingOrder = 6;
        Instantiate(humoPref, waypointHumoPref.position, Quaternion.identity);
        GetComponent<IACannionBossNivel2>().enabled = false;
    }

    void generarArma()
    {
        // Each case spawns at the waypoint with the same index as spr; a value outside 0 to 10
        // spawns nothing.
        switch (spr)
        {
            case 10:
                Instantiate(enemyBulletPref, waypoints[10].position, Quaternion.identity); break;
            case 9:
                Instantiate(enemyBulletPref, waypoints[9].position, Quaternion.identity); break;
            case 8:
                Instantiate(enemyBulletPref, waypoints[8].position, Quaternion.identity); break;
            case 7:
                Instantiate(enemyBulletPref, waypoints[7].position, Quaternion.identity); break;
            case 6:
                Instantiate(enemyBulletPref, waypoints[6].position, Quaternion.identity); break;
            case 5:
                Instantiate(enemyBulletPref, waypoints[5].position, Quaternion.identity); break;
            case 4:
                Instantiate(enemyBulletPref, waypoints[4].position, Quaternion.identity); break;
            case 3:
                Instantiate(enemyBulletPref, waypoints[3].position, Quaternion.identity); break;
            case 2:
                Instantiate(enemyBulletPref, waypoints[2].position, Quaternion.identity); break;
            case 1:
                Instantiate(enemyBulletPref, waypoints[1].position, Quaternion.identity); break;
            case 0:
                Instantiate(enemyBulletPref, waypoints[0].position, Quaternion.identity); break;
            default:
                break;
        }
    }

    void Huir()
    {
    }

    void DesplazarEnemy()
    {
    }
}
