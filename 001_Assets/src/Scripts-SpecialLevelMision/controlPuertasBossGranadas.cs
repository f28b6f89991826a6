/*
 * While the Player is inside, both doors are tagged ObjectGranada with their polygon colliders on;
 * on exit they go back to Untagged with colliders off. Awake fetches the colliders once, so each
 * door needs a PolygonCollider2D.
 */
using UnityEngine;

public class controlPuertasBossGranadas : MonoBehaviour {

	public GameObject puertaA, puertaB;
	private PolygonCollider2D _puertaA, _puertaB;


	void Awake(){
		_puertaA = puertaA.GetComponent<PolygonCollider2D> ();
		_puertaB = puertaB.GetComponent<PolygonCollider2D> ();
	}//void-[CERRADA]

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			puertaA.tag = "ObjectGranada";
			puertaB.tag = "ObjectGranada";
			_puertaA.enabled = true;
			_puertaB.enabled = true;
		}
	}//void-[CERRADA]

	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player"){
			puertaA.tag = "Untagged";
			puertaB.tag = "Untagged";
			_puertaA.enabled = false;
			_puertaB.enabled = false;
		}
	}//void-[CERRADA]

}//class-[CERRADA]
