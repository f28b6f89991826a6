/*
 * Controls a tank enemy with two modes selected by tanqueSimple. In simple mode, Update checks
 * distance and line of sight to the player, then either advances or runs a timed arm-and-fire
 * sequence that spawns a bullet at an offset chosen by the animator's rotacion value. A non-simple
 * tank switches itself off shortly after Awake; once re-enabled and told to move through
 * ActivarMovimientoTanqueHangar, it drives to a waypoint with rising engine pitch and becomes a
 * simple tank on arrival. Bullet hits count up toward damageBullet, while grenades or tank bullets
 * destroy it at once.
 */
using UnityEngine;
using System.Collections;

public class IAEnemyTanque : MonoBehaviour {
public Transform player;
public GameObject enemy;
public GameObject tanqueBullet;
public float VelocidadEnemigo, distancia, rangoAtaque = 8f;
private Vector3 Direccion;
private bool __enemyDead, _disparando;
public GameObject _player;
//fireRotacionCanon
public GameObject enemyTanqueRotationFire;
public GameObject tanqueRojo;
public GameObject tanqueAmarillo;

public GameObject colliders;
private int contador;
private float tiempo;

public float xPos,yPos;

Animator enemyTanque;
GameObject barraDamage;
public Transform waypoint;
bool activarMovimientoTanqueHangar;
public AudioSource impacto;
public AudioSource runAudio;
public GameObject cartelPregunta;
/// <summary>
/// The tank dies on the hit that arrives once contador has reached this value, so a value of 10
/// means 11 hits.
/// </summary>
public int damageBullet = 10;
public bool tanqueSimple = true;
private Transform myTranform;
private bool playerVisto;
private bool playerPerdido;
private bool hecho;
private int contador2;
private bool hecho2;
private int rotacionInt = 1;

void Awake()
{
	if(!player)
		player = GameObject.FindWithTag ("PlayerWeapon").transform;

	if (!enemy)
				enemy = transform.gameObject;	

	_player = GameObject.FindWithTag ("Player");

    // Only the object named exactly "Enemy Tanque" looks up its turret child here; any other name
    // relies on the Inspector reference.
    if(!enemyTanqueRotationFire && (gameObject.name == "Enemy Tanque"))
		enemyTanqueRotationFire = transform.FindChild("Enemy Tanque Rotacion Fire").gameObject;
			 
	if (!colliders)
		colliders = this.gameObject.transform.FindChild ("Colliders Tanque").gameObject;

	contador          = 0;
	tiempo            = 0;
	_disparando       = false;
	enemyTanque       = GetComponent<Animator>(); 
	barraDamage       = transform.FindChild ("Barra Damage").gameObject;

	if (tanqueSimple == false && !waypoint)
		Debug.Log ("Debes de añadir el objeto Waypoint Tanque Hangar en el Inspector");

	activarMovimientoTanqueHangar = false;

	if (!cartelPregunta)
		Debug.Log ("Debes de Añadir el Cartel Pregunta del Tanque o Bunker al Inspector");

	if (!runAudio && !tanqueSimple)
		Debug.Log ("Debes de Añadir el runAudio del Tanque al Inspector");

	myTranform        = transform;
	playerVisto       = false;
	playerPerdido     = false;
	hecho             = false;
	hecho2            = false;
	contador2         = 0;

	// The tank deactivates itself 0.4 s after Awake and waits to be re-enabled; OnEnable loops the
	// engine sound only after 10 s of level time, so the automatic enable at level start stays
	// silent.
	if (!tanqueSimple)
		Invoke ("ApagarTanqueNoSimple", 0.4f);

}

void OnEnable() {

	if (!tanqueSimple && Time.timeSinceLevelLoad > 10) 
	{	
		runAudio.loop = true;
		if (!runAudio.isPlaying)
			runAudio.Play ();	
	}
}

void ApagarTanqueNoSimple()
{
		gameObject.SetActive (false);
}

void FixedUpdate()
{
	float dist = Vector2.Distance(myTranform.position, player.position); 
	
	// While alive and within rangoAtaque, the tank marks the player as seen and not lost;
	// perseguirObjetivo and dispararBullet depend on playerVisto.
	if (dist < rangoAtaque && __enemyDead == false) 
	{
		playerVisto = true;
		playerPerdido = false;
		hecho = false;
		
		if(playerPerdido == true && playerVisto == false && hecho == false)
		{
			contador2 += 1;

			if(contador2 >= 2)
			{
				int azar = Random.Range(0,3);

				if(azar == 0 && hecho2 == false)
				{
					CartelTrue();
					enemyTanqueRotationFire.SendMessage ("PlayerPerdido");
					hecho2 = true;
				}

				contador2 = 0;
				hecho = true;
			}
		}
	}
}

void Update () 
{
		if(PlayerPcAnimationManager._muerte != true && tanqueSimple == true)
		{
			float dist = Vector2.Distance(transform.position, player.position); 
			
			if(dist<rangoAtaque)
			{	
				tiempo += Time.deltaTime;
				comprobarPlayerView();

			}
		}
	
	if (!tanqueSimple) 
	{

		// Non-simple mode needs waypoint set; arriving within 0.1 units stops the run animation
		// and hands control to the simple-mode branch above from the next frame.
		float dist = Vector2.Distance(transform.position, waypoint.position); 

		if(dist < 0.1f)
		{
			enemyTanque.SetBool ("run", false);
			tanqueSimple = true;
		}

		else if(activarMovimientoTanqueHangar)
		{

			// Easy difficulty slows the drive from 1 to 0.7 units per second.
			if(VariablesGlobales.easy)
				transform.position = Vector2.MoveTowards(transform.position, waypoint.position, 0.7f * Time.deltaTime);
			else
				transform.position = Vector2.MoveTowards(transform.position, waypoint.position, 1f * Time.deltaTime);
			
			// Pitch rises by 2 per second while more than 1 unit from the waypoint and falls back
			// near the end; from 1.0 it passes 2.4 after about 0.7 s, and because the limit is
			// checked before each step, it can pass the limit by one frame's step.
			if(Vector2.Distance(transform.position, waypoint.position) > 1)
			{
				if(runAudio.pitch < 2.4f)
					runAudio.pitch += Time.deltaTime * 2f;
			}
			else
			{
				if(runAudio.pitch > 1)
					runAudio.pitch -= Time.deltaTime * 2f;
			}

			if(enemyTanque.GetBool ("run") == false)
				enemyTanque.SetBool ("run", true);
			
		}	
	}
}

private void ActivarMovimientoTanqueHangar()
{
	activarMovimientoTanqueHangar = true;
}

private void ActivarTanqueSimple()
{
	tanqueSimple = true;
}

private void comprobarPlayerView()
{
	RaycastHit hit;
	int mascara = 512 ;
	int Mask = ~mascara;
	float dist = Vector2.Distance(transform.position, player.position); 
	
	// Only a line whose first hit is the player's own 3D collider, with the player still in range,
	// leads to aiming and acting.
	if (Physics.Linecast (transform.position, player.position, out hit, Mask) && dist < rangoAtaque) 
	{
		
		Debug.DrawLine (transform.position, hit.point, Color.red);
		
		if(player.GetComponent<Collider>() == hit.collider)
		{
			calcularDireccion();
		}
		
	}
}

private void calcularDireccion()
{
	// Direccion is the unit vector to the player scaled by VelocidadEnemigo, so each frame moves
	// VelocidadEnemigo × deltaTime units.
	Direccion = player.position - transform.position;
	Direccion.Normalize();
	Direccion *= VelocidadEnemigo;
	
	if(PlayerPcAnimationManager._muerte != true)
		perseguirObjetivo();
}

private void perseguirObjetivo()
{
	if (playerVisto == true && playerPerdido == false) 
	{

		// Inside distancia the tank closes in instead of firing, but the object named "Enemy
		// Tanque (Torreta)" never moves and goes straight to the firing branch.
		if(Vector2.Distance(transform.position, player.position) < distancia  && gameObject.name != "Enemy Tanque (Torreta)")
		{
			SendMessage ("animarRun");
			transform.position += Direccion * Time.deltaTime; 
			// Rebuilding Direccion through a Vector2 sets its z to 0.
			Direccion = new Vector2(Direccion.x, Direccion.y);
		}
		
		else if (_disparando == false && playerVisto == true)
		{
			disparar();
		}
	}
}

private void disparar()
{
	// _disparando is set before the coroutine starts, so later Update frames cannot queue a second
	// sequence while this one runs.
	_disparando = true;
	StartCoroutine(armarFire());
	
}

IEnumerator armarFire()
{
	if(__enemyDead != true)
		SendMessage ("animarArmar");
	
	// Timeline: arming animation at 0, turret fire animation at 0.75 s, bullet spawned by Invoke
	// at 0.95 s, fire animation off at 1.08 s; each step re-checks __enemyDead in case the tank
	// died meanwhile.
	yield return new WaitForSeconds(0.75f);

	if(__enemyDead != true)
		SendMessage ("animarArmarOff");
	
	if(__enemyDead != true && playerVisto == true)
		enemyTanqueRotationFire.SendMessage ("animarFire");
	
	Invoke ("dispararBullet", 0.2f);
	
	yield return new WaitForSeconds(0.33f);

	if(__enemyDead != true)
		enemyTanqueRotationFire.SendMessage ("animarFireOff");
	

}



private void dispararBullet()
{
	
	if (playerVisto == true) 
	{	
		if(__enemyDead != true)
			instanciarBullet();
		
		// Integer Random.Range excludes its maximum, so the pause before the next shot is 3 or 4 s
		// on easy and 2 or 3 s otherwise, counted from the bullet.
		int i;
		
		if(VariablesGlobales.easy)
			i = Random.Range(3, 5);
		else
			i = Random.Range(2, 4);
		
		Invoke ("_disparandoFalse", i);
	} 
	
	else 
	{
		// Without a seen player, the cooldown ends at once so the next sequence can start straight
		// away.
		_disparandoFalse ();
	}
	
}

private void _disparandoFalse()
{
	_disparando = false;
}

//-------------
private void OnTriggerEnter2D(Collider2D other)
{
	// Only the object named "Enemy Tanque" reacts to these triggers; both player and enemy bullets
	// touching it are destroyed.
	if (gameObject.name == "Enemy Tanque") 
	{
		if ((other.gameObject.tag == "Bullet") || (other.gameObject.tag == "BulletEnemy")) 
			Destroy(other.gameObject);
		

		if ((__enemyDead == false) && (other.gameObject.tag == "Bullet")) 
		{
			impacto.Play();
			tanqueRojo.SetActive(true);
			Invoke ("tanqueRojoFalse", 0.1f);
			
			// With damageBullet 10, hits one to ten raise contador to 10 and update the damage
			// bar, and the eleventh hit runs the death steps.
			if (contador >= damageBullet)
			{
				gameObject.tag = "Untagged";
				enemyTanqueRotationFire.SetActive(false);
				colliders.SetActive (false);
				enemy.GetComponent<Collider2D>().isTrigger = false;
				GetComponent<Rigidbody2D>().isKinematic = true;
				enemy.SendMessage("enemyDead");
				
				if(tanqueAmarillo)
					tanqueAmarillo.SetActive(false);
				
				barraDamage.SetActive(false);
				
				__enemyDead = true;
			} 
			
			else 
			{
				contador++;
				barraDamage.SendMessage("BarraDamageBullet", contador);
			} 
		}
		
		// Touching a Caida trigger sends the player MuertePlayerConEasy while the run animation is
		// on, otherwise muertePlayer plus animarRunOff to the enemy; 0.1 s later,
		// ComprobarMuertePlayer raises the tank's sorting order to 110 if the player is dead.
		if(((other.gameObject.tag == "Caida") && (__enemyDead != true)))
		{
			if(enemyTanque.GetBool ("run") == true)
				_player.SendMessage ("MuertePlayerConEasy");
			
			else 
			{
				_player.SendMessage ("muertePlayer");
				enemy.SendMessage ("animarRunOff");
			}
			
			Invoke ("ComprobarMuertePlayer", 0.1f);
		}
		
	}
}

private void ComprobarMuertePlayer()
{
	if (PlayerPcAnimationManager._muerte == true)
		GetComponent<Renderer>().sortingOrder = 110;
}

void OnTriggerStay2D(Collider2D other)
{
	// Grenades and tank bullets kill the tank outright, ignoring contador, and the projectile is
	// destroyed; a tank bullet also shows the question sign after 1 s.
	if (other.gameObject.tag == "Granada") 
	{
		if(__enemyDead != true)
		{
		gameObject.tag = "Untagged";
		barraDamage.SetActive(false);
		enemy.SendMessage("enemyDead");
		
		if(tanqueAmarillo)
		tanqueAmarillo.SetActive(false);
		
		colliders.SetActive (false);
		enemy.GetComponent<Collider2D>().isTrigger = false;
		GetComponent<Rigidbody2D>().isKinematic = true;
		enemyTanqueRotationFire.SetActive(false);
		
		__enemyDead = true;
		
		Destroy (other.gameObject);
		}
		
	} 

	else if(other.gameObject.tag == "Bullet Tanque")
	{
		if(__enemyDead != true)
		{
			gameObject.tag = "Untagged";
			barraDamage.SetActive(false);
			enemy.SendMessage("enemyDead");
			
			if(tanqueAmarillo)
				tanqueAmarillo.SetActive(false);
			
			colliders.SetActive (false);
			enemy.GetComponent<Collider2D>().isTrigger = false;
			GetComponent<Rigidbody2D>().isKinematic = true;
			enemyTanqueRotationFire.SetActive(false);
			
			__enemyDead = true;
			
			Destroy (other.gameObject);

			Invoke("CartelTrue", 1f);
		}
	}
}

private void CartelTrue()
{
	cartelPregunta.SetActive(true);
	cartelPregunta.SendMessage("SpriteFadeOn");
}

private void tanqueRojoFalse()
{
	tanqueRojo.SetActive(false);
}

private void bunkerAmarilloTrue()
{
	tanqueAmarillo.SetActive(true);
}

private void bunkerAmarilloFalse()
{
	tanqueAmarillo.SetActive(false);
}

    private void instanciarBullet()
    {
		
		// The animator float is truncated to an int, so 4.7 selects case 4; each value from 1 to
		// 16 spawns the bullet at its own fixed offset around the tank, and any other value spawns
		// nothing.
		rotacionInt = (int)enemyTanque.GetFloat ("rotacion");
		
		switch (rotacionInt)
		{
		case 1:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x + 0.157f, transform.position.y + 0.66f), Quaternion.identity);
			break;
		case 2:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x + 0.5f, transform.position.y + 0.6f), Quaternion.identity);
			break;
		case 3:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x + 0.9f, transform.position.y + 0.45f), Quaternion.identity);
			break;
		case 4:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x + 1.08f, transform.position.y + 0.22f), Quaternion.identity);
			break;
		case 5:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x + 1.14f, transform.position.y ), Quaternion.identity);
			break;
		case 6:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x + 0.83f, transform.position.y - 0.22f), Quaternion.identity);
			break;
		case 7:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x + 0.51f, transform.position.y - 0.38f), Quaternion.identity);
			break;
		case 8:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x + 0.08f, transform.position.y - 0.43f), Quaternion.identity);
			break;
		case 9:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x - 0.26f, transform.position.y - 0.43f), Quaternion.identity);
			break;
		case 10:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x - 0.69f, transform.position.y - 0.32f), Quaternion.identity);
			break;
		case 11:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x - 1f, transform.position.y - 0.1f), Quaternion.identity);
			break;
		case 12:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x - 1.05f, transform.position.y + 0.105f), Quaternion.identity);
			break;
		case 13:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x - 0.95f, transform.position.y + 0.3f), Quaternion.identity);
			break;
		case 14:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x - 0.7f, transform.position.y + 0.47f), Quaternion.identity);
			break;
		case 15:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x - 0.43f, transform.position.y + 0.55f), Quaternion.identity);
			break;
		case 16:
			Instantiate (tanqueBullet, new Vector2 (transform.position.x - 0.135f, transform.position.y + 0.68f), Quaternion.identity);
			break;
		default:
			break;
		}
		
    }

    private void RunOff()
    {
		// Loop is cleared as well as the sound being stopped, so the engine sound stays off until
		// OnEnable sets it looping again.
		runAudio.loop = false;
		runAudio.Stop ();
    }

    private void ApagarObjeto()
    {
		this.gameObject.SetActive(false);
    }
}
