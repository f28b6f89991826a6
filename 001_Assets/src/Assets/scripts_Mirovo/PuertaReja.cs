/*
 * A gate that counts bullet hits and is destroyed once the count passes damageBullet. Each hit
 * flashes the red overlay for 0.1 seconds and reports the count to the damage bar, and while the
 * gate stands, bullets lingering inside its trigger are destroyed. On destruction enemyDead plays
 * the sounds and starts the explosion. It wakes the sleeping enemies and the siren when their
 * spawner is active, and it schedules the animator freeze. After 18 seconds it schedules the siren
 * shutdown, which also disables this component.
 */
using UnityEngine; 
using UnityEngine.UI;

public class PuertaReja : MonoBehaviour 
{

	Animator animador;
	public GameObject puertaRoja;
	public GameObject ondaExpansiva;
	GameObject sirena;
	int contador = 0;
	Collider2D colider;
	public float animationTime;
	public int damageBullet = 10;
	public AudioSource sirenaAudio;
	public AudioSource impactoBala;
	SpriteRenderer SPR;
	public Sprite ultimoSprite;
	public GameObject getorEnemysDurmiendo;
	bool puertaActiva;
	GameObject barraDamage;
	public GameObject fondo3;
	public GameObject top;

	bool _enemyDead;

	void Awake()
	{
		animador = GetComponent<Animator> ();
		colider = GetComponent<Collider2D> ();
		SPR = GetComponent<SpriteRenderer> ();
		sirena = transform.FindChild ("SirenaAlarma").gameObject;
		contador = 0;
		puertaActiva = false;

		barraDamage = transform.FindChild ("Barra Damage").gameObject;
		// This overwrites any ondaExpansiva set in the inspector with the child of that name.
		ondaExpansiva = transform.FindChild ("Onda Expansiva").gameObject;
	}

	void OnTriggerEnter2D(Collider2D other) 
	{

		if (other.tag == "Bullet" && !puertaActiva) 
		{

			impactoBala.Play ();

			Destroy (other.gameObject);

			puertaRoja.SetActive (true);
			Invoke ("PuertaRojoFalse", 0.1f);

			contador++;

			barraDamage.SendMessage ("BarraDamageBullet", contador);
		} 


		// The check is strict: with damageBullet 10, the eleventh hit (contador 11) destroys the
		// gate.
		if (contador > damageBullet && !puertaActiva) 
		{

			barraDamage.SetActive (false);
			enemyDead ();
			puertaActiva = true;
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{

		if (other.tag == "Bullet" || other.tag == "BulletEnemy" ) 
		{

			if (!puertaActiva) {

				Destroy (other.gameObject);
			}
		}
	}

	void PuertaRojoFalse()
	{

		puertaRoja.SetActive (false);
	}

	void enemyDead()
	{
		// _enemyDead makes this body run only once, whichever path calls it.
		if (!_enemyDead) {
			GetComponent<AudioSource> ().Play ();
			sirenaAudio.Play ();
			colider.enabled = false;

			animador.SetBool ("explosion", true);

			if(getorEnemysDurmiendo.activeInHierarchy)
			{
				getorEnemysDurmiendo.SendMessage ("InstanciarEnemys");
			}

			colider.enabled = false;

			Invoke ("PararAnimador", animationTime);

			if (getorEnemysDurmiendo.activeInHierarchy) {

				sirena.SendMessage ("ActivarSirena");
			}

			Invoke ("DesactivarSirena", 18f);
			ondaExpansiva.SetActive (true);
			fondo3.SendMessage ("Continuar");
			barraDamage.SetActive (false);
			top.SetActive (false);
			_enemyDead = true;
		}	
	}
		
	void DesactivarSirena()
	{	
		if(getorEnemysDurmiendo.activeInHierarchy)
		{
			sirena.SendMessage ("DesactivarSirena");
		}

		GetComponent<PuertaReja> ().enabled = false;
	}

	void PararAnimador()
	{

		SPR.sprite = ultimoSprite;
		animador.enabled = false;
	}
}
