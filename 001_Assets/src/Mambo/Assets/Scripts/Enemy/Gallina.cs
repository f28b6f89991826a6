/*
 * Drives a chicken enemy that idles until it is told to run, then walks to the next entry of a
 * looping waypoint list, and then eats and clucks until it is told to move again. Movement starts
 * only through SiguienteWaypoint, which other scripts call by SendMessage, or when another live
 * Enemy touches it. FixedUpdate does the walking and picks one of five animator facings plus a
 * sprite flip from the heading. A hit by a grenade, bullet, explosive or tank shot kills it once,
 * changes its tag to Finish and briefly shows a death collider. A plain bullet on a pollo chicken
 * can also leave a roasted chicken that the player can pick up.
 */
using UnityEngine;
using System.Collections;

public class Gallina : MonoBehaviour {

    /// <summary>
    /// Must hold at least one entry, because Awake reads waypoints[0]. Entries are visited in index
    /// order and wrap back to 0.
    /// </summary>
    public GameObject[] waypoints;
    public float speed = 2.5f;
    /// <summary>
    /// Seconds after a roasting hit before HumeanteFin ends the smoking animation and stops the
    /// audio loop.
    /// </summary>
    public float humeante = 10f;
    /// <summary>
    /// Arrival radius: within this many units of the waypoint, the chicken stops and starts eating.
    /// </summary>
    public float distance = 0.2f;
    /// <summary>
    /// Index of the waypoint being walked to. It starts at 0, but the first SiguienteWaypoint call
    /// advances it, so the first walk goes to index 1 (with a single waypoint it wraps back to 0).
    /// </summary>
    private int counter;
    private Vector3 direction;
    private Vector3 angle;
    private Transform target;
    private SpriteRenderer SPR;
    private Animator gallinaAnimator;
    private float rot_z;
    private float grados;

    /// <summary>
    /// _enemyDead blocks movement and every later hit. _siguienteWaypoint is true only while the
    /// chicken is walking.
    /// </summary>
    private bool _enemyDead, _siguienteWaypoint;

    public AudioSource campanaHorno, gallinaAudio, explosion;
    /// <summary>
    /// Indices used: 0 loops while idle, 1 plays on starting to run, 2 plays on any killing hit, 3
    /// loops while roasting, and 4 plays when the player picks the chicken up.
    /// </summary>
    public AudioClip[] gallinaClip;


    private GameObject player;
    public bool pollo;
    public GameObject coliderMuerte;
    /// <summary>
    /// polloAsado becomes true 0.4 s into PolloAlHorno and is what lets the player pick the chicken
    /// up; comido makes the pickup happen only once.
    /// </summary>
    private bool polloAsado, comido;

    void Awake()
    {
        target = waypoints[0].transform;
        player = GameObject.FindWithTag("Player");
        gallinaAnimator = GetComponent<Animator>();
        SPR = GetComponent<SpriteRenderer>();
        _enemyDead = false;
        // Sets a random facing after 0.2 s. Integer Random.Range excludes its upper bound, so the
        // value is 0 to 4, matching the five facings used by Rotacion.
        Invoke("InicioGallina", 0.2f);

        // Staggers the start of each chicken's cluck loop by a random 0 to 4 seconds.
        float t = Random.Range(0f, 4);
        Invoke("GallinaAudioPlay", t);
    }

    void GallinaAudioPlay()
    {
        gallinaAudio.clip = gallinaClip[0];
        gallinaAudio.loop = true;
        GallinaAudio();
    }

    void InicioGallina()
    {
        int n = Random.Range(0, 5);
        gallinaAnimator.SetFloat("rotacion", n);
    }

    void FixedUpdate()
    {
        if (!_enemyDead)
        {

            // Walks only after SiguienteWaypoint has set the flag; otherwise the chicken stays put
            // and keeps its last facing.
            if (_siguienteWaypoint)
            {
                direction = Vector3.zero;
                direction = waypoints[counter].transform.position - transform.position;

                if (Vector2.Distance(transform.position, waypoints[counter].transform.position) > distance)
                {

                    target = waypoints[counter].transform;
                    direction = direction.normalized;
                    // Moves at most speed * deltaTime per physics step, so it never overshoots the
                    // waypoint. For example, speed 2.5 with a 0.02 s step moves 0.05 units.
                    transform.position = Vector2.MoveTowards(transform.position, waypoints[counter].transform.position, Time.deltaTime * speed);


                }
                else
                {
                    // Arrived: stop walking, switch to the eating animation and restart the
                    // looping idle cluck.
                    _siguienteWaypoint = false;
                    gallinaAnimator.SetBool("run", false);
                    gallinaAnimator.SetBool("comer", true);

                    gallinaAudio.Stop();
                    gallinaAudio.clip = gallinaClip[0];
                    gallinaAudio.loop = true;
                    GallinaAudioPlay();
                }

                //Rotacion
                angle = transform.position - target.position;
                // angle points from the target to the chicken. grados = 270 - rot_z maps atan2's
                // (-180, 180] into [90, 450), and the wrap below brings it into [0, 360). With the
                // target straight above, rot_z is -90 and grados is 360, wrapped to 0 (facing 0).
                // With the target to the right, rot_z is 180 and grados is 90 (facing 2, flipped).
                // With the target below, rot_z is 90 and grados is 180 (facing 4).
                angle.Normalize();
                rot_z = Mathf.Atan2(angle.y, angle.x) * Mathf.Rad2Deg;
                grados = (rot_z - 270) * -1;
                if (grados >= 360)
                {
                    grados = grados - 360;
                }

                Rotacion();

            }
        }
    }

    void SiguienteWaypoint()
    {

        // Advances cyclically: with three waypoints, successive calls give 1, 2, 0, 1 and so on.
        if (counter < waypoints.Length - 1)
        {
            counter += 1;
        }
        else {
                counter = 0;
        }

        //Gallina En movimiento
        gallinaAnimator.SetBool("comer", false);
        gallinaAnimator.SetBool("run", true);

        //Audio
        gallinaAudio.loop = false;
        gallinaAudio.Stop();
        gallinaAudio.clip = gallinaClip[1];
        GallinaAudio();

        // Set last, so the next FixedUpdate starts walking toward waypoints[counter].
        _siguienteWaypoint = true;

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // A grenade hit plays the explosion sound and leaves the grenade object in place. The
        // other killing branches destroy the projectile instead.
        if (other.gameObject.tag == "Granada" && !_enemyDead)
        {
            explosion.Play();
            gallinaAnimator.SetBool("muerte", true);

            gallinaAudio.loop = false;
            gallinaAudio.Stop();
            gallinaAudio.clip = gallinaClip[2];
            GallinaAudio();
            enemyDead();
        }

        if (other.gameObject.tag == "Bullet Tanque" && !_enemyDead)
        {
            Destroy(other.gameObject);
            gallinaAnimator.SetBool("muerte", true);

            gallinaAudio.loop = false;
            gallinaAudio.Stop();
            gallinaAudio.clip = gallinaClip[2];
            GallinaAudio();
            enemyDead();
        }

        // A plain bullet always kills. On a pollo chicken, Random.Range(0, 3) gives 0, 1 or 2, so
        // two times in three it also roasts: the player is messaged after 2 s, the smoke ends
        // after humeante seconds, and the roasting coroutine starts.
        if (other.tag == "Bullet" && !_enemyDead)
        {
            Destroy(other.gameObject);
            gallinaAnimator.SetBool("muerte", true);
            if (pollo)
            {
                int n = Random.Range(0, 3);
                if (n != 0)
                {
                    gallinaAnimator.SetBool("pollo", true);
                    Invoke("BocadilloPlayer", 2);
                    Invoke("HumeanteFin", humeante);
                    StartCoroutine(PolloAlHorno());
                }
            }
            gallinaAudio.loop = false;
            gallinaAudio.Stop();
            gallinaAudio.clip = gallinaClip[2];
            GallinaAudio();

            enemyDead();
        }

        if (!_enemyDead)
        {
            if (other.tag == "Tnt" || other.tag == "Bazoka")
            {
                Destroy(other.gameObject);
                gallinaAnimator.SetBool("muerte", true);
                enemyDead();

                gallinaAudio.loop = false;
                gallinaAudio.Stop();
                gallinaAudio.clip = gallinaClip[2];
                GallinaAudio();
            }
        }

        // Pickup of a roasted chicken: hide the sprite, play the eaten clip, and deactivate the
        // object after 2 s. CancelInvoke with no name drops every pending Invoke on this
        // component, including a GallinaPollo message not yet sent and HumeanteFin.
        if (other.tag == "Player" && polloAsado && !comido)
        {
            SPR.enabled = false;

            gallinaAudio.loop = false;
            gallinaAudio.Stop();
            gallinaAudio.clip = gallinaClip[4];
            GallinaAudio();
            StartCoroutine(Desactivar());
            if (IsInvoking())
            {
                CancelInvoke();
            }
            comido = true;
        }

        // A live chicken touched by another Enemy-tagged collider starts running. Because
        // enemyDead retags dead chickens as Finish, they no longer set off this branch in other
        // chickens.
        if (other.tag == "Enemy" && !_enemyDead)
        {
            SiguienteWaypoint();
        }

    }

    
    void GallinaAudio()
    {
        gallinaAudio.Play();
    }

    IEnumerator Desactivar()
    {
        
        yield return new WaitForSeconds(2);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs in the same frame up to the yield, so the hit clip starts at once. 0.4 s later the
    /// chicken becomes collectible, and the roasting loop and the oven bell start.
    /// </summary>
    IEnumerator PolloAlHorno()
    {
        gallinaAudio.loop = false;
        gallinaAudio.Stop();
        gallinaAudio.clip = gallinaClip[2];
        GallinaAudio();
        yield return new WaitForSeconds(0.4f);
        polloAsado = true;
        gallinaAudio.loop = false;
        gallinaAudio.Stop();
        gallinaAudio.clip = gallinaClip[3];
        gallinaAudio.loop = true;
        GallinaAudio();
        campanaHorno.Play();
    }

    void BocadilloPlayer()
    {
        // Relies on the Player found in Awake having a GallinaPollo receiver; by default,
        // SendMessage logs an error if no receiver exists.
        player.SendMessage("GallinaPollo");
    }

    void HumeanteFin()
    {
        gallinaAnimator.SetBool("fin", true);
        gallinaAudio.loop = false;
        gallinaAudio.Stop();

    }
    void enemyDead()
    {

        // Guarded so it runs once. It needs a first child, which it hides. coliderMuerte is shown
        // for 0.1 s until ApagarCollider turns it off, and the tag becomes Finish so the Enemy tag
        // checks elsewhere skip this chicken.
        if (!_enemyDead)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            coliderMuerte.SetActive(true);
            Invoke("ApagarCollider", 0.1f);
            gameObject.tag = "Finish";
            _enemyDead = true;

        }
    }

    /// <summary>
    /// Message entry point sent by GallinaMuerteHuir; it behaves the same as SiguienteWaypoint.
    /// </summary>
    void HuirGallina()
    {
        SiguienteWaypoint();
    }

    void ApagarCollider()
    {
        coliderMuerte.SetActive(false);
    }

    /// <summary>
    /// Maps grados in [0, 360) to one of five animator facings plus flipX. The range (22.5, 202.5]
    /// uses facings 1 to 4 with flipX on; the rest reuse 3, 2, 1 and 0 unflipped, so 45° and 315°
    /// both use facing 1. A value exactly on a boundary goes to the lower bin, so 22.5 gives facing
    /// 0.
    /// </summary>
    void Rotacion()
    {
        /*
        R = 0

        0-22,5 = 0 // 0 izq
        22,5-67,5 = 1 // 45 izq
        67,5-112,5 = 2 / 90 izq
        112,5-157,5 = 3 // 135 izq
        157,5-202,5 = 4 // 180 izq
        202,5-247,5 = 3 // 225 dch
        247,5-292,5 = 2 // 270 dch
        292,5-337,5 = 1 // 315 dch
        337,5-360 = 0 // 0 dch
        */

        if (grados >= 0 && grados <= 22.5f)
        { // 0 izq

            if (SPR.flipX) { SPR.flipX = false; }
            gallinaAnimator.SetFloat("rotacion", 0);

        }
        else if (grados > 22.5f && grados <= 67.5f)
        { // 45 izq

            if (!SPR.flipX) { SPR.flipX = true; }
            gallinaAnimator.SetFloat("rotacion", 1);

        }
        else if (grados > 67.5f && grados <= 112.5f)
        { // 90 izq

            if (!SPR.flipX) { SPR.flipX = true; }
            gallinaAnimator.SetFloat("rotacion", 2);

        }
        else if (grados > 112.5f && grados <= 157.5f)
        { // 135 izq

            if (!SPR.flipX) { SPR.flipX = true; }
            gallinaAnimator.SetFloat("rotacion", 3);

        }
        else if (grados > 157.5f && grados <= 202.5f)
        { // 180 izq

            if (!SPR.flipX) { SPR.flipX = true; }
            gallinaAnimator.SetFloat("rotacion", 4);

        }
        else if (grados > 202.5f && grados <= 247.5f)
        { // 225 dch

            if (SPR.flipX) { SPR.flipX = false; }
            gallinaAnimator.SetFloat("rotacion", 3);

        }
        else if (grados > 247.5f && grados <= 292.5f)
        { // 270 dch

            if (SPR.flipX) { SPR.flipX = false; }
            gallinaAnimator.SetFloat("rotacion", 2);

        }
        else if (grados > 292.5f && grados <= 337.5f)
        { // 315 dch

            if (SPR.flipX) { SPR.flipX = false; }
            gallinaAnimator.SetFloat("rotacion", 1);

        }
        else if (grados > 337.5f && grados <= 360)
        { // 0 dch

            if (SPR.flipX) { SPR.flipX = false; }
            gallinaAnimator.SetFloat("rotacion", 0);

        }
    }

    void Huir()
    {

    }

    /// <summary>
    /// Kills without a sound or a projectile: the death animation plus the usual once-only
    /// enemyDead steps.
    /// </summary>
    void DesplazarEnemy()
    {
        gallinaAnimator.SetBool("muerte", true);
        enemyDead();
    }

    void PermisoGranada()
    {

    }
};
