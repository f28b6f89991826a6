/*
 * Shows text entries 0, 1 and 2 at 0, 2 and 3 seconds, replaces them with entry 3 at 5 s and
 * activates siguienteCanvas at 6 s. versionEspañol is used for idioma 0 and versionIngles
 * otherwise; each needs four entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroMision1E : MonoBehaviour {

	public GameObject siguienteCanvas;
	public GameObject[] versionEspañol, versionIngles, versionIdioma;

	void Awake(){
		if (VariablesGlobales.idioma == 0) {
			versionIdioma = versionEspañol;
		} else
			versionIdioma = versionIngles;

		StartCoroutine (SecuenciaMision ());
	}//void-[CERRADA]

	IEnumerator SecuenciaMision(){
		versionIdioma [0].SetActive (true);
		yield return new WaitForSeconds (2F);
		versionIdioma [1].SetActive (true);
		yield return new WaitForSeconds (1F);
		versionIdioma [2].SetActive (true);
		yield return new WaitForSeconds (2F);
		versionIdioma [0].SetActive (false);
		versionIdioma [1].SetActive (false);
		versionIdioma [2].SetActive (false);
		versionIdioma [3].SetActive (true);
		yield return new WaitForSeconds (1F);
		siguienteCanvas.SetActive (true);
	}//void-[CERRADA]
}//class-[CERRADA]
