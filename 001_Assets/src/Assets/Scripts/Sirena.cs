/*
 * Sets or clears the animator's sirena bool when it gets ActivarSirena or DesactivarSirena, using
 * the Animator found in Awake.
 */
using UnityEngine;

public class Sirena : MonoBehaviour {

    Animator animador;

	// Use this for initialization
	void Awake () {
        animador = GetComponent<Animator>();
	}


        
    void ActivarSirena()
    {
        animador.SetBool("sirena",true);
    }
    void DesactivarSirena()
    {
        animador.SetBool("sirena", false);
    }
}
