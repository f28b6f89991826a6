using UnityEngine;

public class ColisionDetect : MonoBehaviour {
	GameObject padre;                                                               //Referenciados en el inspector:
	public bool bullet;
	public bool bulletEnemy;                                                        //Comprueba si chocaDisparo enemigo con Trinchera, por programar
	public bool player;                                                             //Comprueba si Player choca con Trinchera
	// Use this for initialization
	void Awake () {
		padre = this.transform.parent.gameObject;
	}

	/// <summary>
	/// Each flag is cleared after its first matching hit, so the parent gets InstanciarEnemys at
	/// most once per flag.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other){
		if (bullet == true && other.tag == "Bullet") {                              //Comprueba si chocaDisparo Player con Trinchera  
			padre.SendMessage ("InstanciarEnemys");                                 //Mandamos message al padre (Trinchera)
			this.bullet = false;
		}
		if (player == true && other.tag == "Player") {
			padre.SendMessage ("InstanciarEnemys");                                 //Mandamos message al padre (Trinchera)
			this.player = false;
		}
		// This logs on every trigger entry whatever the other tag is.
		if (bulletEnemy == true) {                                                  //NO PROGRAMADO
			Debug.Log ("Pendiente de ser necesario, (Por programar)");
		}
	}
}
