/*
 * Fades the scene in at once and gives the speech bubble sprite 0 when the language value is 0, or
 * sprite 1 otherwise. Two seconds later it shows the bubble and keeps the soldier's "habla" flag
 * on for 3 seconds. After 2 more seconds it activates the next canvas and deactivates its own
 * object.
 */
using UnityEngine;
using System.Collections;

public class IntroMision2A : MonoBehaviour {
//IntroMision 2: activa el fundido en asegunda y lanza en t el coroutine con la secuencia
	public GameObject sceneFade;
	public GameObject bocadillo;
	public Sprite[] bocadilloSpriteIdioma;
	public Animator soldadoAnimator;
	public GameObject siguienteCanvas;
	void Awake(){
		Invoke("Comenzar",2);
		sceneFade.SendMessage("FadeIn");
		if (VariablesGlobales.idioma == 0){
			bocadillo.GetComponent<UnityEngine.UI.Image>().sprite = bocadilloSpriteIdioma[0];
		} else {
			bocadillo.GetComponent<UnityEngine.UI.Image>().sprite = bocadilloSpriteIdioma[1];
		}
	}

	void Comenzar () {
		StartCoroutine(Accion());
	}

	IEnumerator Accion () {
		bocadillo.SetActive(true);
		soldadoAnimator.SetBool("habla", true);
		yield return new WaitForSeconds (3f);
		soldadoAnimator.SetBool("habla", false);
		yield return new WaitForSeconds(2f);
		siguienteCanvas.SetActive(true);
		gameObject.gameObject.SetActive(false);
	}
}
