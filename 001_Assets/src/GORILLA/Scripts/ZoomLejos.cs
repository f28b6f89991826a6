/*
 * Sends ZoomMostrarZonaTrue to the main camera once, on the first Player entry.
 */
using UnityEngine;

public class ZoomLejos : MonoBehaviour {

	private bool hecho;

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player" && !hecho) {
			Camera.main.SendMessage ("ZoomMostrarZonaTrue");
			hecho = true;
		}
	}//void-[CERRADA]

}//class-[CERRADA]
