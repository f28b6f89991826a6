/*
 * Sends ZoomTrueMontañaParallaxTrue to the main camera, cached in Awake, when the Player enters,
 * and ZoomTrueMontañaParallaxFalse when it leaves.
 */
using UnityEngine;

public class ZonaZoom : MonoBehaviour {


	private Camera camara;

	void Awake(){

		camara = Camera.main;


	}//void-[CERRADA]

	void OnTriggerEnter2D(Collider2D other){

		if (other.tag == "Player") {
			camara.SendMessage ("ZoomTrueMontañaParallaxTrue");
		}

	}//void-[CERRADA]

	void OnTriggerExit2D(Collider2D other){

		if(other.tag == "Player"){
			camara.SendMessage ("ZoomTrueMontañaParallaxFalse");
		}


	}//void-[CERRADA]

}//class-[CERRADA]
