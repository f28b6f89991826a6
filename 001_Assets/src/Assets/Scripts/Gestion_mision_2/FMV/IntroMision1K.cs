/*
 * Chooses the Spanish set when the global language value is 0 and the English set otherwise. It
 * shows that set's first object during Awake and activates the next canvas 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class IntroMision1K : MonoBehaviour {
	public GameObject siguienteCanvas;
	public GameObject[] versionEspañol;
	public GameObject[] versionIngles;
	public GameObject[] versionIdioma;

	void Awake(){
		if (VariablesGlobales.idioma == 0){
			versionIdioma = versionEspañol;
		} else {
			versionIdioma = versionIngles;
		}
		versionIdioma[0].SetActive(true);
		StartCoroutine(SecuenciaMision());
	}

	IEnumerator SecuenciaMision () {
		yield return new WaitForSeconds(1.5f);
		siguienteCanvas.SetActive(true);
	}
}
