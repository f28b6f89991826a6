/*
 * While enabled, activates a random bubble every 10 seconds after a 4-second delay, using indices
 * 0–6 for language 0 and 7 onward otherwise.
 */
using UnityEngine;

public class ActorTe : MonoBehaviour
{

    public GameObject[] bocadillo;
    int opcion;
    void OnEnable()
    {
        
        InvokeRepeating("SacarBocadillo", 4f, 10f);
    }
    void SacarBocadillo()
    {
        if(VariablesGlobales.idioma == 0)
        {        
            opcion = Random.Range(0, 7);
            bocadillo[opcion].SetActive(true);
        }
        else
        {
            opcion = Random.Range(7, bocadillo.Length);
            bocadillo[opcion].SetActive(true);
        }        
    }
    private void OnDisable()
    {
        // Stops the timer so re-enabling does not stack a second repeat.
        CancelInvoke("SacarBocadillo");
    }
}
