/*
 * Fades in and shows the rotulo entry indexed directly by idioma, so rotulo needs one entry per
 * idioma value. At 1.5 s it shows text 0 and the coronel with hablar on, turns hablar off at 5 s,
 * then at 6 s activates siguienteCanvas and deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroMision1B : MonoBehaviour {

	public GameObject sceneFade, siguienteCanvas;
	public GameObject[] versionEspañol, versionIngles, versionIdioma, rotulo;
	public GameObject coronel;
	public Animator coronelAnimator;

	void Awake(){
		if (VariablesGlobales.idioma == 0) {
			versionIdioma = versionEspañol;
		} else
			versionIdioma = versionIngles;

		rotulo[VariablesGlobales.idioma].SetActive(true);
		StartCoroutine (SecuenciaMision ());
	}//void-[CERRADA]

	IEnumerator SecuenciaMision(){
		sceneFade.SendMessage ("FadeIn", 2F);
		yield return new WaitForSeconds (1.5F);
		versionIdioma [0].SetActive (true);
		coronel.SetActive (true);
		coronelAnimator.SetBool ("hablar", true);
		yield return new WaitForSeconds (3.5F);
		coronelAnimator.SetBool ("hablar", false);
		yield return new WaitForSeconds (1F);
		siguienteCanvas.SetActive (true);
		this.gameObject.SetActive(false);
	}//void-[CERRADA]

}//class-[CERRADA]
