/*
 * Hides its own object duracion seconds after each enable.
 */
using UnityEngine;

public class ActorTeBocadillo : MonoBehaviour
{
    public float duracion = 4.3f;
    void OnEnable()
    {
        Invoke("Apagar", duracion);
    }

    void Apagar()
    {
        gameObject.SetActive(false);
    }
}
