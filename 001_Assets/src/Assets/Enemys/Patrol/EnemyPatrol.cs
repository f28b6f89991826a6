/*
 * A flying patrol enemy that loops through four waypoints, pausing tiempoEspera seconds at each.
 * It fires a bullet when the player is within rangoAtaque, with a two- or three-second cooldown.
 * Each Update first advances the waypoint when close enough; then calcularDireccion scales the
 * velocity by distance to the player, and perseguirObjetivo moves and shoots, but only while
 * PlayerPcAnimationManager._muerte is false. Once that flag is set and the player is in range, it
 * plays a one-time talk animation and spawns the talk prefab above itself. enemyDead plays a
 * random death clip, turns off movement, collision and bullets, and disables the animator after
 * timeAnimation seconds.
 */
using UnityEngine;

public class EnemyPatrol : MonoBehaviour
{
		/// <summary>
		/// Configuraciones publicas
		/// </summary>
		public Animator enemyAnimador;
		public float timeAnimation = 0.4f;
		public Transform player;		
		public float altura = 1.25f;
		bool muertePlayer;	
		private float enemyTalk = 0.2f;
		public float tiempoEspera = 1f;
		public float VelocidadEnemigo = 1f;
		public float distancia = 0.2f;
		public float rangoAtaque = 7.5f;
		public GameObject enemy;
		public GameObject enemyTalkPrefabs;  
		private bool __enemyDead;		
		private bool w4w1;
		private bool _disparando;
		private bool _calcularDireccionActiva;
				


		//Posiciones Waypoint
		public Transform waypoint1;
		public Transform waypoint2;
		public Transform waypoint3;
		public Transform waypoint4;

		//Variables vuelo enemigo
		private Vector3 Direccion;
		private Transform siguienteWaypoint;
		
		//Disparo Enemigo
		public GameObject enemyBullet;
		
		private float contador;
		
		private Transform WayPoints;
		private int opcion;
		private string _opcion;

		//Sombra del enemigo
		private GameObject sombraEnemigo;	

		//	Audio Muerte----------------------
		private AudioSource muerteAudio;
		public AudioClip[] muerteClip;	
		private SpriteRenderer SPR;
		//--------------------------------------

		
	void Awake ()
		{			
				if (!enemyAnimador) {
						enemyAnimador = GetComponent<Animator> ();
				}
				//Para que no de error en build
				if (!player) {
						// When player is unset, the target becomes the object tagged Caida, not
						// the one tagged Player.
						player = GameObject.FindWithTag ("Caida").transform;
				}
			
				_disparando = false;
				siguienteWaypoint = waypoint1;
				// The enemy object's collider stays a trigger for its first 3 seconds.
				Invoke ("ColliderTriggerOn", 3f);

				// A child named exactly "sombra enemigos" must exist.
				sombraEnemigo = transform.FindChild ("sombra enemigos").gameObject;
				muerteAudio = GetComponent<AudioSource> ();
				SPR = GetComponent<SpriteRenderer> ();
		}
	
		void Update ()
		{
				//CUANDO EL ENEMIGO ESTE A UNA CERTA DISTANCIA HABLARA
				if (Vector2.Distance (transform.position, player.position) < rangoAtaque && !muertePlayer && PlayerPcAnimationManager._muerte) {					
						// This block runs once, because muertePlayer is set below and nothing in
						// this class clears it.
						Invoke ("enemyTalkAnimation", enemyTalk);

						if (enemyAnimador.enabled) {
								Instantiate (enemyTalkPrefabs, new Vector3 (transform.position.x, transform.position.y + altura, 0), Quaternion.identity);
						}

						muertePlayer = true;
				}
	
				comprobarSiguienteWaypoint ();
				calcularDireccion ();			
		}
	
		void comprobarSiguienteWaypoint ()
		{
				// Time only counts while the enemy is within 0.2 units, and the counter resets
				// after each advance, so each stop lasts just over tiempoEspera seconds.
				if (Vector3.Distance (transform.position, siguienteWaypoint.position) < .2) {
						contador = contador + Time.deltaTime;
						// The checks run from waypoint4 down, so each one sees the already-updated
						// value and advances only one step. At waypoint2, for example, only the
						// waypoint2 check matches and moves on to waypoint3. After the step from 4
						// to 1, w4w1 stops the last check from jumping straight on to waypoint2.
						if (contador > tiempoEspera) {
								//AQUI HE METIDO UN W4W1 PORQUE SI NO le pilla la misma direccion
								if (siguienteWaypoint == waypoint4) {
										siguienteWaypoint = waypoint1;
										w4w1 = true;
								}
								if (siguienteWaypoint == waypoint3) {
										siguienteWaypoint = waypoint4;
								}
								if (siguienteWaypoint == waypoint2) {
										siguienteWaypoint = waypoint3;
								}
								if (siguienteWaypoint == waypoint1 && !w4w1) {
										siguienteWaypoint = waypoint2;
								}
								w4w1 = false;
								contador = 0;
						}
				}
		}

		void calcularDireccion ()
		{
				//CALCULA LA POSICION DEL HACIA DONDE VA EL HALCON
				Direccion = siguienteWaypoint.position - transform.position;			
				Direccion.Normalize ();
							
				//CUANDO LA DISTANCIA ES LA CIERTA PARA PERSEGUIR EL PLAYER, BAJO LA VELOCIDA DURANTE SEGUNDO Y MEDIO						
				if (Vector2.Distance (transform.position, player.position) > rangoAtaque) {
						// Outside attack range the enemy creeps at 0.25 units per second, and
						// inside it flies at VelocidadEnemigo. With the defaults, a player 10
						// units away gives 0.25 and one 5 units away gives 1.
						float lentitudHalcon = 0.25f;
						Direccion *= lentitudHalcon;
				} else {
						Direccion *= VelocidadEnemigo;
				}

				if (!PlayerPcAnimationManager._muerte) {
						perseguirObjetivo ();
				}

		}

		void perseguirObjetivo ()
		{	
				//NOS MUEVE EL HALCON
				if (Vector2.Distance (transform.position, siguienteWaypoint.position) > distancia) {
						// Movement stops within distancia of the waypoint, which at the default
						// 0.2 matches the 0.2 used to start the wait.
						transform.position += Direccion * Time.deltaTime;
						Direccion = new Vector2 (Direccion.x, Direccion.y);
				}
			
				//AQUI ESTA LA COMPROBACION SI SE ACOCERCA EL PLAYER Y DISPARAR
				if (Vector2.Distance (transform.position, player.position) < rangoAtaque && !_disparando) {
						// _disparando stays true until _disparandoFalse runs, so only one shot is
						// fired per cooldown.
						disparar ();
				}
		}

		void disparar ()
		{
				//habilido de nuevo la animacion, dispara y se vuelve a cerrar
				_disparando = true;					
				dispararBullet ();
		}	
		
		void dispararBullet ()
		{			
				//disparamos bullet
				Instantiate (enemyBullet, new Vector2 (transform.position.x, transform.position.y), Quaternion.identity);
				// The integer range gives 2 or 3 seconds before another shot is allowed.
				int _cadencia = Random.Range (2, 4);
				Invoke ("_disparandoFalse", _cadencia);
		}
	
		void _disparandoFalse ()
		{
				//volvemos a cerrar la animacion
				_disparando = false;
		}

		/// <summary>
		/// Ends the 3-second window set up in Awake by making the enemy's collider solid.
		/// </summary>
		void ColliderTriggerOn ()
		{
				enemy.GetComponent<Collider2D> ().isTrigger = false;
		}

		void enemyTalkAnimation ()
		{					
				// Clears the run flags and unmirrors the sprite before switching the animator to
				// muertePlayer.
				if (SPR.flipX) {
						SPR.flipX = false;
				}
				enemyAnimador.SetBool ("idle", false);
				enemyAnimador.SetBool ("run", false);
				enemyAnimador.SetBool ("muertePlayer", true);
	
		}
		/// <summary>
		/// up_Run through down_Run set run and a rotacion index from 0 to 4. left1_Run, left_Run
		/// and down1_Run mirror the sprite to reuse indices 1 to 3, which up1_Run, right_Run and
		/// right1_Run use unmirrored, and all of them are ignored after death.
		/// </summary>
		void up_Run ()
		{	
				if (!__enemyDead) {
						if (SPR.flipX) {
								SPR.flipX = false;
						}
						enemyAnimador.SetBool ("idle", false);
						enemyAnimador.SetBool ("run", true);
						enemyAnimador.SetFloat ("rotacion", 0);
				}
 
		}
		
		void left1_Run ()
		{
				if (!__enemyDead) {		
						SPR.flipX = true;
						enemyAnimador.SetBool ("idle", false);
						enemyAnimador.SetBool ("run", true);
						enemyAnimador.SetFloat ("rotacion", 1);
				}
		}
		
		void left_Run ()
		{
				if (!__enemyDead) {		
						SPR.flipX = true;
						enemyAnimador.SetBool ("idle", false);
						enemyAnimador.SetBool ("run", true);
						enemyAnimador.SetFloat ("rotacion", 2);
				}
		}
		
		void down1_Run ()
		{	if (!__enemyDead) {
						SPR.flipX = true;
						enemyAnimador.SetBool ("idle", false);
						enemyAnimador.SetBool ("run", true);
						enemyAnimador.SetFloat ("rotacion", 3);
				}
		}
		
		void up1_Run ()
		{
				if (!__enemyDead) {		
						if (SPR.flipX) {
								SPR.flipX = false;
						}
						enemyAnimador.SetBool ("idle", false);
						enemyAnimador.SetBool ("run", true);
						enemyAnimador.SetFloat ("rotacion", 1);
				}
		}
		
		void right_Run ()
		{	if (!__enemyDead) {
						if (SPR.flipX) {
								SPR.flipX = false;
						}
						enemyAnimador.SetBool ("idle", false);
						enemyAnimador.SetBool ("run", true);
						enemyAnimador.SetFloat ("rotacion", 2);
				}
		}
		
		void right1_Run ()
		{	if (!__enemyDead) {
						if (SPR.flipX) {
								SPR.flipX = false;
						}
						enemyAnimador.SetBool ("idle", false);
						enemyAnimador.SetBool ("run", true);
						enemyAnimador.SetFloat ("rotacion", 3);
				}
		}
		
		void down_Run ()
		{	
				if (!__enemyDead) {			
						if (SPR.flipX) {
								SPR.flipX = false;
						}
						enemyAnimador.SetBool ("idle", false);
						enemyAnimador.SetBool ("run", true);
						enemyAnimador.SetFloat ("rotacion", 4);
				}
		}

		void enemyDead ()
		{
				// seleccionar clip aleatorio				
				int opcion = Random.Range (0, muerteClip.Length);
				// Random.Range with ints excludes the upper bound, so any clip in muerteClip can
				// be picked.
				muerteAudio.clip = muerteClip [opcion];
				if (!muerteAudio.isPlaying) {
						muerteAudio.Play ();
				}
				// Setting __enemyDead makes the run methods ignore later animation calls.
				tag = "Finish";
				__enemyDead = true;
				GetComponent<Renderer> ().sortingOrder = 8;
				sombraEnemigo.SetActive (false);		
				// These components are fetched from the enemy object, so it must carry
				// EnemyPatrol, a Collider2D and DestroyEnemyBullet.
				enemy.GetComponent<EnemyPatrol> ().enabled = false;
				enemy.GetComponent<Collider2D> ().enabled = false;
				enemyAnimador.SetBool ("run", false);
				enemyAnimador.SetBool ("idle", false);
				enemyAnimador.SetBool ("muertePlayer", false);	
				enemyAnimador.SetBool ("muerte", true);
				enemy.GetComponent<DestroyEnemyBullet> ().enabled = false;	
				// The death animation gets timeAnimation seconds to play before pararAnimador
				// disables the animator.
				Invoke ("pararAnimador", timeAnimation);	
	
		}
	
		void pararAnimador ()
		{
				enemy.GetComponent<Animator> ().enabled = false;
		}
}
