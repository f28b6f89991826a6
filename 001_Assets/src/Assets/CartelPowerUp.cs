/*
 * Shows a power-up name in a UI Text that pulses between two colours, and hides its parent 5 s
 * after each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class CartelPowerUp : MonoBehaviour {
	
	private Text texto;
	public float smooth = 1;
	public Color colorInicio;
	public Color colorFin;

	
	void OnEnable () {		
		texto = GetComponent<Text>();
		Invoke ("Apagar", 5.0f);
	}
	
	void Apagar(){
		transform.parent.gameObject.SetActive(false);
	}
	
	void Update(){
		// PingPong runs 0→1→0, so with smooth at 1 the colour takes 1 s to reach colorFin and 1 s
		// to return.
		texto.color = Color.Lerp(colorInicio, colorFin, Mathf.PingPong(Time.time * smooth, 1));
	}

	void NombrePowerUp(string nombre){
		
		switch(nombre){
			
		case "invulnerable":
			// idioma 0 selects the Spanish text and any other value the English one. An unknown
			// name leaves the text unchanged.
			if(VariablesGlobales.idioma == 0){
				texto.text = "INVULNERABLE";
			}else{
				texto.text = "INVULNERABLE";
			}
			break;
			
		case "ratio":
			if(VariablesGlobales.idioma == 0){
				texto.text = "POTENCIA TU ARMA";
			}else{
				texto.text = "MASSIVE BULLETS";
			}
			break;
			
		case "speed":
			if(VariablesGlobales.idioma == 0){
				texto.text = "AUMENTA TU VELOCIDAD";
			}else{
				texto.text = "INCREASE SPEED";
			}
			break;
			
		default:
			break;
			
		}
	}
}
