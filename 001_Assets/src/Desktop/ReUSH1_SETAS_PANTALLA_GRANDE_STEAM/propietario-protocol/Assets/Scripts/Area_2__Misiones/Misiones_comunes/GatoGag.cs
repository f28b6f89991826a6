/*
 * The first time the Player enters this trigger, it hides the Player's sprite, activates this
 * object's first child and sends ActivarColider to gato. hecho makes sure this happens only once.
 */
using UnityEngine;

public class GatoGag : MonoBehaviour
{
    private GameObject player;
    private GameObject actor;

    private bool hecho;

    public GameObject gato;

    void Awake()
    {
        player = GameObject.FindWithTag("Player");
        // The child is cached in Awake, so it must be the first child at that moment.
        actor = transform.GetChild(0).gameObject;

        hecho = false;
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Player" && !hecho)
        {
            player.GetComponent<SpriteRenderer>().enabled = false;
            actor.SetActive(true);
            gato.SendMessage("ActivarColider");
            hecho = true;
        }
    }
}
