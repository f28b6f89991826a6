/*
 * Handles a bunker that player bullets damage and that a grenade or a tank shell destroys
 * outright. Each bullet hit flashes the red child, spawns a random particle and counts toward
 * damageBullet. On reaching that count, or on an instant kill, enemyDead disables the child trench
 * enemy and the player collider, swaps the trench visuals and starts the explosion. Two timers
 * follow: PararAnimador after 0.2 s ends the explosion, may enable burning enemies and retags the
 * object as Finish, and OrderNormal after 0.8 s restores the draw order.
 */
using UnityEngine;
using System; 

public class IAEnemyBunker : MonoBehaviour {

    public Transform player;

	Animator bunkerAnimator;
	public GameObject enemyBullet;
	public float rangoAtaque = 8.5f;
	public float distancia;
	private GameObject bunkerRojo;
	public GameObject bunkerAmarillo;
	private bool otherShoot;
	private bool __enemyDead;
	private float tiempo;
	private int contador;
	public int damageBullet = 10;
	private GameObject enemyBunker;
	private GameObject colisionadorPlayer;
	public Sprite spriteEndExplosion;
	private SpriteRenderer _renderer;
	private GameObject barraDamage;
	public AudioSource explosion;
	public AudioSource impacto;
	public GameObject cartelPregunta;
	public GameObject ondaExpansiva;
	private bool hecho;
	public GameObject humoExplosion;
	public GameObject[] enemyFuego;
	public bool _enemyFuego;
	private int enemys;
	public GameObject[] particula;
	public GameObject trincheraCaida;
	public GameObject trincheraUp;

	void Awake () {
		contador = 0;
		otherShoot = false;
		if (!player){
			player = GameObject.FindWithTag("PlayerWeapon").transform;
		}
		bunkerAnimator = GetComponent <Animator>();
		bunkerRojo = transform.FindChild("Bunker Rojo").gameObject;
		enemyBunker = transform.FindChild("Enemy Trinchera").gameObject;
		colisionadorPlayer = transform.FindChild("ColisionadorPlayer").gameObject;
		_renderer = GetComponent<SpriteRenderer>();
		barraDamage = transform.FindChild ("Barra Damage").gameObject;
		if(!cartelPregunta)
			Debug.Log ("Debes de Añadir el Cartel Pregunta del Tanque o Bunker al Inspector");
		
		hecho = false;
	}

	void disparar()
	{
		// The int upper bound is exclusive, so rand is 1 to 4 and every case schedules a shot
		// after 0.3, 0.8, 1.0 or 1.5 s.
		int rand = UnityEngine.Random.Range (1, 5);
		switch(rand)
		{
		case 1:
			tiempo = 0.3f;
			otherShoot = true;
			break;
		case 2:
			tiempo = 0.8f;
			otherShoot = true;
			break;
		case 3:
			tiempo = 1.0f;
			otherShoot = true;
			break;
		case 4:
			tiempo = 1.5f;
			otherShoot = true;
			break;
		}
		if (otherShoot) 
		{
			Invoke("dispararBullet", tiempo);
		}
	
	}
	void dispararBullet()
	{
		Instantiate (enemyBullet, new Vector3 (transform.position.x, transform.position.y, 0.0f), Quaternion.identity);
		otherShoot = false;
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Bullet") { 
			Destroy (other.gameObject); 
		}
		if (!__enemyDead && other.gameObject.tag == "Bullet") 
		{
			bunkerRojo.SetActive (true);
			Invoke("bunkerRojoFalse", 0.1f);
			if(particula.Length != 0)
			{
				int ran = UnityEngine.Random.Range(0,particula.Length);
				float distA,distB;
				// Particle offsets depend on the object name: Bunker Left gets x in -0.7 to -0.2
				// and y in -0.3 to -0.1, while any other bunker gets x in 0 to 0.3 and y in 0.1 to
				// 0.3.
				if(gameObject.name == "Bunker Left")
				{
				    distA = UnityEngine.Random.Range(-0.7f,-0.2f);	
					distB = UnityEngine.Random.Range(-0.1f,-0.3f);
				}else{
					distA = UnityEngine.Random.Range(0.0f,0.3f);	
				    distB = UnityEngine.Random.Range(0.1f,0.3f);
				}
				GameObject gO = Instantiate(particula[ran]) as GameObject;
				gO.transform.position = new Vector2(transform.position.x +distA ,transform.position.y +distB);
			}
			// The check comes before the increment, so with damageBullet 10 the eleventh bullet
			// destroys the bunker.
			if (contador >= damageBullet) 
			{
				GetComponent<SpriteAtrezo>().enabled = false;
				explosion.Play();
				enemyDead ();
				barraDamage.SetActive(false);
				__enemyDead = true;
				SendMessage("SumarPuntos",2);

			} else 
			{
				impacto.Play();
				contador++;
				barraDamage.SendMessage("BarraDamageBullet",contador);
			}
		}
	}
	/// <summary>
	/// Grenades and tank shells destroy the bunker on any frame of overlap; the !__enemyDead guard
	/// limits that to one kill.
	/// </summary>
	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.tag == "GranadaNew" && !__enemyDead) 
		{
			GetComponent<SpriteAtrezo>().enabled = false;
			Destroy (other.gameObject);

			otherShoot = false;
			
				if(bunkerAmarillo)
				{
					bunkerAmarillo.SetActive(false);
				}
			barraDamage.SetActive(false);
			explosion.volume = explosion.volume / 2.0f;
			explosion.Play ();
			// A grenade kill awards 1 point, against 2 for a bullet kill.
			SendMessage("SumarPuntos",1);
        	enemyDead();
			
		}else if(other.gameObject.tag == "Bullet Tanque" && ! __enemyDead)
		{
				GetComponent<SpriteAtrezo>().enabled = false;
				Destroy (other.gameObject);
				otherShoot = false;
					if(bunkerAmarillo)
					{
						bunkerAmarillo.SetActive(false);
					}
				barraDamage.SetActive(false);
				explosion.Play ();
				// Only a tank shell kill shows the question sign, and it appears one second later.
				Invoke("CartelTrue",1.0f);
        	    enemyDead();
		}
    }
	void CartelTrue()
	{
		cartelPregunta.SetActive(true);
		cartelPregunta.SendMessage("SpriteFadeOn");
	}
		void bunkerRojoFalse()
		{
			bunkerRojo.SetActive (false);
		}
		void bunkerAmarilloTrue()
		{
			bunkerAmarillo.SetActive(true);
		}
		void bunkerAmarilloFalse()
		{
			bunkerAmarillo.SetActive(false);
		}
		void enemyDead(){ //EFECTOS INTERNOS AL MUERT

			// The guard makes the teardown run once even when several kill paths reach it.
			if(!__enemyDead)
			{
				barraDamage.SetActive(false);

				// The child enemy and the player collider are told of the death only while the
				// enemy is still active.
				if(enemyBunker.activeInHierarchy)
				{
					colisionadorPlayer.SendMessage("EnemyMuerto");
					enemyBunker.SendMessage("enemyDead");

				}
					
					if(bunkerAmarillo)
					{
						bunkerAmarillo.SetActive(false);
					}
				GetComponent<IAEnemyBunker>().enabled = false;
				// Draws the explosion above other sprites for 0.8 s, after which OrderNormal drops
				// it back to 8.
				_renderer.sortingOrder = 500;
				Invoke("OrderNormal",0.8f);
				Invoke ("PararAnimador", 0.2f);
				bunkerAnimator.SetBool ("explosion",true);
					if(!hecho)
					{
						ondaExpansiva.SetActive(true);
						hecho = true;
					}
				humoExplosion.SetActive(true);
				enemyBunker.SetActive(false);
				trincheraUp.SetActive(false);
				trincheraCaida.SetActive(true);
				colisionadorPlayer.SetActive(false);
				colisionadorPlayer.GetComponent<PolygonCollider2D>().enabled = false;
				__enemyDead = true;
			}
			
		}
		void OrderNormal()
		{
			GetComponent<Renderer>().sortingOrder = 8;
		}
		void PararAnimador()
		{


			if(enemyFuego.Length != 0 && _enemyFuego)
			{
				// The int upper bound is exclusive, so between 0 and Length entries are enabled
				// from the start of the array; with 3 entries, between none and all three.
				enemys = UnityEngine.Random.Range(0,enemyFuego.Length + 1);
				for(int i = 0; i < enemys; i++)
				{
					enemyFuego[i].SetActive(true);
				}
			}


			bunkerAnimator.SetBool ("explosion", false);
			bunkerAmarilloFalse();
			gameObject.tag = "Finish";
			gameObject.layer = 0;
		}

    }
