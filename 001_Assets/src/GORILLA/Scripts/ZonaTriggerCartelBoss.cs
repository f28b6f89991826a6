/*
 * On the first Player entry, shows the boss banner, starts boss audio, removes player control for
 * four seconds, enlarges this trigger to 3×4 and turns on the tank-bullet collider. While control
 * is off, enemy bullets inside the trigger are destroyed. Four seconds after control returns, the
 * trigger shrinks back to 3×1 and the bullet collider goes off.
 */
using UnityEngine;

public class ZonaTriggerCartelBoss : MonoBehaviour {

	public GameObject canvasCartelBoss;
	private bool hecho;
	private GameObject player;
	private BoxCollider2D colider;
	public GameObject colisionadorBulletTanque;

	void Awake(){
		player = GameObject.FindWithTag ("Player");
		colider = GetComponent<BoxCollider2D> ();
		hecho = false;
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player" && !hecho) {
			canvasCartelBoss.SetActive (true);
			player.SendMessage ("BossAudioOn");
			PlayerPcAnimationManager.controlJugador = false;
			colider.size = new Vector2 (3F, 4F);
			colisionadorBulletTanque.SetActive (true);
			Invoke ("DevolverControlJugador", 4F);
			hecho = true;
		} 
	}//void-[CERRADA]

	void OnTriggerStay2D(Collider2D other){
		if (other.tag == "BulletEnemy" && !PlayerPcAnimationManager.controlJugador) {
			Destroy (other.gameObject);
		}
	}

	void DevolverControlJugador(){

		PlayerPcAnimationManager.controlJugador = true;
		Invoke ("Reanudar", 4F);
	}

	void Reanudar(){
		colisionadorBulletTanque.SetActive (false);
		colider.size = new Vector2 (3F, 1F);
	}


}//class-[CERRADA]
