/*
 * Chooses the Spanish set when the global language value is 0 and the English set otherwise. It
 * then shows that set's first object at once, its second object 3 seconds later, and the next
 * canvas 2 seconds after that.
 */
using UnityEngine;
using System.Collections;

public class IntroMision1I : MonoBehaviour {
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
		StartCoroutine(SecuenciaMision());
	}

	IEnumerator SecuenciaMision () {
		versionIdioma[0].SetActive(true);
		yield return new WaitForSeconds(3f);
		versionIdioma[1].SetActive(true);
		yield return new WaitForSeconds(2f);
		siguienteCanvas.SetActive(true);
	}
}
