/*
 * Sets the attached Text to a Spanish prompt when idioma is 0, and to English for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdiomaTexto : MonoBehaviour {

	Text texto;
	// Use this for initialization
	void Awake () {
		
		texto = GetComponent <Text>();
	
		if(VariablesGlobales.idioma==0){

			texto.text = "PULSA DISPARO PARA INTENTAR LIBERARTE";
		} else {

			texto.text = "PRESS SHOOT BUTTON TO TRY ESCAPE";
		}


	}//fin

	void Update () {

	}
	
}
