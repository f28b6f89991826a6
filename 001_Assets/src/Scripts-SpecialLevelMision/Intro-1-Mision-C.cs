/*
 * Uses the Animator of its first child and fades in. At 3 s it sets play and shows text 0, clears
 * play at 7 s, and at 9 s hides coronelCara and activates siguienteCanvas. This object itself
 * stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroMision1C : MonoBehaviour {

	private Animator coronelAnimator;
	public GameObject sceneFade, siguienteCanvas, coronelCara;
	public GameObject[] versionEspañol, versionIngles, versionIdioma;

	void Awake(){
		
		coronelAnimator = transform.GetChild (0).GetComponent<Animator> ();

		if (VariablesGlobales.idioma == 0) {
			versionIdioma = versionEspañol;
		} else
			versionIdioma = versionIngles;

		sceneFade.SendMessage ("FadeIn", 2F);

		StartCoroutine (SecuenciaMision ());

	}//void-[CERRADA]

	IEnumerator SecuenciaMision(){
		
		yield return new WaitForSeconds (3F);
		coronelAnimator.SetBool ("play", true);
		versionIdioma [0].SetActive (true);
		yield return new WaitForSeconds (4F);
		coronelAnimator.SetBool ("play", false);
		yield return new WaitForSeconds (2F);
		coronelCara.SetActive (false);
		siguienteCanvas.SetActive (true);
	}//void-[CERRADA]

}//class-[CERRADA]
