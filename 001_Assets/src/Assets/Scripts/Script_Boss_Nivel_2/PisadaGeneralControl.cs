/*
 * Turns the shared VariablesGlobales.pisada flag on or off when the player enters a trigger named
 * "Trigger Pisada On" or "Trigger Pisada Off"; other names do nothing.
 */
using UnityEngine;

public class PisadaGeneralControl : MonoBehaviour
{



    void Awake()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {

            if (gameObject.name == "Trigger Pisada On")
            {
                VariablesGlobales.pisada = true;
            }
            else if (gameObject.name == "Trigger Pisada Off")
            {
                VariablesGlobales.pisada = false;
            }

        }
    }
}
