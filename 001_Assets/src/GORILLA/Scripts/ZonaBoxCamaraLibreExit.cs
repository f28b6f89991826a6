/*
 * Mirror of ZonaBoxCamaraLibreEnter: Player entry sends CamaraLibreFalse and
 * ResetBeforeShackerTrue to the main camera, hides parallaxBox and re-enables the listed
 * colliders.
 */
using UnityEngine;

public class ZonaBoxCamaraLibreExit : MonoBehaviour {

	public BoxCollider2D[] colider;
	public GameObject parallaxBox;

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			Camera.main.SendMessage ("CamaraLibreFalse");
			Camera.main.SendMessage ("ResetBeforeShackerTrue");
			parallaxBox.SetActive (false);

			for (int n= 0; n < colider.Length; n++) {
				colider [n].enabled = true;


			}
		}//if

	}//void-[CERRADA]



}//class-[CERRADA]
