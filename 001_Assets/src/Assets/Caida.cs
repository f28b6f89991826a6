/*
 * Outside easy mode, touching a "Caida" trigger sends "ejecutarCaida" to the object named Mambo
 * and switches this collider off for 30 s, so the fall cannot fire again in that time. In easy
 * mode the object disables itself on wake.
 */
using UnityEngine;
using System.Collections;

public class Caida : MonoBehaviour {

	private GameObject player;

	void Awake(){
		player = GameObject.Find ("Mambo");

		if(VariablesGlobales.easy){
			gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter2D(Collider2D other){

		if(other.tag == "Caida"){
			player.SendMessage("ejecutarCaida");
			StartCoroutine(colliderOff());
		}
	}

	IEnumerator colliderOff(){
		gameObject.GetComponent<Collider2D>().enabled = false;
		yield return new WaitForSeconds(30);
		gameObject.GetComponent<Collider2D>().enabled = true;
	}
}
