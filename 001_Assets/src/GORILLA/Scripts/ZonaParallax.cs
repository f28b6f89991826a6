/*
 * Sends ParallaxMontaña true to sol when a Sol-tagged collider enters this trigger, and false when
 * it leaves.
 */
using UnityEngine;

public class ZonaParallax : MonoBehaviour {

	public GameObject sol;


	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Sol") {

			sol.SendMessage ("ParallaxMontaña", true);

		}
	}//void-[CERRADA]

	void OnTriggerExit2D(Collider2D other){
		if (other.tag == "Sol") {

			sol.SendMessage ("ParallaxMontaña", false);

		}
	}//void-[CERRADA]

}//class-[CERRADA]
