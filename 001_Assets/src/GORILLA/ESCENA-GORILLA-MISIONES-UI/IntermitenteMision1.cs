/*
 * Makes a UI Image blink by swapping between two sprites; the repeat starts 0.2 seconds after
 * Awake and then runs every frecuencia seconds, a value read only once, in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IntermitenteMision1 : MonoBehaviour {

	private Image imagenBocadillo;
	public Sprite[] spriteBocadillo;
	private bool hecho;
	public float frecuencia = 0.2F;


	void Awake(){
		imagenBocadillo = GetComponent<Image> ();
		InvokeRepeating ("Intermitencia", 0.2F, frecuencia);
	}//void-[CERRADA]


	void Intermitencia(){

		// Flipping before the test makes the first tick show sprite 0, then sprite 1, and so on.
		hecho = !hecho;

		if (hecho) {
			imagenBocadillo.sprite = spriteBocadillo [0];
		} else {
			imagenBocadillo.sprite = spriteBocadillo [1];
		}

	}//void-[CERRADA]

}//class-[CERRADA]
