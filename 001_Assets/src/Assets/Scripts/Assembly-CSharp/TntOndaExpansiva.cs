/*
 * Shockwave of a TNT blast. 0.2 seconds after waking it knocks the player down if their distance
 * lies strictly between minimo and maximo, then deactivates 0.1 seconds later. Its trigger
 * therefore only acts for about 0.3 seconds.
 */
using UnityEngine;

public class TntOndaExpansiva : MonoBehaviour {
	GameObject player;
	public float minimo = 1f;
	public float maximo = 2.5f;
	
	void Awake(){
		player = GameObject.FindWithTag("Player");
		Invoke("MedirDistancia", 0.2f);
	}
	
	void MedirDistancia(){
		// With the defaults, a player 2.0 away falls, while one at 0.8 or 2.5 does not. A dead
		// player is ignored.
		if(Vector2.Distance(transform.position, player.transform.position) > minimo && Vector2.Distance(transform.position, player.transform.position) < maximo && !PlayerPcAnimationManager._muerte){
			player.SendMessage("ejecutarCaida");
		}
		Invoke("Desactivar", 0.1f);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Objetivo Tnt" || other.tag == "ObjectGranada" || other.tag == "Muro" || other.tag == "Muro"){
			other.gameObject.SendMessage("enemyDead");
		}
		if(other.tag == "Enemy" || other.tag == "Palmera"){
			// Objects named "Detector Puntero" are skipped. Others are pushed away from this
			// transform, and enemies also receive enemyDead.
			if(other.gameObject.name != "Detector Puntero"){
				other.gameObject.SendMessage("DesplazarEnemy", transform);
				if(other.tag == "Enemy"){
					other.transform.SendMessage("enemyDead");
				}
			}
		}
	}
	
	void Desactivar(){
		gameObject.SetActive(false);
	}
}
