/*
 * Once ComenzarTrue gives it a destination, this fire object waits 0.2 seconds, moves toward that
 * point at speed, and sets the fuego animation when it comes within 0.1 units.
 */
using UnityEngine;

public class DefragacionFuego : MonoBehaviour
{
    private bool comenzar;
    private Transform elegido;
    private Animator animador;
    public float speed = 1.5f;

    void Awake ()
    {
        animador = GetComponent<Animator>();
        comenzar = false;
    }

    void Update ()
    {
        // After arrival, comenzar is cleared, so the animator bool is set just once and movement
        // stops.
        if (comenzar && Vector2.Distance(transform.position, elegido.position) > 0.1f)
        {
            transform.position = Vector2.MoveTowards(transform.position, elegido.position, Time.deltaTime * speed);
        }
        else
        {
            if (comenzar)
            {
                animador.SetBool("fuego", true);
                comenzar = false;
            }
            
        }
    }

    void ComenzarTrue (Transform destino)
    {
        elegido = destino;
        // The delay means movement starts 0.2 seconds after the message. A second message within
        // that time replaces the destination.
        Invoke("ComenzarTrueOn", 0.2f);
    }

    void ComenzarTrueOn ()
    {
        comenzar = true;
    }
}
