/*
 * Handles a screen with a web link and a return to the main menu, and shows the cursor whenever it
 * is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Thunderclap : MonoBehaviour {
	
	public GameObject sceneFade;
	bool hecho;
	
	void OnEnable(){
		Cursor.visible = true;
	}
	
	void ThunderclapWeb(){
		// Skips the call while an opening is already scheduled, so repeated presses open one page.
		if(!IsInvoking("Web")){
			Invoke("Web", 0.2f);
		}
	}
	
	void Menu(){
		// hecho keeps the fade and menu load to a single run.
		if(!IsInvoking("CargarMenu") && !hecho){
			Invoke("CargarMenu", 2f);
			sceneFade.SendMessage("FadeOut");
			hecho = true;
		}
	}
	
	void CargarMenu(){
		SceneManager.LoadScene("Menu");
	}
	
	void Web(){
		Application.OpenURL("http://www.kickstarter.com/projects/example-studio/example-game");
	}
}
