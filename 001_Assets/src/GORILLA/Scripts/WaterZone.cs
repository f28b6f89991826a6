/*
 * Sends Water to any Bazoka-tagged object that enters, and keeps the static
 * PlayerPcAnimationManager.water flag true while the Player is inside the trigger and false after
 * it leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WaterZone : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Bazoka") {
			other.gameObject.SendMessage ("Water");
		}
		if(other.tag == "Player" && !PlayerPcAnimationManager.water){
			PlayerPcAnimationManager.water = true;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player" && PlayerPcAnimationManager.water){
			PlayerPcAnimationManager.water = false;
		}
	}
			

}//class-[CERRADA]
