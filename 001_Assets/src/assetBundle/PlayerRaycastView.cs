/*
 * Every physics step, casts a 2D line from here to the object tagged "PlayerRaycast" with a fixed
 * layer mask. It tells the parent whether the first collider hit is named "Raycast Object"; when
 * nothing is hit, no message is sent.
 */
using UnityEngine;

public class PlayerRaycastView : MonoBehaviour {

	public Transform player;
	public Transform myTransform;

	void Awake(){
		player = GameObject.FindWithTag ("PlayerRaycast").transform;
		myTransform = transform;
	}

	void FixedUpdate () {
		RaycastHit2D hit = Physics2D.Linecast (myTransform.position, player.position , -24);

		if (hit.collider != null) {
			Debug.Log(hit.collider.name);
			if (hit.collider.name == "Raycast Object") {
				transform.parent.SendMessage ("ContactoPlayerTrue");
				Debug.Log ("Hay contacto visual");
			}else{
				transform.parent.SendMessage ("ContactoPlayerFalse");
				Debug.Log ("No Hay contacto visual");
			}
		}
	}




}
