/*
 * Enemy-spawning door with hit points. Activar starts a spawn every 3 s, capped at numeroEnemigos
 * (doubled when not easy). Each spawn opens the door, waits, then instantiates a random
 * EnemyRespawn prefab. Bullets count toward damageBullet and update the damage bar, while Tnt or
 * Bazoka destroy the door at once. enemyDead stops spawning, retags the object Enemy, and disables
 * the animator and this script after 1.3 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IAPuertaRespawn : MonoBehaviour {

	private Animator animador;
	private GameObject bunkerRojo;
	private bool __enemyDead;
	private int contador;
	private Collider2D _collider;

	public  float AbrirPuertaTime = 1;
	public int damageBullet = 10;
	public GameObject ondaExpansivaPP;
	public Transform[] EnemyRespawn;
	private GameObject barraDamage;
	private int contadorEnemy;
	public int numeroEnemigos=6;


	void Awake ()
	{		
		if (!ondaExpansivaPP) {
			Debug.Log ("Debes de añadir el objeto Onda Expansiva en el inspector");
		}

		_collider = GetComponent<Collider2D> ();

		animador = GetComponent<Animator> ();

		bunkerRojo = transform.FindChild ("Puerta Rojo").gameObject;

		contador = 0;

		barraDamage = transform.FindChild ("Barra Damage").gameObject;

		contadorEnemy = 0;
	
		// Applied in Awake, so with the default of 6 a non-easy game allows 12 spawns.
		if (!VariablesGlobales.easy) {
			numeroEnemigos = numeroEnemigos * 2;
		}


	} //fin


	void InstanciandoOn(){



		// The guard keeps repeated Activar calls from stacking a second repeating invoke.
		if (!IsInvoking ("InstanciarEnemyRespawn")) {
			InvokeRepeating ("InstanciarEnemyRespawn", 0.2f, 3f);			
		}

	}

	void InstanciandoOff(){

		if (IsInvoking ("InstanciarEnemyRespawn")) {

			CancelInvoke ("InstanciarEnemyRespawn");
		}

	}

	void InstanciarEnemyRespawn(){

		// contadorEnemy counts spawns started, not enemies alive; once it reaches the cap, the
		// repeating invoke still fires but does nothing.
		if (contadorEnemy < numeroEnemigos) {
			StartCoroutine (Instanciar ());

			contadorEnemy += 1;
		}
	}

	IEnumerator Instanciar(){
	
		animador.SetBool ("puerta", true);

		// With the default AbrirPuertaTime of 1, the door animates for 2 s before the spawn.
		yield return new WaitForSeconds (AbrirPuertaTime+1);

		// If the door died or the level ended during the wait, nothing spawns and the puerta flag
		// stays true.
		if (!__enemyDead && !VariablesGlobales.FinNivel) {
			// Int Range excludes the top, so every element of EnemyRespawn can be picked.
			int enemyNumber = Random.Range (0, EnemyRespawn.Length);
			Instantiate (this.EnemyRespawn [enemyNumber]);

			yield return new WaitForSeconds (AbrirPuertaTime);
			animador.SetBool ("puerta", false);



		}
	

	}

	void ExplosionPuerta(){
		
		if (!__enemyDead) {
			StartCoroutine (_ExplosionPuerta ());
		}


	} //fin ExplosionPuerta

	IEnumerator _ExplosionPuerta(){

		GetComponent<AudioSource> ().Play ();
		animador.SetBool ("explosion", true);
		ondaExpansivaPP.SetActive (true);
		_collider.enabled = false;

		yield return new WaitForSeconds (1.5f);
		animador.enabled = false;
		
	}//fin ExplosionPuerta
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Bullet"){
			Destroy(other.gameObject);

		}

		if (!__enemyDead && other.gameObject.tag == "Bullet") {


			bunkerRojo.SetActive (true);
			// Flashes the red door overlay for 0.1 s on each hit.
			Invoke ("bunkerRojoFalse", 0.1f);

			// The count is checked before it is incremented. With damageBullet 10, bullets 1-10
			// raise contador to 10, and the 11th destroys the door.
			if (contador >= damageBullet ) {

				GetComponent<AudioSource> ().Play ();
				StartCoroutine (_ExplosionPuerta ());

				barraDamage.SetActive (false);
				enemyDead ();
				__enemyDead = true;


			} else {
				contador++;
				barraDamage.SendMessage ("BarraDamageBullet", contador);
			}



		}
		// Explosives skip the hit count and destroy the door on contact.
		if(other.tag=="Tnt" || other.tag=="Bazoka"){
			GetComponent<AudioSource> ().Play ();
			StartCoroutine (_ExplosionPuerta ());

			barraDamage.SetActive (false);

			enemyDead ();
			__enemyDead = true;
		}



	}

	void bunkerRojoFalse(){
		bunkerRojo.SetActive(false);

	}

	void enemyDead(){



		__enemyDead = true;
		if (IsInvoking ("InstanciarEnemyRespawn")) {
			CancelInvoke ("InstanciarEnemyRespawn");
		}

		this.gameObject.tag = "Enemy";

		GetComponent<Renderer>().sortingOrder = 8;
		animador.SetBool ("explosion", true);

		Invoke ("pararAnimador", 1.3f);

	}
	void pararAnimador(){
		animador.enabled = false;

		GetComponent<IAPuertaRespawn> ().enabled = false;

	}
	void Activar ()
	{
		InstanciandoOn ();
	
	}
}//fin
