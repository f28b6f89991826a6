/*
 * Reveals text entries 0, 1 and 2 at 1, 3 and 5 seconds and leaves them visible, then activates
 * siguienteCanvas at 8 s; versionEspañol is used for idioma 0 and versionIngles otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroMision1H : MonoBehaviour {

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
		yield return new WaitForSeconds (1F);
		versionIdioma [0].SetActive (true);
		yield return new WaitForSeconds (2F);
		versionIdioma [1].SetActive (true);
		yield return new WaitForSeconds (2F);
		versionIdioma [2].SetActive (true);
		yield return new WaitForSeconds (3F);
		siguienteCanvas.SetActive (true);
	}//void-[CERRADA]
}//class-[CERRADA]
