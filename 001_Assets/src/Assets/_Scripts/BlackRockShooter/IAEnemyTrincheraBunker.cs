using UnityEngine;
using System.Collections;

public class IAEnemyTrincheraBunker : MonoBehaviour
{
	public Transform player;     //player de la escena
	public GameObject enemyBullet;    //bala del enemigo
	public float rotacionSpeed;     //rotacion del turret
	public float distancia;     //distancia del enemigo
	private bool __enemyDead;
	// Variable booleanas

	private bool fire;
	//Variables privadas	

	private bool _disparando;        //indica estado de disparo
	private float tiempo;

	private Vector2 Direccion;
	public Sprite[] spriteTrinchera;
	public Sprite[] spriteTrincheraFire;
	SpriteRenderer SPR;
	SpriteRenderer SPRF;
	private int spr;
	private GameObject colliders;

	public float rangoAtaque = 8.5f;   	//Esta variable indica la distancia de ataque que usaremos
	public int frecuenciaMinima = 1;      //Numero minimo de tiempo que esperara antes de volver a disparar
	public int frecuenciaMaxima = 5;      //Numero maximo de tiempo que esperara antes de volver a disparar

	void Awake ()
	{
		_disparando = false;
		__enemyDead = false;
		fire = false;

		//obtener referencia del player
		if (!player) {
			player = GameObject.FindWithTag ("Player").transform;
		} //fin if-else

		//inicializar referencias
		SPR = GetComponent<SpriteRenderer> ();
		// SPRF is the same renderer as SPR; fire only chooses which sprite array feeds it.
		SPRF = GetComponent<SpriteRenderer> ();

		colliders = transform.FindChild ("Colliders Trincheras").gameObject;

		// spr indexes both sprite arrays, which need entries 0-8; index 8 is set on death.
		spr = 4;

	} //fin Awake
	void Update ()
	{

		if (!fire) {
			SPR.sprite = spriteTrinchera [spr];	
		}

		if (fire) {
			SPRF.sprite = spriteTrincheraFire [spr];
		}

		if (!PlayerPcAnimationManager._muerte && !__enemyDead) {
			// _disparando blocks a new shot until the random wait has ended.
			if (Vector2.Distance (transform.position, player.position) < rangoAtaque) {
			
				if (!_disparando) {
					disparar ();	
				}
			} else {     //esto se ejecuta cuando el jugador sale del radio de accion del enemigo
				fire = false;	

			} //fin if-else


		} //fin-if_muerte
	}// fin Update



	void disparar ()
	{		
		
			//establecer indicador
		_disparando = true;

		//disparar bala
		dispararBullet ();

	} //fin disparar


	void dispararBullet ()
	{

		//crear bala
		Instantiate (enemyBullet, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity);



		// The int Range excludes its max, hence the +1. The defaults 1 and 5 give whole-second
		// waits of 1 to 5.
		int tiempoDeEspera = Random.Range (frecuenciaMinima, frecuenciaMaxima + 1);

		Invoke ("_disparandoFalse", tiempoDeEspera);

	} //fin dispararBullet

	void _disparandoFalse ()
	{		
		//desactivar indicador de disparo
		_disparando = false;

	} //fin _disparandoFalse

	void fireOff()
	{

		fire = false;
	}

	/// <summary>
	/// A to BInvertido select sprite indexes 0 to 7.
	/// </summary>
	void A(){
		spr = 0;
	}

	void B(){

		spr = 1;
	}

	void C(){

		spr = 2;
	}

	void D(){

		spr = 3;
	}

	void E(){

		spr = 4;
	}

	void DInvertido(){

		spr = 5;

	}

	void CInvertido(){
		spr = 6;
	}

	void BInvertido()
	{
		spr = 7;
	}
	void OnTriggerStay2D (Collider2D other)
	{
		if (other.gameObject.tag == "Granada") {
			enemyDead ();	
			__enemyDead = true;

		}
	}


	void enemyDead ()
	{	
		// This runs only while the object is Untagged. The Finish tag set below keeps repeated
		// grenade contacts from restarting it.
		if (this.gameObject.tag == "Untagged") {
			colliders.SetActive (false);	
			__enemyDead = true;
			StartCoroutine (pararScript ());

			this.gameObject.tag = "Finish";

		}

	}

	IEnumerator pararScript(){

		// The sprite sits behind other sprites for 1 s, then is drawn at 120 for 0.1 s before the
		// script disables itself.
		GetComponent<Renderer> ().sortingOrder = -1;
		spr = 8;
		yield return new WaitForSeconds (1f);
		GetComponent<Renderer> ().sortingOrder = 120;
		yield return new WaitForSeconds (0.1f);
		GetComponent<IAEnemyTrincheraBunker> ().enabled = false;


	}
} //fin
