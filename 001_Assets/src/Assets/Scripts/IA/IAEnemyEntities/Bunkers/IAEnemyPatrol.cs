/*
 * Moves an enemy around four waypoints in a loop and switches to attacking when the player is
 * within rangoAtaque. In attack mode a 3D linecast checks line of sight. With a clear line, the
 * enemy heads for the player, stops once within distancia, and fires on a random cooldown. Without
 * one, it keeps moving along its last direction. A bullet collision or an overlapping Granada
 * object disables the linked enemy's collider and sends it enemyDead.
 */
using UnityEngine;

public class IAEnemyPatrol : MonoBehaviour {
	public Transform player;
	public Transform waypoint1;
	public Transform waypoint2;
	public Transform waypoint3;
	public Transform waypoint4;
	public GameObject enemyBullet;
	public GameObject enemy;

	public float rangoAtaque = 10.0f;
	public float VelocidadEnemigo = 1f;
	public GameObject colliders;
	public float distancia = 10.0f;
	public float tiempoEspera = 2.0f;

	private bool w4w1;
	private bool __enemyDead;
	private bool _disparando;
	private float tiempo;
	private Vector3 Direccion;
	private Transform objetivo;
	private Transform siguienteWaypoint;
	private string estado;
	private float contador;


	
	void Awake () {
		estado = "PATRULLAR";
		siguienteWaypoint = waypoint1;
		if (!player){
			player = GameObject.FindWithTag("PlayerWeapon").transform;
		}
		_disparando = false;
	}
	
	void Update () 

	{
		
		if(!PlayerPcAnimationManager._muerte)
		{
			
			if (Vector2.Distance (transform.position, player.position) < rangoAtaque) 
			{
				
				objetivo = player;
				estado = "ATACAR";
				comprobarPlayerView ();
			} 
			else
			{
				objetivo = siguienteWaypoint;
				estado = "PATRULLAR";
			}
		}
		
		// When the player is dead, the state from the last frame is kept, so patrolling continues
		// only if it was already under way.
		if (estado == "PATRULLAR") 
		{
			comprobarSiguienteWaypoint ();
			calcularDireccion ();
		}
		
	}
	void comprobarSiguienteWaypoint() 
	{
		
		if((objetivo = siguienteWaypoint))
			if(Vector3.Distance(transform.position, objetivo.position) < 1f) 
		{ // distancia del enemigo a SiguienteWaypoint < 1. Comprobar si llego al punto de control
			// The enemy waits tiempoEspera seconds within 1 unit of the waypoint before advancing.
			contador = contador+Time.deltaTime;
			if(contador > tiempoEspera)
			{
				// Checks run from waypoint4 downward so a later check does not repeat an advance:
				// 2 becomes 3, 3 becomes 4, and 4 wraps to 1 with w4w1 set so the waypoint1 check
				// does not push it on to 2.
				if(siguienteWaypoint == waypoint4) // Comprobar si el siguiente waypoint es iguales a waypoint todo empieza igual para los 4
					{
					siguienteWaypoint = waypoint1; // lo inciamos ,con Waypoint1
					w4w1 = true;
				}
				if(siguienteWaypoint == waypoint3)
					{
					siguienteWaypoint = waypoint4;
				}
				
				if(siguienteWaypoint == waypoint2)
				{
					siguienteWaypoint = waypoint3;
				}
				if(siguienteWaypoint == waypoint1 && ! w4w1) 
				{
					siguienteWaypoint = waypoint2;
				}
				w4w1 = false;
				contador = 0;
			}
		}
	}
	
	void comprobarPlayerView() 
	{
		RaycastHit hit;

		LayerMask _mask = 512;
		_mask = ~(int)_mask; // inverted


		if (Physics.Linecast (transform.position, player.position, out hit,(int)_mask))
		{
			
			Debug.DrawLine (transform.position, hit.point, Color.red);
			
			if (player.GetComponent<Collider> () == hit.collider) 
			{
				calcularDireccion ();
				
			} 
			else if (player.GetComponent<Collider> () != hit.collider)
			{
				
				// Without sight of the player, the enemy keeps moving along the direction computed
				// on an earlier frame.
				transform.position += Direccion * Time.deltaTime;
			}
		}
	}
	
	void calcularDireccion() 
	{
		
		Direccion = objetivo.position - transform.position;
		Direccion.Normalize ();
		// Normalizing and then scaling makes each step VelocidadEnemigo units per second, 1 by
		// default.
		Direccion *= VelocidadEnemigo; 
		if(!PlayerPcAnimationManager._muerte)
		{
			perseguirObjetivo ();
		}
	}

	void perseguirObjetivo() 
	{
		
		// In attack mode the enemy only closes in while it is farther than distancia from the
		// player.
		if (Vector3.Distance (transform.position, player.position) > distancia && estado == "ATACAR") 
		{
			transform.position += Direccion * Time.deltaTime;
			Direccion = new Vector3 (Direccion.x, Direccion.y, 0.0f);
			

		} 
		else if (estado == "PATRULLAR") 
		{
			
			transform.position += Direccion * Time.deltaTime;
			Direccion = new Vector3 (Direccion.x, Direccion.y, 0.0f);
		}
		if (!_disparando && objetivo == player) 
		{
			disparar ();
		}
	}

	void disparar()
	{
		_disparando = true;
		dispararBullet ();
		
	}
	void dispararBullet()
	{
		
		Instantiate (enemyBullet, new Vector3 (transform.position.x, transform.position.y, 0.0f), Quaternion.identity);
		// The cooldown is 3 to 5 whole seconds because the int upper bound is exclusive.
		int _randomTime = UnityEngine.Random.Range(3, 6);
		Invoke("_disparandoFalse", _randomTime);
	}

	void _disparandoFalse()
	{
		_disparando = false;
	}

	void OnCollisionEnter2D(Collision2D other) {

		if (!__enemyDead && other.gameObject.tag == "Bullet") {
			
			enemy.GetComponent<Collider2D>().enabled = false;
			enemy.SendMessage ("enemyDead");
			__enemyDead = true;
		}
	}
	void OnTriggerStay2D(Collider2D other){
		// This runs on each frame of overlap; __enemyDead limits the kill to once.
		if(other.gameObject.tag == "Granada" && !__enemyDead)
		{
			
			enemy.GetComponent<Collider2D>().enabled = false;
			enemy.SendMessage ("enemyDead");
			__enemyDead = true;
		}
	}

	void Huir(){
	}
}
