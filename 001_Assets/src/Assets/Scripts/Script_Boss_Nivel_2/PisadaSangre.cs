/*
 * When a collider tagged "Caida" enters, sends "PisadaSangre" to the parent of the object found
 * with that tag at Awake, then ignores further hits for 3 seconds until MasSangre clears hecho.
 */
using UnityEngine;

public class PisadaSangre : MonoBehaviour
{

    public GameObject player;

    private bool hecho;

    void Awake()
    {
        player = GameObject.FindWithTag("Caida");
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Caida")
        {

            if (!hecho)
            {
                if (player != null)
                {
                    player.transform.parent.SendMessage("PisadaSangre");
                }

                Invoke("MasSangre", 3f);

                hecho = true;
            }
        }
    }

    void MasSangre()
    {
        hecho = false;
    }

    void ReboteCollider()
    {
    }
}
