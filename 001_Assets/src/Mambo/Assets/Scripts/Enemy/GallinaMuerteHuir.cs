/*
 * Sends HuirGallina to live chickens (tag Enemy, name Gallina) that enter its trigger.
 */
using UnityEngine;

public class GallinaMuerteHuir : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other){

		if(other.tag == "Enemy" && other.name == "Gallina"){
			other.gameObject.SendMessage("HuirGallina");	
		}
	}
}
