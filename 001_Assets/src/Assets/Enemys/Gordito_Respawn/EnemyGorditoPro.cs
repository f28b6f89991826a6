/*
 * A chasing enemy that walks toward the player when the line to it is clear. When RecuperarCamino
 * sends it back, it follows the children of zona as a route of waypoints. It explodes when it
 * comes within distancia of the player or is hit by a weapon. Update chooses between chasing and
 * returning, and calcularDireccion builds the velocity and, while chasing, passes it to
 * perseguirObjetivo, which does the moving. Death goes through enemyDead or the delayed Explotar:
 * both disable the collider, hide the shadow, show the blast object 0.2 seconds later and harm the
 * player according to distance.
 */
using UnityEngine;

public class EnemyGorditoPro : MonoBehaviour
{
		public Transform player;
		private Transform objetivo;
		public float VelocidadEnemigo;
		public float distancia;		
		private bool __enemyDead;
		private bool inmolar;
		private	bool perseguir = true;
		private	bool dentro = true;

		private Vector3 Direccion;
		public Transform zona;
		public Transform[] waypoint;
		private Vector3 direction;
		private Vector3 angle;
		private	float rot_z;
		private	float grados;		
		private SpriteRenderer SPR;
		private int numeroWaypoint;
		public AudioSource gorditoAudio;
		private Animator gorditoAnimator;

		public GameObject sombra;
		public GameObject ondaExpansiva;
		
		void Awake ()
		{	
				//Para que no de error en build
				if (!player) {
						player = GameObject.FindWithTag ("Player").transform;
				}

				inmolar = false;
				objetivo = transform;

				// The inspector array is replaced by zona's direct children in hierarchy order, so
				// the child order sets the route.
				int numerodewaypoings = zona.transform.childCount;
				waypoint = new Transform[numerodewaypoings];
				for (int i = 0; i < waypoint.Length; i++) {
						waypoint [i] = zona.transform.GetChild (i);
				}

				SPR = GetComponent<SpriteRenderer> ();
				gorditoAnimator = GetComponent<Animator> ();
		}

		void Update ()
		{	
				//PARO EL ENEMIGO SI ESTA MUERTO
				if (!__enemyDead) {
						// The mask keeps every layer except PlayerLayer, so colliders on that
						// layer never count as obstacles between the enemy and the player.
						int layerMask = ~(1 << LayerMask.NameToLayer ("PlayerLayer"));
						RaycastHit2D linea = Physics2D.Linecast (transform.position, player.position, layerMask);

						//AQUI VEO SI HAY OBSTACULOS EN LA POSICION DEL PLAYER,OBSTACULOS EN GENERAL
						if (linea.collider == null) {
								// A clear line turns chasing back on, but only while dentro is
								// true. RecuperarCamino clears dentro, and only DentroBool sets it
								// back.
								if (dentro) {
										perseguir = true;
								}
						}

						//SI NO HAY COLISION, SIGO AL PLAYER, SI NO VUELVO A SU POSICION ORIGINAL
						if (perseguir && dentro) {
								//SI NO VEO EL PLAYER ME PARO Y PERSIGO EL WAIPOINT RELACIONADO CON LA ZONA
								if (linea.collider != null) {
										// While blocked, the enemy keeps drifting along the last
										// Direccion, mirrored and with rotacion 4, instead of
										// recomputing its heading.
										transform.position += Direccion * Time.deltaTime;
										Direccion = new Vector2 (Direccion.x, Direccion.y);
										if (!SPR.flipX) {
												SPR.flipX = true;
										}
										gorditoAnimator.SetFloat ("rotacion", 4f);
								} else {
										//ME MUEVO HACIA EL PLAYER
										objetivo = player;
										calcularDireccion ();
										// Rotacion reads grados, which is computed at the end of
										// Update, so it uses the bearing from the previous frame.
										Rotacion ();
								}
						} else if (!perseguir && objetivo != waypoint [0]) {
								if (Vector2.Distance (transform.position, waypoint [numeroWaypoint].position) > distancia) {										//ME MUEVO HACIA EL WAIPOING RELACIONADO CON LA ZONA
										// perseguir is false here, so calcularDireccion only sets
										// Direccion and the next line does the move.
										calcularDireccion ();
										transform.position += Direccion * Time.deltaTime;
										Direccion = new Vector2 (Direccion.x, Direccion.y);
								} else if (numeroWaypoint < waypoint.Length) {
										// On reaching a waypoint the index advances, and after the
										// last one it resets to 0 and chasing resumes. For
										// example, with three children and RecuperarCamino(1), it
										// visits 1, then 2, then sets the index to 0 and perseguir
										// to true.
										if (numeroWaypoint != waypoint.Length - 1) {
												numeroWaypoint = numeroWaypoint + 1;
												objetivo = waypoint [numeroWaypoint];
										} else {
												numeroWaypoint = 0;
												perseguir = true;
										}												
								} else {
										numeroWaypoint = 0;
										perseguir = true;												
								}
						}
										
						// grados is the clockwise bearing from up to the target, because angle
						// points from the target to the enemy. A target straight above gives rot_z
						// -90 and grados 360, which wraps to 0. A target to the right gives rot_z
						// 180 and grados 90, one below gives 180, and one to the left gives 270.
						angle = transform.position - objetivo.position;
						angle.Normalize ();
						rot_z = Mathf.Atan2 (angle.y, angle.x) * Mathf.Rad2Deg;
						grados = (rot_z - 270) * -1;

						if (grados >= 360) {
								grados = grados - 360;
						}
				}
	
		}

		/// <summary>
		/// Direccion is the unit vector to objetivo scaled by VelocidadEnemigo. This method moves
		/// the enemy itself only when chasing and while PlayerPcAnimationManager._muerte is false.
		/// </summary>
		void calcularDireccion ()
		{				
				Direccion = objetivo.position - transform.position;																				
				Direccion.Normalize ();
				Direccion *= VelocidadEnemigo;

				if (!PlayerPcAnimationManager._muerte && perseguir) {
						perseguirObjetivo ();
				}
		}

		void perseguirObjetivo ()
		{				
				//AQUI HACE LA COMPRBACION DE SI ESTA PERSIGUIENDO AL PLAYER, SI HA CHOCADO CON EL
				//INMOLAMOS AL GORDITO
				if (Vector2.Distance (transform.position, player.position) > distancia) {
						// Farther than distancia, the enemy steps toward its target. Once within
						// it, the self-destruct starts, and only the first time.
						transform.position += Direccion * Time.deltaTime;
						Direccion = new Vector2 (Direccion.x, Direccion.y);
				} else if (!inmolar) {						
						InmolarGordito ();
						inmolar = true;
				}
				//CUANDO VUELVE DE LA COLISION CON EL PLAYER EL HALCON CONTINUA HACIA EL CAMINO
				if (objetivo != player) {
						// When the target isn't the player, the enemy takes a second step this
						// frame, which doubles its speed along that path.
						transform.position += Direccion * Time.deltaTime;
						Direccion = new Vector2 (Direccion.x, Direccion.y);
				}
		}

		/// <summary>
		/// Marks the enemy dead at once, which stops Update and Rotacion, and explodes 1.2 seconds
		/// later.
		/// </summary>
		void InmolarGordito ()
		{	
				if (!__enemyDead) {
						gorditoAnimator.SetBool ("idle", true);
						inmolar = true;
						__enemyDead = true;							
						Invoke ("Explotar", 1.2f);
				}
		}		

		void Explotar ()
		{				
				gorditoAnimator.SetBool ("explosion", true);				
				gorditoAudio.Play ();
				sombra.SetActive (false);
				Invoke ("OndaExpansiva", 0.2f);
				// enemyDead returns immediately here because InmolarGordito already set
				// __enemyDead, so this method performs the blast, sound, shadow and damage steps
				// itself.
				enemyDead ();
				GetComponent<PolygonCollider2D> ().enabled = false;
				SPR.flipX = false;
				// Damage depends on distance: under 1 unit the player gets muertePlayer, and from
				// 1 to under 1.5 it gets ejecutarCaida. For example, 1.2 units gives
				// ejecutarCaida, while 1.5 or more does nothing.
				if (Vector2.Distance (transform.position, player.position) < 1f) {		
						player.SendMessage ("muertePlayer");
				} else if (Vector2.Distance (transform.position, player.position) >= 1f) {					
						if (Vector2.Distance (transform.position, player.position) < 1.5f) {
								player.SendMessage ("ejecutarCaida");
						}
				}
		}

		void OndaExpansiva ()
		{
				ondaExpansiva.SetActive (true);
		}		

		void OnTriggerEnter2D (Collider2D other)
		{
				if (!__enemyDead) {
						// Any of these four weapon tags kills the gordito without the 1.2-second
						// delay, and the projectile itself is not destroyed here.
						if (other.gameObject.tag == "Bullet" || other.gameObject.tag == "Granada" || other.gameObject.tag == "Tnt" || other.gameObject.tag == "Bazoka") {
								enemyDead ();
								gorditoAnimator.SetBool ("explosion", true);							
						}
				}
		}
		
		/// <summary>
		/// Switches to return mode: chasing and dentro are cleared, and the route restarts at
		/// waypoint index way, which must lie inside the waypoint array.
		/// </summary>
		void RecuperarCamino (int way)
		{
				perseguir = false;
				dentro = false;
				numeroWaypoint = way;
				objetivo = waypoint [numeroWaypoint];
				calcularDireccion ();
		}

		void DentroBool ()
		{
				dentro = true;
		}

		void enemyDead ()
		{
				if (!__enemyDead) {
						__enemyDead = true;						
						sombra.SetActive (false);
						Invoke ("OndaExpansiva", 0.2f);
						gorditoAudio.Play ();
						SPR.flipX = false;
						GetComponent<PolygonCollider2D> ().enabled = false;
						if (Vector2.Distance (transform.position, player.position) < 1f) {		
								player.SendMessage ("muertePlayer");
						} else if (Vector2.Distance (transform.position, player.position) >= 1f) {					
								if (Vector2.Distance (transform.position, player.position) < 1.5f) {
										player.SendMessage ("ejecutarCaida");
								}
						}						
				}
		}
		
		void DesplazarEnemy ()
		{
		}		
		
		void Huir ()
		{				
		}				

		/// <summary>
		/// Maps grados to eight 45-degree sectors using five rotacion values. The left half, from
		/// 112.5 to 292.5, reuses 3, 4, 3 and 2 with the sprite mirrored, so grados 200 gives
		/// rotacion 4 mirrored.
		/// </summary>
		void Rotacion ()
		{		
				if (!__enemyDead) {		
						if (grados >= 0 && grados <= 22.5) {				
								if (SPR.flipX) {
										SPR.flipX = false;
								}
								gorditoAnimator.SetFloat ("rotacion", 0);
						} else if (grados > 22.5 && grados <= 67.5) {
								if (SPR.flipX) {
										SPR.flipX = false;
								}
								gorditoAnimator.SetFloat ("rotacion", 1);
						} else if (grados > 67.5 && grados <= 112.5) {
								if (SPR.flipX) {
										SPR.flipX = false;
								}
								gorditoAnimator.SetFloat ("rotacion", 2);
						} else if (grados > 112.5 && grados <= 157.5) {
								if (!SPR.flipX) {
										SPR.flipX = true;
								}
								gorditoAnimator.SetFloat ("rotacion", 3);
						} else if (grados > 157.5 && grados <= 202.5) {
								if (!SPR.flipX) {
										SPR.flipX = true;
								}
								gorditoAnimator.SetFloat ("rotacion", 4);
						} else if (grados > 202.5 && grados <= 247.5) {
								if (!SPR.flipX) {
										SPR.flipX = true;
								}
								gorditoAnimator.SetFloat ("rotacion", 3);
						} else if (grados > 247.5 && grados <= 292.5) {
								if (!SPR.flipX) {
										SPR.flipX = true;
								}
								gorditoAnimator.SetFloat ("rotacion", 2);
						} else if (grados > 292.5 && grados <= 337.5) {
								if (SPR.flipX) {
										SPR.flipX = false;
								}
								gorditoAnimator.SetFloat ("rotacion", 1);
						} else if (grados > 337.5 && grados <= 360) {
								if (SPR.flipX) {
										SPR.flipX = false;
								}
								gorditoAnimator.SetFloat ("rotacion", 0);
						}
				}		
		}

    void PermisoGranada() { }
}
