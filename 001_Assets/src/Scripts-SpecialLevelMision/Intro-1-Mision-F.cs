/*
 * Shows text entry 0 right in Awake, hides it after one second and activates siguienteCanvas a
 * second later; the array comes from versionEspañol when idioma is 0 and from versionIngles
 * otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroMision1F : MonoBehaviour {

	public GameObject siguienteCanvas;
	public GameObject[] versionEspañol, versionIngles, versionIdioma;

	void Awake(){
		if (VariablesGlobales.idioma == 0) {
			versionIdioma = versionEspañol;
		} else
			versionIdioma = versionIngles;

		versionIdioma [0].SetActive (true);
		StartCoroutine (SecuenciaMision ());
	}//void-[CERRADA]

	IEnumerator SecuenciaMision(){
		yield return new WaitForSeconds (1F);
		versionIdioma [0].SetActive (false);
		yield return new WaitForSeconds (1F);
		siguienteCanvas.SetActive (true);
	}//void-[CERRADA]
}//class-[CERRADA]
