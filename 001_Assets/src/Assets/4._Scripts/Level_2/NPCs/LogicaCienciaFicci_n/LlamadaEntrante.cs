/*
 * Sets the "español" animator flag when idioma is 0 and the "ingles" flag for any other value.
 */
using UnityEngine;

public class LlamadaEntrante : MonoBehaviour {

    public Animator animador;

	void Awake () {
        if (VariablesGlobales.idioma == 0)
        {
            animador.SetBool("español", true);
        } else {
            animador.SetBool("ingles", true);
        }
	}
}
