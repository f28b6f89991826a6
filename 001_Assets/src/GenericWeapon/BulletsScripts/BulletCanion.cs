/*
 * Cannon shell that heads for wherever the "Player" object was on its first frame. Awake picks the
 * speed, 3 on easy and 4 otherwise, and plays the firing sound unless the player is dead. The
 * first Update applies three unit impulses toward the player. Every later frame moves the
 * transform along that same fixed direction at the chosen speed, on top of the physics motion.
 */
using UnityEngine;

public class BulletCanion : MonoBehaviour
{
    private Transform _player;
    private Vector3 Direccion;
    bool disparo;
    float bulletSpeed;
    AudioSource canionAudio;

    void Awake ()
    {
        if (!_player)
        {
            _player = GameObject.FindWithTag("Player").transform;
        }
        canionAudio = GetComponent<AudioSource>();
        /*************velocidad de la bala***********/
        if (VariablesGlobales.easy)
        {
            bulletSpeed = 3;
        }
        else
        {
            bulletSpeed = 4;
        }
        if (!PlayerPcAnimationManager._muerte)
        {
            canionAudio.Play();
        }

    }
    void renderizar ()
    {
        GetComponent<SpriteRenderer>().enabled = true;
    }
    void targetDetachOn ()
    {
    }
    void Update ()
    {
        if (!disparo)
        {
            // The direction is computed only on this first frame, so the shell does not follow the
            // player afterwards.
            Direccion = _player.position - transform.position;
            Direccion.Normalize();
            GetComponent<Rigidbody2D>().AddForce(Direccion, ForceMode2D.Impulse);
            GetComponent<Rigidbody2D>().AddForce(Direccion, ForceMode2D.Impulse);
            GetComponent<Rigidbody2D>().AddForce(Direccion, ForceMode2D.Impulse);
            disparo = true;
        }
        else
        {
            transform.position += Direccion * Time.deltaTime * bulletSpeed;
        }
    }
}
