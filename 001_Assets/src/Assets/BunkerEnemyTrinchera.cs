using UnityEngine;

/// <summary>
/// Swaps a trench enemy between a crouched and a raised object as the player enters and leaves this
/// trigger, with a 0.2 s delay each way. Once EnemyMuerto is received, the swapping stops.
/// </summary>
public class BunkerEnemyTrinchera : MonoBehaviour {

	public GameObject enemyTrinchera;
	public GameObject enemyTrincheraUp;
	private bool muerto;

	void Awake(){
		muerto = false;
	}

	void OnTriggerEnter2D(Collider2D other){

		if(other.tag == "Player" && muerto == false){
			// Cancelling the pending opposite swap stops a quick exit-then-enter from switching
			// the crouched object back on after the raised one.
			CancelInvoke("ActivarEnemy");
			enemyTrinchera.SetActive(false);
			Invoke("ActivarEnemyUp", 0.2f);
		}
	}

	void ActivarEnemyUp(){
		enemyTrincheraUp.SetActive(true);
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player" && muerto == false){
			CancelInvoke("ActivarEnemyUp");
			enemyTrincheraUp.SetActive(false);
			Invoke("ActivarEnemy", 0.2f);
		}
	}

	void ActivarEnemy(){
		enemyTrinchera.SetActive(true);
	}

	void EnemyMuerto(){
		muerto = true;
	}
}
