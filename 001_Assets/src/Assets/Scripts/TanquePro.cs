/*
 * An enemy tank that either stands idle or drives a looping waypoint route. It picks one of nine
 * animator headings and a matching polygon collider from its direction of travel, and mirrors
 * itself and its turret for the left half of the circle. Bullets add hits up to a limit, reported
 * through barraDamage with a red flash that Update fades out. Grenades, TNT, bazooka rounds and
 * tank shells kill it at once. enemyDead runs a single time, guarded by _enemyDead: it stops the
 * motor, plays the explosion effects and retags the object Finish.
 */
using UnityEngine;

public class TanquePro : MonoBehaviour {
    /// <summary>
    /// Units per second passed to MoveTowards in FixedUpdate.
    /// </summary>
    public float actualSpeed = 1f;
    /// <summary>
    /// World distance to the current target at which the tank switches to the next waypoint.
    /// </summary>
    public float distance = 0.2f;

    public GameObject[] waypoints;

    public GameObject barraDamage;

    /// <summary>
    /// Counts bullet hits and does not hold remaining health. It rises from 0 to 9, and the tenth
    /// bullet, arriving with vida at 9, kills the tank.
    /// </summary>
    private int vida;

    /// <summary>
    /// Index of the current waypoint in waypoints.
    /// </summary>
    private int counter;
    private Vector3 direction;
    Vector3 angle;
    public Transform torretaPro;
    Transform target;

    Animator tanqueProAnimator;
    /// <summary>
    /// True keeps the tank in place with the idle animation. False drives the route, loops the
    /// motor sound and swaps colliders with the heading.
    /// </summary>
    public bool statico = true;

    float rot_z;
    /// <summary>
    /// Heading toward the target in degrees, measured clockwise from straight up and kept in [0,
    /// 360). Rotacion reads it.
    /// </summary>
    float grados;
    
    void Awake()
    {
        // Read before the statico check, so waypoints needs at least one entry even for a static
        // tank.
        target = waypoints[0].transform;
        tanqueProAnimator = GetComponent<Animator>();
        SPR = GetComponent<SpriteRenderer>();
        player = GameObject.FindWithTag("Player");
        _enemyDead = false;
        dañoRojo = false;
        // t is the green and blue channel of the damage tint; 0.7 matches the value set on each
        // bullet hit.
        t = 0.7f;

        if (statico)
        {
            tanqueProAnimator.SetBool("idle", true);
        }
        else
        {
            tanqueProAnimator.SetBool("run", true);
            // motor must be assigned whenever statico is false.
            motor.loop = true;
            motor.Play();
        }

        // colider needs at least eight entries here. almacen starts as the eighth so that the
        // first ResetearColider disables it and enables colider[0], since valor starts at 0.
        almacen = colider[7];
        if(!statico)
            ResetearColider();

    }

    void Update()
    {
        // Fades the red tint back toward white. t rises by 10 per second, so from 0.7 it passes 1
        // in about 0.03 s. The next frame then sees blue at or above 1 and ends the flash.
        if (dañoRojo && _enemyDead == false)
        {
            if (SPR.color.b < 1)
            {
                t += Time.deltaTime * 10;
                SPR.color = new Color(1f, t, t, 1f);
            }
            else
            {
                dañoRojo = false;
                // Reset to 0; the next hit sets it back to 0.7 before tinting.
                t = 0.0f;
            }

        }
     

    }

    void FixedUpdate()
    {
        if (statico == false && _enemyDead == false)
        {


            direction = Vector3.zero;
            direction = waypoints[counter].transform.position - transform.position;

            // The arrival test is on 2D distance. counter advances and wraps to 0 after the last
            // entry, so with three waypoints it runs 0, 1, 2, 0, and the target follows it.
            if (Vector2.Distance(transform.position, target.position) < distance)
            {
                if (counter < waypoints.Length - 1)
                {
                    counter = counter + 1;
                }
                else
                {
                    counter = 0;
                }

                target = waypoints[counter].transform;
                direction = direction.normalized;

                if (!statico)
                {
                    // The collider swap runs 0.05 s later, so it uses whatever valor Rotacion has
                    // set by then from the new target's heading.
                    Invoke("ResetearColider", 0.05f);
                }
            }


            // This vector points from the target back to the tank, the reverse of the travel
            // direction.
            angle = transform.position - target.position;

            angle.Normalize();

            rot_z = Mathf.Atan2(angle.y, angle.x) * Mathf.Rad2Deg;

            // Turns atan2's angle into a clockwise heading from up. Target below: angle (0,1),
            // rot_z 90, grados 180. Target right: rot_z 180, grados 90. Target left: rot_z 0,
            // grados 270. Target above: rot_z -90, grados 360, which is then wrapped.
            grados = (rot_z - 270f) * -1;

            // 270 minus rot_z stays below 450, so one subtraction always lands in [0, 360).
            if (grados >= 360)
            {
                grados = grados - 360;
            }

            // MoveTowards never passes the target, so the arrival test is reached on a later step.
            transform.position = Vector2.MoveTowards(transform.position, target.position, Time.deltaTime * actualSpeed);

            Rotacion();
        }
    }

    void bunkerAmarilloTrue()
    {
        punteroGranada.SetActive(true);
    }

    void bunkerAmarilloFalse()
    {
        punteroGranada.SetActive(false);
    }

    void CartelTrue()
    {
        cartelPregunta.SetActive(true);
        cartelPregunta.SendMessage("SpriteFadeOn");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only reacts while the tank is alive. ComporobarMuertePlayer checks 0.1 s later whether
        // the player really died.
        if (other.tag == "Caida" && _enemyDead == false)
        {
            player.SendMessage("muertePlayer");
            Invoke("ComporobarMuertePlayer",0.1f);

        }

        // Tank shells kill without sending SumarPuntos and schedule the question sign one second
        // later.
        if (other.gameObject.tag == "Bullet Tanque" && _enemyDead == false)
        {
            Destroy(other.gameObject);
            Invoke("CartelTrue", 1f);
            enemyDead();
        }

        // This block sits outside the alive check, so bullets are still destroyed and sparked
        // after death. Impact particles spawn 0.5–0.7 below the tank and up to 0.2 to either side,
        // at most 25 over the tank's life.
        if (other.tag == "Bullet")
        {
            Destroy(other.gameObject);
            impacto.Play();
            int rand = Random.Range(0, particulasImpactoBala.Length);
            float randX = Random.Range(-0.2f, 0.2f);
            float randY = Random.Range(-0.7f, -0.5f);
            if (contador < 25)
            {
                GameObject impacto2 = Instantiate(particulasImpactoBala[rand]);
                impacto2.transform.position = new Vector2(transform.position.x + randX, transform.position.y + randY);
                contador++;
            }
        }

        // Damage and explosive kills apply only while alive; after death, explosives are left
        // untouched.
        if(_enemyDead==false)
        { 

        if (other.tag == "Bullet")
        {
            if (vida <9 )
            {
                    
                    vida++;
                    barraDamage.SendMessage("BarraDamageBullet", vida);
                    SPR.color = new Color(1, 0.9f, 0.9f, 1);
                    t = 0.7f;
                    dañoRojo = true;
            }
            else
            {
                // SumarPuntos goes to this same GameObject: 2 points for a bullet kill, 1 for each
                // explosive.
                SendMessage("SumarPuntos", 2);
                enemyDead();
            }
        }

         
        if (other.tag == "GranadaNew")
        {
            Destroy(other.gameObject);
            SendMessage("SumarPuntos", 1);
            enemyDead();
        }

        if (other.tag == "Tnt")
        {
            Destroy(other.gameObject);
            SendMessage("SumarPuntos", 1);
            enemyDead();
        }



            if (other.tag == "Bazoka")
            {
                Destroy(other.gameObject);
                SendMessage("SumarPuntos", 1);
                enemyDead();
            }

        }
    }

    /// <summary>
    /// Moves the enabled state from the last collider to colider[valor]. Since valor can reach 8,
    /// colider needs nine entries.
    /// </summary>
    void ResetearColider()
    {
        almacen.enabled = false;
        almacen = colider[valor];
        colider[valor].enabled = true;
    }

    /// <summary>
    /// Raises the tank to sorting order 110 only if the static _muerte flag shows the player died.
    /// </summary>
    void ComporobarMuertePlayer()
    {
        if (PlayerPcAnimationManager._muerte)
        {
            GetComponent<Renderer>().sortingOrder = 110;
        }

    }

    /// <summary>
    /// Splits grados into 22.5° sectors. From 0 to 180 the tank keeps scale x = 1, with valor 0 to
    /// 8 and animator rotacion 1 to 9. Above 180 it mirrors to x = -1 and reuses the same frames
    /// counted back down. Example: grados 200 falls in 191.25–213.75, giving valor 7, rotacion 8
    /// and a mirrored sprite.
    /// </summary>
    void Rotacion()
    {
        if (grados>=0 && grados <= 11.25)
        {
            // Only an exact scale of -1 triggers the flip, so the sprite flips once per crossing
            // and the turret is mirrored with it. A tank scaled to any other x value is never
            // flipped.
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;

            }
            valor = 0; 

            tanqueProAnimator.SetFloat("rotacion", 1f);
        }
        if (grados > 11.25f && grados <= 33.75)
        {
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 1;
            tanqueProAnimator.SetFloat("rotacion", 2f);
        }
        if (grados > 33.75 && grados <= 56.25)
        {
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 2;
            tanqueProAnimator.SetFloat("rotacion", 3f);
        }
        if (grados > 56.25 && grados <= 78.75)
        {
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 3;
            tanqueProAnimator.SetFloat("rotacion", 4f);
        }
        if (grados > 78.75 && grados <= 101.25)
        {
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 4;
            tanqueProAnimator.SetFloat("rotacion", 5f);
        }
        if (grados > 101.25 && grados <= 123.75)
        {
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 5;
            tanqueProAnimator.SetFloat("rotacion", 6f);
        }
        if (grados > 123.75 && grados <= 146.25)
        {
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 6;
            tanqueProAnimator.SetFloat("rotacion", 7f);
        }
        if (grados > 146.25 && grados <= 168.75)
        {
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 7;
            tanqueProAnimator.SetFloat("rotacion", 8f);
        }
        if (grados > 168.75 && grados <= 180)
        {
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 8;
            tanqueProAnimator.SetFloat("rotacion", 9f);
        }

        // Left half: flip to -1 when the scale is exactly 1, then mirror the right-half frame.
        if (grados > 180f && grados <= 191.25f)
        {
            if (transform.localScale.x == 1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 8;
            tanqueProAnimator.SetFloat("rotacion", 9f);
        }

        if (grados > 191.25f && grados <= 213.75f)
        {
            if (transform.localScale.x == 1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 7;
            tanqueProAnimator.SetFloat("rotacion", 8f);
        }

        if (grados > 213.75f && grados <= 236.25f)
        {
            if (transform.localScale.x == 1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 6;
            tanqueProAnimator.SetFloat("rotacion", 7f);
        }

        if (grados > 236.25f && grados <= 258.75f)
        {
            if (transform.localScale.x == 1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 5;
            tanqueProAnimator.SetFloat("rotacion", 6f);
        }

        if (grados > 258.75 && grados <= 281.25)
        {
            if (transform.localScale.x == 1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 4;
            tanqueProAnimator.SetFloat("rotacion", 5f);
        }

        if (grados > 281.25f && grados <= 303.75f)
        {
            if (transform.localScale.x == 1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 3;
            tanqueProAnimator.SetFloat("rotacion", 4f);
        }

        if (grados > 303.75f && grados <= 326.25f)
        {
            if (transform.localScale.x == 1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 2;
            tanqueProAnimator.SetFloat("rotacion", 3f);
        }

        if (grados > 326.25f && grados <= 348.75f)
        {
            if (transform.localScale.x == 1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 1;
            tanqueProAnimator.SetFloat("rotacion", 2f);
        }

        // The last sector wraps back to frame 1 and unmirrors, matching the 0–11.25 sector.
        if (grados > 348.75f && grados <= 360f)
        {
            if (transform.localScale.x == -1)
            {
                Vector3 thisScale = transform.localScale;
                thisScale.x *= -1;
                transform.localScale = thisScale;

                Vector3 torreta = torretaPro.localScale;
                torreta.x *= -1;
                torretaPro.localScale = torreta;
            }
            valor = 0;
            tanqueProAnimator.SetFloat("rotacion", 1f);
        }
    }
    public GameObject ondaExpansiva;
    public GameObject cartelPregunta;
    public GameObject punteroGranada;
    public AudioSource impacto;
    public AudioSource explosion;
    public AudioSource motor;
    GameObject player;
    public GameObject[] particulasImpactoBala;
    public GameObject polvoDisparo;
    public GameObject humoDead;
    /// <summary>
    /// Running total of impact particles spawned, checked against the cap of 25.
    /// </summary>
    int contador;

    /// <summary>
    /// The _enemyDead guard is set last, so repeated hits after the first kill do nothing.
    /// </summary>
    void enemyDead()
    {
        if (_enemyDead == false)
        {

            torretaPro.SendMessage("EnemyDead");
            // Hides the first child.
            transform.GetChild(0).gameObject.SetActive(false);

            ondaExpansiva.SetActive(true);
            Invoke("OndaExpansivaOff", 0.1f);
            motor.loop = false;
            motor.Stop();
            explosion.Play();

            barraDamage.SetActive(false);
            tanqueProAnimator.SetBool("vibrar", false);
            tanqueProAnimator.SetBool("idle", false);
            tanqueProAnimator.SetBool("run", false);
            tanqueProAnimator.SetBool("explosion", true);
            gameObject.tag = "Finish";

            if (punteroGranada.activeInHierarchy)
            {
                punteroGranada.SetActive(false);
            }           

            // Smoke spawns one second later, 0.5 below wherever the tank is at that moment.
            Invoke("HumoFin", 1.0f);

            // Update's flash stops once the tank is dead, so the tint is reset to white here.
            dañoRojo = false;
            SPR.color = new Color(1f, 1f, 1f, 1f);
            _enemyDead = true;
        }
    }

    void HumoFin()
    {
        GameObject humo = Instantiate(humoDead);
        humo.transform.position = new Vector2(transform.position.x, transform.position.y - 0.5f);
    }


    void OndaExpansivaOff()
    {
        ondaExpansiva.SetActive(false);
    }

    /// <summary>
    /// Spawns dust 0.5 below the tank. For a static tank only, it swaps idle for a vibration that
    /// VibracionOff reverts after 0.2 s.
    /// </summary>
    void DisparoRealizado()
    {
        GameObject polvo = Instantiate(polvoDisparo);
        polvo.transform.position = new Vector2(transform.position.x, transform.position.y - 0.5f);
        if (statico)
        {
            tanqueProAnimator.SetBool("idle", false);
            tanqueProAnimator.SetBool("vibrar", true);
            Invoke("VibracionOff", 0.2f);
        }
    }

    void VibracionOff()
    {
        tanqueProAnimator.SetBool("vibrar", false);
        tanqueProAnimator.SetBool("idle", true);
    }

    private bool _enemyDead;
    bool dañoRojo;
    float t;
    SpriteRenderer SPR;
    public PolygonCollider2D[] colider;
    PolygonCollider2D almacen;
    int coliderNumber;
    /// <summary>
    /// Collider index from 0 to 8 chosen by Rotacion and used by ResetearColider.
    /// </summary>
    int valor;
}
