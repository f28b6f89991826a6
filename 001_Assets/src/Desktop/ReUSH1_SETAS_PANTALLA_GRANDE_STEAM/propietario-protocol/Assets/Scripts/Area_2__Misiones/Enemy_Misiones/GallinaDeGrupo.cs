/*
 * Drives a chicken that rests until a message or a collision with an Enemy-tagged collider sends
 * it to the next waypoint in a looping list. On arrival it switches from the run animation to the
 * comer animation. While moving, it turns its heading into a compass angle and picks one of five
 * animator rotacion values, mirroring the sprite for the right-hand side. Several projectile tags
 * kill it only once. A Bullet hit on a pollo chicken can turn it into a cooked bird that the
 * Player removes by touching it.
 */
using UnityEngine;
using System.Collections;

public class GallinaDeGrupo : MonoBehaviour
{

    // SETTUP WAYPOINTS
    public GameObject[] waypoints;
    // SETTUP SPEED & DISTANCE
    public float speed = 2.5f;
    /// <summary>
    /// This is the delay in seconds after a cooking hit before HumeanteFin sets the fin animation.
    /// </summary>
    public float humeante = 10f;
    public float distance = 0.2f;

    private int counter;
    private Vector3 direction;
    private Vector3 angle;

    private Transform target;
    private SpriteRenderer SPR;
    private Animator gallinaAnimator;
    private float rot_z;
    private float grados;
    private bool _enemyDead;
    private bool _siguienteWaypoint;
    private GameObject player;
    /// <summary>
    /// When this is set, a Bullet kill has a two in three chance to produce the cooked version.
    /// </summary>
    public bool pollo;
    public GameObject coliderMuerte;
    private bool polloAsado;

    void Awake()
    {
        target = waypoints[0].transform;

        player = GameObject.FindWithTag("Player");

        gallinaAnimator = GetComponent<Animator>();
        SPR = GetComponent<SpriteRenderer>();
        _enemyDead = false;

        Invoke("InicioGallina", 0.2f);
    }

    void InicioGallina()
    {
        // The integer form of Random.Range excludes the upper bound, so the starting facing is one
        // of 0 to 4.
        int i = Random.Range(0, 5);
        gallinaAnimator.SetFloat("rotacion", i);
    }

    void FixedUpdate()
    {
        if (!_enemyDead && _siguienteWaypoint)
        {
            direction = Vector3.zero;

            direction = waypoints[counter].transform.position - transform.position;

            // When the chicken is within distance it stops and waits until SiguienteWaypoint runs
            // again.
            if (Vector2.Distance(transform.position, waypoints[counter].transform.position) > distance)
            {
                target = waypoints[counter].transform;

                direction = direction.normalized;                

                transform.position = Vector2.MoveTowards(transform.position, waypoints[counter].transform.position, Time.deltaTime * speed);
            }
            else
            {
                _siguienteWaypoint = false;
                gallinaAnimator.SetBool("run", false);
                gallinaAnimator.SetBool("comer", true);
            }            
                        
                angle = transform.position - target.position;
                angle.Normalize();

                // angle points from the target back to the chicken. Atan2 gives a value in (-180,
                // 180], so 270 minus it falls in [90, 450). The wrap below brings that into [0,
                // 360).
                rot_z = Mathf.Atan2(angle.y, angle.x) * Mathf.Rad2Deg;

                // Traced values: a target above gives rot_z -90 and 0 degrees, a target to the
                // right gives 180 and 90, and a target below gives 90 and 180. So grados runs
                // clockwise from up.
                grados = (rot_z - 270) * -1;

                if (grados >= 360)
                {
                    grados -= 360;
                }
                Rotacion();
            
        }
    }

    void SiguienteWaypoint ()
    {
        // The list wraps back to index 0. Because counter starts at 0 and is incremented first,
        // the first trip goes to waypoints[1].
        if (counter < waypoints.Length - 1)
        {
            counter += 1;
        }
        else
        {
            counter = 0;
        }
        gallinaAnimator.SetBool("comer", false);
        gallinaAnimator.SetBool("run", true);
        _siguienteWaypoint = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Each branch checks _enemyDead, and enemyDead sets it, so only the first matching branch
        // in a call acts.
        if (other.gameObject.tag == "GranadaNew" && !_enemyDead)
        {
            gallinaAnimator.SetBool("muerte", true);
            enemyDead();
        }

        if (other.gameObject.tag == "Bullet Tanque" && !_enemyDead)
        {
            Destroy(other.gameObject);
            gallinaAnimator.SetBool("muerte", true);
            enemyDead();
        }

        if (other.tag == "Bullet" && !_enemyDead)
        {
            Destroy(other.gameObject);
            gallinaAnimator.SetBool("muerte", true);
            if (pollo)
            {
                // rnd is 0, 1 or 2, so the cooked outcome happens for 1 and 2.
                int rnd = UnityEngine.Random.Range(0, 3);

                if (rnd != 0)
                {
                    gallinaAnimator.SetBool("pollo", true);
                    Invoke("BocadilloPlayer", 2f);
                    Invoke("HumeanteFin", humeante);
                    StartCoroutine(PolloAlHorno());
                }
            }
            enemyDead();
        }

        if (!_enemyDead)
        {
            if (other.tag == "Tnt" || other.tag == "Bazoka")
            {
                Destroy(other.gameObject);
                gallinaAnimator.SetBool("muerte", true);
                enemyDead();
            }
        }

        // polloAsado only turns true 0.4 seconds after the cooking hit, so a Player already
        // overlapping at that moment does not collect it.
        if (other.tag == "Player" && polloAsado)
        {
            gameObject.SetActive(false);
            // This drops any pending BocadilloPlayer, HumeanteFin or ApagarCollider call on the
            // now hidden chicken.
            if (IsInvoking())
            {
                CancelInvoke();
            }
        }

        // A live chicken bumped by an Enemy-tagged collider advances to its next waypoint.
        if (other.tag == "Enemy" && !_enemyDead)
        {
            SiguienteWaypoint();
        }
    }

    IEnumerator PolloAlHorno ()
    {
        yield return new WaitForSeconds (.4f);

        polloAsado = true;
    }

    void BocadilloPlayer ()
    {
        player.SendMessage("GallinaPollo");
    }

    void HumeanteFin ()
    {
        gallinaAnimator.SetBool("fin", true);
    }

    void enemyDead()
    {
        if (!_enemyDead)
        {
            // This hides the first child and enables coliderMuerte for 0.1 seconds. The tag
            // becomes Finish. The message goes to the grandparent, so a chicken needs two parent
            // levels.
            transform.GetChild (0).gameObject.SetActive(false);
            coliderMuerte.SetActive(true);
            Invoke("ApagarCollider", 0.1f);
            gameObject.tag = "Finish";

            _enemyDead = true;

            transform.parent.parent.SendMessage("GallinasVidas");
        }
    }

    void HuirGallina()
    {
        SiguienteWaypoint();
    }

    void ApagarCollider ()
    {
        coliderMuerte.SetActive(false);
    }

    void Rotacion()
    {
        // Sectors are 45 degrees wide and centred on multiples of 45. Values 0 to 4 cover up
        // through down. The left half reuses 3, 2 and 1 unmirrored, while the right half sets
        // flipX.
        if (grados >= 0 && grados <= 22.5f)
        {
            if (SPR.flipX)
            {
                SPR.flipX = false;
            }
            gallinaAnimator.SetFloat("rotacion", 0);

        }
        else if (grados > 22.5f && grados <= 67.5f)
        {
            if (!SPR.flipX)
            {
                SPR.flipX = true;
            }
            gallinaAnimator.SetFloat("rotacion", 1f);
        }
        else if (grados > 67.5f && grados <= 112.5f)
        {
            if (!SPR.flipX)
            {
                SPR.flipX = true;
            }
            gallinaAnimator.SetFloat("rotacion", 2);
        }
        else if (grados > 112.5f && grados <= 157.5f)
        {
            if (!SPR.flipX)
            {
                SPR.flipX = true;
            }
            gallinaAnimator.SetFloat("rotacion", 3);
        }
        else if (grados > 157.5f && grados <= 202.5f)
        {
            if (!SPR.flipX)
            {
                SPR.flipX = true;
            }
            gallinaAnimator.SetFloat("rotacion", 4);
        }
        else if (grados > 202.5f && grados <= 247.5f)
        {
            if (SPR.flipX)
            {
                SPR.flipX = false;
            }
            gallinaAnimator.SetFloat("rotacion", 3);
        }
        else if (grados > 247.5f && grados <= 292.5f)
        {
            if (SPR.flipX)
            {
                SPR.flipX = false;
            }
            gallinaAnimator.SetFloat("rotacion", 2);
        }
        else if (grados > 292.5f && grados <= 337.5f)
        {
            if (SPR.flipX)
            {
                SPR.flipX = false;
            }
            gallinaAnimator.SetFloat("rotacion", 1);
        }
        else if (grados > 337.5f && grados <= 360f)
        {
            if (SPR.flipX)
            {
                SPR.flipX = false;
            }
            gallinaAnimator.SetFloat("rotacion", 0);
        }
        
    }


    void Huir ()
    {

    }

    /// <summary>
    /// Triggered by a message, it kills the chicken the same way a hit does, skipping the cooked
    /// chance.
    /// </summary>
    void DesplazarEnemy ()
    {
        gallinaAnimator.SetBool ("muerte", true);
        enemyDead();
    }

    void PermisoGranada ()
    {

    }
}
