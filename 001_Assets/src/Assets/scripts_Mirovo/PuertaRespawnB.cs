/*
 * An enemy-spawning boss door destroyed by accumulated bullet hits, a bazooka shot or grenades.
 * Calls to InstanciarEnemyRespawn start spawn rounds: Instanciar opens the door, waits,
 * instantiates a random EnemyRespawn prefab, waits again, closes the door and schedules the next
 * call. Rounds stop when contadorEnemy reaches numeroEnemy, when the door is dead or when
 * VariablesGlobales.FinNivel is true. Hits add to contador, which the child damage bar displays.
 * The one-time enemyDead spawns the restos debris, cancels pending spawns, silences the siren
 * outside "Nivel 3", clears the tag to "Untagged" and awards a point. After the explosion it
 * places a smoke prefab and notifies the boss controller.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;


public class PuertaRespawnB : MonoBehaviour
{

	Animator animador;
	GameObject bunkerRojo;
	public GameObject bunkerAmarillo;
	bool __enemyDead = false;
	int contador;
	Collider2D _collider;
	public float animationTime;
	public GameObject ondaExpansivaPP;
	public Transform[] EnemyRespawn;
	GameObject bossControl;
	public GameObject sirena;
	public GameObject humoPref;
	GameObject barraDamage;
	public float AbrirPuertaTime = 4f;
	int contadorEnemy;
	public int damageBullet = 10;
	public int numeroEnemy;
	public GameObject[] restos;

	void Awake()
	{
		if (!ondaExpansivaPP) {

			Debug.Log ("Debes de añadir el objeto en el inspector");
		}

		_collider = GetComponent<Collider2D> ();

		animador = GetComponent<Animator> ();

		bunkerRojo = transform.FindChild ("Puerta Rojo").gameObject;

		bossControl = GameObject.Find ("Boss Control");

		contador = 0;

		contadorEnemy = 0;

		if(numeroEnemy == 0)
		{
			Debug.Log ("Añade Un numero de Enemigos a Instanciar en la Puerta");
		}

		if (sirena == null) {
			if (SceneManager.GetActiveScene ().name != "Nivel 3") {
				Debug.Log ("Añadir Objeto Sirena a la Puerta");
			}
		} 

		barraDamage = transform.FindChild ("Barra Damage").gameObject;

		if (!VariablesGlobales.easy) {
			// Normal difficulty adds five to the spawn total, so 4 set in the inspector yields 9
			// enemies.
			numeroEnemy = numeroEnemy + 5;
		}

	}

	void InstanciarEnemyRespawn()
	{
		
		if (contadorEnemy < numeroEnemy) 
		{
			StartCoroutine (Instanciar ());
		}
	}

	IEnumerator Instanciar()
	{

		// opcion sets the pause before the next round; integer Random.Range leaves out its
		// maximum, giving 3 or 4 seconds in easy mode and 2 or 3 otherwise.
		int opcion = 0; 

		if (VariablesGlobales.easy) {
			opcion = Random.Range (3, 5);
			contadorEnemy++;
		}

		if (!VariablesGlobales.easy && contadorEnemy < numeroEnemy) 
		{
			opcion = Random.Range (2, 4);
			contadorEnemy++;
		}

		animador.SetBool ("puerta", true);

		yield return new WaitForSeconds (AbrirPuertaTime + 0.5f);

		// The door may have died or the level ended during the wait, so this test skips the spawn
		// and ends the chain of rounds.
		if (!__enemyDead && !VariablesGlobales.FinNivel) {

			int enemyNumber = Random.Range (0, EnemyRespawn.Length);

			Instantiate (EnemyRespawn [enemyNumber]);

			yield return new WaitForSeconds (AbrirPuertaTime);

			animador.SetBool ("puerta", false);

			Invoke ("InstanciarEnemyRespawn", opcion);
		}
	}

	void ExplosionPuerta()
	{

		StartCoroutine (_ExplosionPuerta ());
	}

	IEnumerator _ExplosionPuerta()
	{

		GetComponent<AudioSource> ().Play ();

		animador.SetBool ("explosion", true);

		ondaExpansivaPP.SetActive (true);

		_collider.enabled = false;

		yield return new WaitForSeconds (animationTime);

		animador.enabled = false;
	}

	void OnTriggerEnter2D(Collider2D other) 
	{

		if (!__enemyDead && other.gameObject.tag == "Bullet") 
		{

			bunkerRojo.SetActive (true);
			Invoke ("bunkerRojoFalse", 0.1f);

			Destroy (other.gameObject);

			// contador is compared before it grows, so at damageBullet 10 the bar fills through
			// ten hits and the eleventh hit explodes the door.
			if (contador >= damageBullet) 
			{
				GetComponent<AudioSource> ().Play ();

				StartCoroutine (	_ExplosionPuerta());

				barraDamage.SetActive (false);
				enemyDead ();	
				__enemyDead = true;

			} else 
			{
				contador++;
				barraDamage.SendMessage ("BarraDamageBullet", contador);
			}			
		} else if (other.gameObject.tag == "Bazoka" ) 
		{

			Destroy (other.gameObject);

			StartCoroutine (	_ExplosionPuerta());
			barraDamage.SetActive (false);
			enemyDead ();
			if (bunkerAmarillo) {

				bunkerAmarillo.SetActive (false);
			}
			__enemyDead = true;

			GetComponent<AudioSource> ().Play ();


        } else if (other.gameObject.tag == "GranadaNew") {

			if (!GetComponent<AudioSource> ().isPlaying) {

				GetComponent<AudioSource> ().Play ();
			}

			Destroy (other.gameObject);

			// Each grenade counts as ten hits; starting from zero, one grenade reaches the default
			// threshold of 10.
			contador = contador + 10;

			if (barraDamage.activeInHierarchy) {

				barraDamage.SendMessage ("BarraDamageBullet", contador);
			}

			if (bunkerAmarillo) {

				bunkerAmarillo.SetActive (false);
			}

			if (contador >= damageBullet) {

				if (!GetComponent<AudioSource> ().isPlaying) {

					GetComponent<AudioSource> ().Play ();
				}

				enemyDead ();
			} 
		}
	}

	void bunkerRojoFalse()
	{

		bunkerRojo.SetActive (false);
	}

	void bunkerAmarilloTrue()
	{

		bunkerAmarillo.SetActive (true);
	}

	void bunkerAmarilloFalse()
	{

		bunkerAmarillo.SetActive (false);
	}

	void enemyDead()
	{
		if (!__enemyDead) {

			for (int i = 0; i < restos.Length; i++) {

				Instantiate (restos [i]);
			}

			// Any InstanciarEnemyRespawn still scheduled is cancelled so no new round starts on a
			// destroyed door.
			if (IsInvoking ("InstanciarEnemyRespawn")) {

				CancelInvoke ("InstanciarEnemyRespawn");
			}

			if (SceneManager.GetActiveScene ().name != "Nivel 3") {

				sirena.SendMessage ("DesactivarSirena");
			}

			if (bunkerAmarillo) {

				bunkerAmarillo.SetActive (false);
			}

			barraDamage.SetActive (false);

			__enemyDead = true;

			tag = "Untagged";

			GetComponent<Renderer> ().sortingOrder = 8;

			animador.SetBool ("explosion", true);

			Invoke ("pararAnimador", 1.3f);

			SendMessage ("SumarPuntos", 1);
		}

	}

	void pararAnimador()
	{

		if (gameObject.name == "Puerta_Boss_A") {

			Invoke ("PuertaA", 1f);

			// Smoke is created at fixed world positions, one per door, chosen by the GameObject
			// name.
			Instantiate (humoPref, new Vector2 (-2.35f, 76.32f), Quaternion.identity);

		} else {
			Invoke ("PuertaB", 1f);
			Instantiate (humoPref, new Vector2 (1.77f, 76.22f), Quaternion.identity);

		}

		GetComponent <SpriteOrder> ().enabled = true;
		GetComponent<PuertaRespawnB> ().enabled = false;
	}

	void PuertaA()
	{
		if (SceneManager.GetActiveScene ().name != "Nivel 3") {

			bossControl.SendMessage ("PuertaA");
		}
	}

	void PuertaB()
	{
		if (SceneManager.GetActiveScene ().name != "Nivel 3") {

			bossControl.SendMessage ("PuertaB");
		}
	} 

	void Huir()
	{

	}

	void DesplazarEnemy()
	{

	}
}
