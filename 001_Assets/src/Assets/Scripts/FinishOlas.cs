/*
 * Deactivates any object tagged Finish that enters this 2D trigger.
 */
using UnityEngine;

public class FinishOlas : MonoBehaviour {
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Finish") {
			other.gameObject.SetActive (false);
		}
	}
}
