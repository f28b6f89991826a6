/*
 * Shows VariablesGlobales.score when the object wakes, and under the parent named Canvas Pantalla
 * Tiempo Nivel it also saves that score as the record for the scene and difficulty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreText : MonoBehaviour {
	private Text textoScore;
	
	void Awake () {
		textoScore = GetComponent <Text> ();

		textoScore.text = VariablesGlobales.score.ToString ();

		//Si es el score del final, cambiamos el record
		if (gameObject.transform.parent.name == "Canvas Pantalla Tiempo Nivel") {

			//EASY
			if (VariablesGlobales.easy) {
				// The key is the scene name plus scoreEasy or scoreHard; a missing key reads as 0,
				// so any non-negative first score is saved, and a tie rewrites the same value.
				if (VariablesGlobales.score >= PlayerPrefs.GetInt (SceneManager.GetActiveScene ().name + "scoreEasy")) {
					Debug.Log ("Se ha producido un nuveo RECORD de Puntos en = " + SceneManager.GetActiveScene().name + " en Easy = " + VariablesGlobales.score);
					PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "scoreEasy", VariablesGlobales.score);
				}
			} 
			//HARD
			else {
				if (VariablesGlobales.score >= PlayerPrefs.GetInt (SceneManager.GetActiveScene ().name + "scoreHard")) {
					Debug.Log ("Se ha producido un nuveo RECORD de Puntos en = " + SceneManager.GetActiveScene().name + " en Hard = " + VariablesGlobales.score);
					PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "scoreHard", VariablesGlobales.score);
				}
			}
		}
	}
}
