using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills one high-score line in the menu. The GameObject's name gives the rank (1 to 3) and the
/// difficulty (Easy or Hard), and these choose which PlayerPrefs keys to read.
/// </summary>
public class HighScoreMenu : MonoBehaviour {

	private Text texto;

	private void Awake(){
		texto = GetComponent<Text> ();
		switch (this.gameObject.name) {
		case "1Easy":
			// A line is written only when the stored score is above zero; PlayerPrefs.GetInt
			// returns 0 for a missing key, so empty slots keep the text set in the scene.
			if (PlayerPrefs.GetInt ("Nivel 1ScoreEasy1") > 0) {
				// The text has the form "rank name....score". For example, a stored name AAA with
				// score 1500 on rank 1 shows "1 AAA....1500".
				texto.text = "1 " + PlayerPrefs.GetString ("Nivel 1scoreEasy1Name") + "...." + PlayerPrefs.GetInt ("Nivel 1ScoreEasy1");	
			} 
			break;
		case "2Easy":
			if (PlayerPrefs.GetInt ("Nivel 1ScoreEasy2") > 0) {
				texto.text = "2 " + PlayerPrefs.GetString ("Nivel 1scoreEasy2Name") + "...." + PlayerPrefs.GetInt ("Nivel 1ScoreEasy2");	
			} 
			break;
		case "3Easy":
			if (PlayerPrefs.GetInt ("Nivel 1ScoreEasy3") > 0) {
				texto.text = "3 " + PlayerPrefs.GetString ("Nivel 1scoreEasy3Name") + "...." + PlayerPrefs.GetInt ("Nivel 1ScoreEasy3");	
			} 
			break;
		case "1Hard":
			if (PlayerPrefs.GetInt ("Nivel 1ScoreHard1") > 0) {
				texto.text = "1 " + PlayerPrefs.GetString ("Nivel 1scoreHard1Name") + "...." + PlayerPrefs.GetInt ("Nivel 1ScoreHard1");		
			} 
			break;
		case "2Hard":
			if (PlayerPrefs.GetInt ("Nivel 1ScoreHard2") > 0) {
				texto.text = "2 " + PlayerPrefs.GetString ("Nivel 1scoreHard2Name") + "...." + PlayerPrefs.GetInt ("Nivel 1ScoreHard2");		
			} 
			break;
		case "3Hard":
			if (PlayerPrefs.GetInt ("Nivel 1ScoreHard3") > 0) {
				texto.text = "3 " + PlayerPrefs.GetString ("Nivel 1scoreHard3Name") + "...." + PlayerPrefs.GetInt ("Nivel 1ScoreHard3");		
			} 
			break;
		}

	}
}
