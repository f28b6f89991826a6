/*
 * Shows the first object of the language-selected set after one second. One second later it sends
 * the fade object a 2-second FadeOut, and it loads "Nivel 1 Intro2" once those 2 seconds pass, 4
 * seconds after Awake.
 */
using UnityEngine;
using System.Collections;

public class IntroMision1L : MonoBehaviour {
	public GameObject sceneFade;
	public GameObject[] versionEspañol;
	public GameObject[] versionIngles;
	public GameObject[] versionIdioma;
	
	void Awake(){
		if (VariablesGlobales.idioma == 0){
			versionIdioma=versionEspañol;
		} else {
			versionIdioma=versionIngles;
		}
		StartCoroutine(SecuenciaMision());
	}

	IEnumerator SecuenciaMision () {
		yield return new WaitForSeconds(1f);
		versionIdioma[0].SetActive(true);
		yield return new WaitForSeconds(1f);
		sceneFade.SendMessage("FadeOut", 2f);
		yield return new WaitForSeconds(2f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Nivel 1 Intro2");
	}
}
