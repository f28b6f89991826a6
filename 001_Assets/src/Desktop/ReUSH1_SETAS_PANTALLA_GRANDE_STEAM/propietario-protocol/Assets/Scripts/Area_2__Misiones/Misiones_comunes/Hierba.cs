/*
 * Player contact plays the move animation for 0.2 seconds. A Tnt, Granada or Bazoka hit switches
 * the object for good to its explosion animation.
 */
using UnityEngine;

public class Hierba : MonoBehaviour
{
    private Animator animador;

    private bool _enemydead;

    void Awake()
    {
        animador = GetComponent<Animator>();
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        // Once exploded, Player contact falls through to the else branch and matches none of the
        // explosive tags, so nothing happens.
        if (other.tag == "Player" && !_enemydead)
        {
            animador.SetBool("move", true);
            Invoke ("MoveFalse", 0.2f);
        }
        else if (other.tag == "Tnt" || other.tag == "Granada" || other.tag == "Bazoka")
        {
            enemyDead();
        }
    }

    void MoveFalse ()
    {
        animador.SetBool("move", false);
    }

    void enemyDead()
    {
        if (!_enemydead)
        {
            animador.SetBool("move", false);
            animador.SetBool("explosion", true);



            _enemydead = true;
        }
    }
}
