/*
 * Timed intro step. versionEspañol is used when idioma is 0 and versionIngles otherwise, and it
 * needs at least two entries. Entry 0 appears at 3 s and entry 1 at 5 s; both hide at 8 s as the
 * fade-out starts. At 10 s, SiguienteCanvas activates and this object deactivates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroMision1A : MonoBehaviour {


	public GameObject[] versionEspañol, versionIngles, versionIdioma;

	public GameObject sceneFade;
	public GameObject SiguienteCanvas;

	void Awake(){

		if (VariablesGlobales.idioma == 0) {
			versionIdioma = versionEspañol;
		} else
			versionIdioma = versionIngles;	

		StartCoroutine (SecuenciaMision());

	}//void-[CERRADA]

	IEnumerator SecuenciaMision(){
		yield return new WaitForSeconds (3F);
		versionIdioma [0].SetActive (true);
		yield return new WaitForSeconds (2F);
		versionIdioma [1].SetActive (true);
		yield return new WaitForSeconds (3F);
		versionIdioma [0].SetActive (false);
		versionIdioma [1].SetActive (false);
		sceneFade.SendMessage ("FadeOut", 2);
		yield return new WaitForSeconds (2F);
		SiguienteCanvas.SetActive (true);
		this.gameObject.SetActive(false);

	}//void-[CERRADA]
}//class-[CERRADA]
