/*
 * PunteroCortoOn hides the camera pointer's sprite and activates the rifle pointer, and
 * PunteroCortoOff reverses both.
 */
using UnityEngine;

public class ControlPunteros : MonoBehaviour {
	public GameObject punteroRifle;
	public GameObject punteroCamara;
	void PunteroCortoOn(){
		punteroCamara.GetComponent<SpriteRenderer> ().enabled = false;
		punteroRifle.SetActive (true);
	}
	void PunteroCortoOff(){
		punteroCamara.GetComponent<SpriteRenderer> ().enabled = true;
		punteroRifle.SetActive (false);
	}
}
