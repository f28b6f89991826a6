/*
 * Moves an enemy toward the player when within rangoAtaque and back toward the inicio point
 * otherwise, firing at the player on a random cooldown. Update chooses the target,
 * comprobarPlayerView lets the enemy re-aim only with a clear line of sight, and calcularDireccion
 * and perseguirObjetivo share the Direccion vector. A bullet collision or grenade overlap switches
 * off the enemy's colliders and sends it enemyDead.
 */
using UnityEngine;

public class IAEnemyRespawnBasic : MonoBehaviour {
public Transform player;
private Transform objetivo;
public Transform inicio;
public GameObject enemyBullet;
public float VelocidadEnemigo, distancia, rangoAtaque = 10f;
public GameObject enemy;
private Vector3 Direccion;
private GameObject colliders;
private bool _disparando, __enemyDead;
private float tiempo;

// Use this for initialization
private void Start()
{
	// Start runs after Awake, so inicio has already been looked up by tag by the time it becomes
	// the first target.
	objetivo = inicio;
}

private void Awake() 
{
	_disparando   = false;

	if(!player)
		player    = GameObject.FindWithTag ("PlayerWeapon").transform;

	if(!inicio)
		inicio    = GameObject.FindWithTag ("Respawn9").transform;

	colliders     = transform.FindChild("Colliders").gameObject;
}

// Update is called once per frame
private void Update () 
{
	if (PlayerPcAnimationManager._muerte != true) 
	{
		float dist = Vector2.Distance(transform.position, player.position);

		if(dist<rangoAtaque)
		{
			objetivo = player;
			comprobarPlayerView();
		}
		else
		{
			objetivo = inicio;
			calcularDireccion();
		}
	}
}

private void comprobarPlayerView()
{
	RaycastHit hit;
	int mascara = 512 ;
	// Inverting the mask makes the linecast test every layer except the one bit set in mascara.
	int Mask = ~mascara;
	
	if (Physics.Linecast (transform.position, player.position, out hit, Mask)) 
	{
		Debug.DrawLine(transform.position, hit.point, Color.red);
		
		if(player.GetComponent<Collider>() == hit.collider)
		{
			calcularDireccion();
		}

		else if(player.GetComponent<Collider>()!= hit.collider)
		{
			// With the view blocked, Direccion is not recomputed, so the enemy keeps drifting
			// along the last direction it was given.
			transform.position += Direccion * Time.deltaTime; 
		}
	}
}

private void calcularDireccion()
{
	Direccion = objetivo.position - transform.position;
	Direccion.Normalize();
	Direccion *= VelocidadEnemigo;
	
	if(PlayerPcAnimationManager._muerte != true)
		perseguirObjetivo();
}

private void perseguirObjetivo()
{
	// The distance is always measured to the player, even while heading back to inicio; with
	// distancia 3 the enemy stops moving once within 5 units of the player.
	if(Vector3.Distance(transform.position, player.position) > distancia + 2)
	{
		transform.position += Direccion * Time.deltaTime; 
		Direccion = new Vector3(Direccion.x, Direccion.y, 0);
	}

	if (_disparando == false && objetivo == player)
	{
		disparar();
		
	}
}
//----------------------------------------------
private void disparar()
{
	_disparando = true;
	
	dispararBullet();
}

private void dispararBullet()
{
	Instantiate(enemyBullet, new Vector3(transform.position.x, transform.position.y, 0) , Quaternion.identity);
	
	// Integer Random.Range excludes the upper bound, so the cooldown is 3, 4 or 5 seconds before
	// _disparandoFalse allows another shot.
	int i = Random.Range(3, 6);
	
	Invoke ("_disparandoFalse", i);
	
}

private void _disparandoFalse()
{
	_disparando = false;
}
//---------------------------------------------

private void OnCollisionEnter2D(Collision2D other)
{
	// __enemyDead makes a bullet hit count only once; the grenade handler below runs its steps
	// without checking it.
	if ((__enemyDead == false) && (other.gameObject.tag == "Bullet"))
	{
		enemy.GetComponent<Collider2D>().enabled = false;
		enemy.SendMessage ("enemyDead");
		colliders.SetActive (false);
		__enemyDead = true;
		
	}
}
//-----------------
private void OnTriggerStay2D(Collider2D other)
{
	if (other.gameObject.tag == "Granada") 
	{
		enemy.GetComponent<Collider2D>().enabled = false;
		enemy.SendMessage ("enemyDead");
		colliders.SetActive (false);
        __enemyDead = true;
		
	}
	
}
}
