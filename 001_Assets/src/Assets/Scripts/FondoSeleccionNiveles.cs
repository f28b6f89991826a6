/*
 * On enable it sets the Animator integer valor to 1 for Easy or 2 for Hard. Every physics step it
 * then shows fondo[0] or fondo[1] by difficulty, or fondo[idioma] for the language button;
 * paraEasy wins if both flags are set.
 */
using UnityEngine;

public class FondoSeleccionNiveles : MonoBehaviour {
	private UnityEngine.UI.Image imagen;
	public Sprite[] fondo;
	private Animator animador;

	public bool paraEasy;
	public bool paraIdioma;

	void OnEnable () {
		animador = GetComponent <Animator> ();
		imagen = GetComponent<UnityEngine.UI.Image> ();

		if (VariablesGlobales.easy) 
		{
			animador.SetInteger ("valor", 1);
		} 
		else {
			animador.SetInteger ("valor", 2);
		}
	}
	void FixedUpdate () {
		//Para los botones de Easy y Hard
		if (paraEasy) {
			if (VariablesGlobales.easy) {
				imagen.sprite = fondo [0];
			} else {
				imagen.sprite = fondo [1];
			}
		} 
		//Para el de idiomas
		else if (paraIdioma) {
			imagen.sprite = fondo [VariablesGlobales.idioma];
		}
	}
}
