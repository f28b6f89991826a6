/*
 * On the first "GranadaNew" trigger entry it sends ZonaBoss to the grenade and Activar to
 * canionBoss, and hecho blocks any repeats.
 */
using UnityEngine;

public class ColliderZonaBoss : MonoBehaviour {
	public GameObject canionBoss;
	bool hecho;


	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "GranadaNew" && hecho == false){
			other.SendMessage ("ZonaBoss");
			canionBoss.SendMessage ("Activar");
			hecho = true;
		}
	}
}
