/*
 * A ground bunker. While spawning is switched on, it instantiates a random prefab from
 * EnemyRespawn every 3 s when the player is within 4 units, up to a cap. A grenade, TNT or bazooka
 * trigger, or a Dañado or ExplosionPuerta message, plays the explosion for 1.5 s. Then enemyDead
 * stops spawning, retags the object "Finish", sends SumarPuntos with 1 and disables this
 * component.
 */
using UnityEngine;
using System.Collections;

public class BunkerSuelo : MonoBehaviour {

	private Animator animador;
	private bool __enemyDead;
	public Transform[] EnemyRespawn;
	public GameObject bunkerAmarillo;
	public int numeroEnemigos = 6;
	private GameObject colisionDetect;
	private Transform player;
	private int contador;


	void Awake(){
		player = GameObject.FindWithTag("Player").transform;
		animador = GetComponent<Animator>();
		colisionDetect = transform.FindChild("Colision Detect").gameObject;
		contador = 0;

		// Outside easy mode the cap doubles, so the default 6 becomes 12.
		if(!VariablesGlobales.easy){
			numeroEnemigos = numeroEnemigos * 2;
		}
	}
	
	void Dañado(){
		StartCoroutine(_ExplosionPuerta());
	}
	
	void bunkerAmarilloTrue(){
		bunkerAmarillo.SetActive(true);
	}
	
	void bunkerAmarilloFalse(){
		bunkerAmarillo.SetActive(false);
	}
	
	void InstanciandoOn(){
		// The IsInvoking guard keeps repeated InstanciandoOn messages from stacking several 3 s
		// schedules.
		if(!IsInvoking("InstanciarEnemyRespawn")){
			InvokeRepeating("InstanciarEnemyRespawn", 0.2f, 3f);
		}
	}
	
	void InstanciandoOff(){
		if(IsInvoking("InstanciarEnemyRespawn")){
			CancelInvoke("InstanciarEnemyRespawn");
		}
	}

	void InstanciarEnemyRespawn(){
		// contador is set to zero only in Awake. Once it reaches numeroEnemigos, the timer keeps
		// firing but spawns nothing.
		if(!__enemyDead && !VariablesGlobales.FinNivel && Vector2.Distance(player.position, transform.position) < 4f && contador < numeroEnemigos){
			int pos = Random.Range (0, EnemyRespawn.Length);
			Instantiate (EnemyRespawn[pos]);
			contador ++;
		}
	}
	
	void ExplosionPuerta(){
		StartCoroutine(_ExplosionPuerta());
	}
	
	IEnumerator _ExplosionPuerta(){
		// The sound is started only if it is not already playing, since several hits can each
		// start this coroutine.
		if(!GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Play();
		}
		animador.SetBool("explosion", true);
		// enemyDead runs only after the 1.5 s wait, and the Animator is disabled right after it.
		yield return new WaitForSeconds(1.5f);
		enemyDead();
		animador.enabled = false;
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(!__enemyDead && (other.gameObject.tag == "Granada" || other.tag == "Tnt" || other.tag == "Bazoka")){
			StartCoroutine(_ExplosionPuerta());
		}
	}
	
	void enemyDead(){
		
		if(!animador.GetBool("explosion")){
			animador.SetBool("explosion", true);
		}	
		
		colisionDetect.SetActive(false);
		__enemyDead = true;
		bunkerAmarillo.SetActive(false);
		if(IsInvoking("InstanciarEnemyRespawn")){
			CancelInvoke("InstanciarEnemyRespawn");
		}
		gameObject.tag = "Finish";
		GetComponent<Renderer>().sortingOrder = 8;	
		if(gameObject.tag == "ObjectGranada"){
			bunkerAmarillo.SetActive(false);
		}
		Invoke("bunkerAmarilloFalse", 0.2f);
		// SendMessage goes to the components on this same object.
		SendMessage("SumarPuntos", 1);
		GetComponent<BunkerSuelo>().enabled = false;
	}
}
