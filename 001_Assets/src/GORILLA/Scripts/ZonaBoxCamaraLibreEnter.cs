/*
 * When the Player enters, tells the main camera to switch to free mode and reset its shake, shows
 * parallaxBox and disables every listed collider.
 */
using UnityEngine;

public class ZonaBoxCamaraLibreEnter : MonoBehaviour {

	public BoxCollider2D[] colider;
	public GameObject parallaxBox;

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			Camera.main.SendMessage ("CamaraLibreTrue");
			Camera.main.SendMessage ("ResetBeforeShacker");
			parallaxBox.SetActive (true);

			for (int n= 0; n < colider.Length; n++) {
				colider [n].enabled = false;


			}
		}//if

	}//void-[CERRADA]



}//class-[CERRADA]
