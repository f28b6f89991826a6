/*
 * Removes every object tagged "BulletTanque" for as long as it stays inside this trigger.
 */
using UnityEngine;

public class TiggerZonaCartelBoss2 : MonoBehaviour {
	
	void OnTriggerStay2D(Collider2D other){
		if(other.tag == "BulletTanque"){
			Destroy(other.gameObject);
		}
	}
}
