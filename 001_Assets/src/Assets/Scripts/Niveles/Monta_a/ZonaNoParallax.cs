using UnityEngine;

public class ZonaNoParallax : MonoBehaviour {


	public GameObject sol;

	void OnTriggerEnter2D(Collider2D other) {
		//detecta en la escena el gameobject ZonaNoParallax y lanza la fincion del sol NoParallaxMontaña
		if (other.tag == "Caida") {
			sol.SendMessage("NoParallaxMontaña", false);
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		//detecta en la escena el gameobject ZonaNoParallax y lanza la fincion del sol NoParallaxMontaña
		if (other.tag == "Caida") {
			sol.SendMessage("NoParallaxMontaña", true);
		}
	
	}
}
