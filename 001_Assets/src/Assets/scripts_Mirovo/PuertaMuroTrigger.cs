/*
 * Ends the level on the player's first entry into this trigger (hecho blocks repeats): sceneFade
 * gets FadeOut with 2, and the "Menu" scene loads two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PuertaMuroTrigger : MonoBehaviour {

	public GameObject sceneFade;
	bool hecho;

	void Awake()
	{
		hecho = false;

		if (!sceneFade) {

			Debug.Log ("Añade SceneFade a Puerta Muro");
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.tag == "Player" && !hecho) {

			hecho = true;

			sceneFade.SendMessage ("FadeOut", 2);

			if (!IsInvoking ("SceneFadeReturn")) 
			{
				
				Invoke ("SceneFadeReturn", 2);
			}
		}
	}

	void SceneFadeReturn()
	{

		SceneManager.LoadScene ("Menu");
	}
} 
