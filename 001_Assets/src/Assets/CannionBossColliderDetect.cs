/*
 * Turns the parent's IACannionBossNivel2 component on while the player is inside this trigger and
 * off when they leave.
 */
using UnityEngine;

public class CannionBossColliderDetect : MonoBehaviour {

	private GameObject cannion;

	void Awake(){
		// Requires this object to be a child of the cannon. The parent is read once, on wake.
		cannion = transform.parent.gameObject;	
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			cannion.GetComponent<IACannionBossNivel2>().enabled = true;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player"){
			cannion.GetComponent<IACannionBossNivel2>().enabled = false;
		}
	}
}
