/*
 * Hides the Image on Awake. When ComprobarSiCompletado runs, it shows the image only if the
 * PlayerPrefs string for the current intro level and difficulty is exactly "true", and hides it
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompletadoImage : MonoBehaviour {
	Image imagen;

	void Awake () {
		imagen = GetComponent<Image> ();
		imagen.enabled = false;
	}

	void ComprobarSiCompletado(){
		// Only the four listed names are handled, and any other nombreNivel leaves the image as it
		// was. For example, "Nivel 2 Intro" with easy false reads "nivel2HardHecho".
		switch (VariablesGlobales.nombreNivel) {

		// Level 1 is matched as "Nivel 1 Intro2", unlike the "Nivel N Intro" pattern of the
		// others, so the stored name must match exactly.
		case "Nivel 1 Intro2":
		if (VariablesGlobales.easy == true) {
				// The comparison is exact and case-sensitive, so a missing key or any other value
				// hides the image.
				if (PlayerPrefs.GetString ("nivel1EasyHecho") == "true") {			
					imagen.enabled = true;
					print ("Facil enable imagen");
				} else {	
					imagen.enabled = false;
					print ("Facil disable imagen");				
				}
			} else {
				if (PlayerPrefs.GetString ("nivel1HardHecho") == "true") {				
					imagen.enabled = true;
					print ("Hard enable imagen");
				} else {	
					imagen.enabled = false;
					print ("Hard disable imagen");
				}	
			}
			break;

		case "Nivel 2 Intro":
			if (VariablesGlobales.easy == true) {
				if (PlayerPrefs.GetString ("nivel2EasyHecho") == "true") {			
					imagen.enabled = true;
					print ("Facil enable imagen");
				} else {	
					imagen.enabled = false;
					print ("Facil disable imagen");				
				}
			} else {
				if (PlayerPrefs.GetString ("nivel2HardHecho") == "true") {				
					imagen.enabled = true;
					print ("Hard enable imagen");
				} else {	
					imagen.enabled = false;
					print ("Hard disable imagen");
				}	
			}
			break;

		case "Nivel 3 Intro":
			if (VariablesGlobales.easy == true) {
				if (PlayerPrefs.GetString ("nivel3EasyHecho") == "true") {			
					imagen.enabled = true;
				} else {	
					imagen.enabled = false;
				}
			} else {
				if (PlayerPrefs.GetString ("nivel3HardHecho") == "true") {				
					imagen.enabled = true;
				} else {	
					imagen.enabled = false;
				}	
			}
			break;

		case "Nivel 4 Intro":
			if (VariablesGlobales.easy == true) {
				if (PlayerPrefs.GetString ("nivel4EasyHecho") == "true") {			
					imagen.enabled = true;
				} else {	
					imagen.enabled = false;
				}
			} else {
				if (PlayerPrefs.GetString ("nivel4HardHecho") == "true") {				
					imagen.enabled = true;
				} else {	
					imagen.enabled = false;
				}	
			}
			break;
		}
	}
}
