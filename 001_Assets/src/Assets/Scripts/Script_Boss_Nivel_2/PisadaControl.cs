/*
 * Sets the shared VariablesGlobales.pisada flag when the player enters this trigger: true on the
 * object named "Pisada On", false on any other.
 */
using UnityEngine;
using System.Collections;

public class PisadaControl : MonoBehaviour
{

    private bool hecho;

    void Awake()
    {
        hecho = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {

            if (gameObject.name == "Pisada On")
            {
                VariablesGlobales.pisada = true;
            }
            else
            {
                if (!hecho)
                {
                    // hecho becomes true only 0.1 s after the coroutine starts.
                    StartCoroutine("EnemyGordito");
                }


                VariablesGlobales.pisada = false;
            }

        }
    }

   IEnumerator EnemyGordito()
    {
        yield return new WaitForSeconds(0.1f);

        hecho = true;
    }
}
