/*
 * When the player enters this trigger, sends "ComprobarTope" to the object tagged MainCamera. In
 * CameraFollowAction that message toggles the height cap.
 */
using UnityEngine;

public class CamaraTrigger : MonoBehaviour {

	GameObject camara;

	void Awake(){
		camara = GameObject.FindWithTag ("MainCamera");
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			camara.SendMessage("ComprobarTope");
		}
	}
}
