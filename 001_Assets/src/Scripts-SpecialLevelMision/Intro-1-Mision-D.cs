/*
 * Map briefing with two spoken lines; the first child holds the map Animator and Image. Text 0
 * with the face's play animation runs from 0.5 s to 8.5 s. The map closes at 10.5 s and its sprite
 * becomes mapa2 at 11.5 s. Text 1 with play runs from 12.5 s to 17.5 s, and siguienteCanvas
 * activates at 19.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IntroMision1D : MonoBehaviour {

	private Animator mapaAnimator;
	public GameObject caraCoronel;
	public Animator caraCoronelAnimator;
	private Image mapaImagen;
	public Sprite mapa2;
	public GameObject sceneFade, siguienteCanvas;
	public GameObject[] versionEspañol, versionIngles, versionIdioma;

	void Awake(){

		mapaAnimator = transform.GetChild (0).GetComponent<Animator> ();
		// The Image must sit on the same child as the Animator.
		mapaImagen = mapaAnimator.gameObject.GetComponent<Image> ();

		if (VariablesGlobales.idioma == 0) {
			versionIdioma = versionEspañol;
		} else
			versionIdioma = versionIngles;

		StartCoroutine (SecuenciaMision ());

	}//void-[CERRADA]

	IEnumerator SecuenciaMision(){
			

		versionIdioma [0].SetActive (true);
		yield return new WaitForSeconds (0.5F);
		caraCoronelAnimator.gameObject.SetActive (true);
		caraCoronelAnimator.SetBool("play", true);


	
		yield return new WaitForSeconds (8F);
		versionIdioma [0].SetActive (false);
		caraCoronelAnimator.SetBool("play", false);

		yield return new WaitForSeconds (2F);
		mapaAnimator.SetBool ("cerrar", true);
	
		yield return new WaitForSeconds (1F);

		mapaImagen.sprite = mapa2;

		yield return new WaitForSeconds (1F);
		caraCoronelAnimator.SetBool ("play", true);
		versionIdioma [1].SetActive (true);

		yield return new WaitForSeconds (5F);
		caraCoronelAnimator.SetBool ("play", false);
		versionIdioma [1].SetActive (false);

		yield return new WaitForSeconds (2F);
		siguienteCanvas.SetActive (true);

	}//void-[CERRADA]
}//class-[CERRADA]
