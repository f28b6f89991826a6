/*
 * On the first hit by a Bullet, Tnt, Granada or Bazoka object, it sends Interrogante to the Player
 * one second later, but only if interrogante is set.
 */
using UnityEngine;

public class ActivarCartelMambo : MonoBehaviour
{
    private GameObject player;

    public bool interrogante;

    public bool hecho;

    void Awake()
    {
        player = GameObject.FindWithTag("Player");

        hecho = false;
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Bullet" || other.tag == "Tnt" || other.tag == "Granada" || other.tag == "Bazoka")
        {
            if (interrogante && !hecho)
            {
                Invoke ("ActivarCartel", 1f);
            }


            // hecho is set on any qualifying hit, even when interrogante is false, so later hits
            // never send the message.
            hecho = true;
        }
    }

    void ActivarCartel ()
    {
        player.SendMessage ("Interrogante");
    }
}
