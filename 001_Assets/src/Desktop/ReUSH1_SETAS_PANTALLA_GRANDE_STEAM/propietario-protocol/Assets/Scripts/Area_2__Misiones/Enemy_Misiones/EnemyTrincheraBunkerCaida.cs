/*
 * Moves the object along its waypoints at actualSpeed and plays a random falling clip just after
 * it appears, then switches to the porrazo clip after tiempoPorrazo seconds. When it settles on
 * the last waypoint, EnemyDead raises its sorting order to 8 and stops all further movement.
 */
using UnityEngine;

public class EnemyTrincheraBunkerCaida : MonoBehaviour
{

    // SETTUP WAYPOINTS
    public Transform[] waypoints;

    //SETTUP SPEED & DISTANCE
    public float actualSpeed = 1f;
    public float distance = 0.05f;

    private Vector3 direction;
    private Vector3 angle;

    private Transform target;
    private SpriteRenderer SPR;
    private bool _enemyDead;

    private AudioSource caidaAudio;
    public AudioClip[] caidaClip;
    public AudioClip porrazo;
    /// <summary>
    /// This is the delay in seconds, counted from Awake, before PlayPorrazo swaps in the porrazo
    /// clip.
    /// </summary>
    public float tiempoPorrazo;

    private int counter;

    void Start()
    {
        SPR = GetComponent<SpriteRenderer>();

        caidaAudio = GetComponent<AudioSource>();

        target = waypoints[0].transform;
    }

    void Awake()
    {
        // caidaAudio is only assigned in Start, so both delayed calls depend on Start having run
        // before they fire.
        Invoke("PlayAudio", 0.05f);
        Invoke("PlayPorrazo", tiempoPorrazo);
    }

    void PlayAudio ()
    {
        int i = Random.Range(0, caidaClip.Length);
        caidaAudio.clip = caidaClip[i];
        caidaAudio.Play();
    }

    void PlayPorrazo ()
    {
        caidaAudio.Stop();
        caidaAudio.clip = porrazo;
        // The volume is lowered each time this runs; for example, 1.0 becomes 0.8.
        caidaAudio.volume = caidaAudio.volume / 1.25f;
        caidaAudio.Play();
    }

    void Update()
    {
        if (!_enemyDead)
        {
                direction = Vector3.zero;

                direction = waypoints[counter].transform.position - transform.position;

                // target trails counter by one step. On reaching waypoints[0], target stays on it
                // and counter becomes 1. On the next frame the object is still in range, so target
                // moves to waypoints[1].
                if (Vector2.Distance(transform.position, target.position) < distance)
                {
                    target = waypoints[counter].transform;

                    direction = direction.normalized;

                    // counter is clamped at the last index, so target never moves past the final
                    // waypoint.
                    if (counter < waypoints.Length - 1)
                    {
                        counter += 1;
                    }
                }

                if (Vector2.Distance(target.position, transform.position) >distance && !_enemyDead)
                {
                    transform.position = Vector2.MoveTowards(transform.position, target.position, Time.deltaTime * actualSpeed);
                }
                else if (counter >= waypoints.Length - 1 && !_enemyDead)
                {
                    EnemyDead();
                }

        }
    }

    void EnemyDead ()
    {
        if (!_enemyDead)
        {
            SPR.sortingOrder = 8;
            _enemyDead = true;
        }
    }

}
