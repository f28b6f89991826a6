/*
 * Runs one enemy as a state machine keyed by the string estado ("idle", "patrullar", "atacar",
 * "granada", and "muerte" once dead). FixedUpdate tests line of sight to the player and steps
 * ComprobarSwitch. Update walks a four-point waypoint loop and shoots on a random cadence or
 * throws a grenade. Shared flags such as _idle, huir, sorprendido, _sinCabeza and __enemyDead gate
 * movement, shooting and facing across all methods. Many methods run only through Invoke by their
 * string name, so renaming one stops its timer without any compile error.
 */
using UnityEngine;

public class EnemyRespawn : MonoBehaviour {

	public Animator enemyAnimador; 

	public Transform player;
	public float altura = 1.25f;
	/// <summary>
	/// Delay in seconds before enemyTalkAnimation runs once Update notices the player's death.
	/// </summary>
	float enemyTalk = 0.2f;

	bool muertePlayer;

	/// <summary>
	/// Set only at the end of the normal death path; almost every method checks it to stop
	/// movement, shooting, blood and state changes.
	/// </summary>
	bool __enemyDead;

	public float tiempoEspera = 1f; 

	public float VelocidadEnemigo = 0.6f;
	public float distancia = 0.2f;
	public float rangoAtaque = 7.5f;
	/// <summary>
	/// True only during the wrap from waypoint 4 to waypoint 1, so the waypoint-1 check later in
	/// the same pass does not move straight on to waypoint 2.
	/// </summary>
	bool w4w1;
	/// <summary>
	/// True while the next shot is pending; the invoked _disparandoFalse clears it.
	/// </summary>
	bool _disparando; 
	bool _calcularDireccionActiva; 

	GameObject enemy;

	public GameObject enemyTalkPrefabs;

	public Transform waypoint1;
	public Transform waypoint2;
	public Transform waypoint3;
	public Transform waypoint4;

	public Transform waypoint1Alt;
	public Transform waypoint2Alt;
	public Transform waypoint3Alt;
	public Transform waypoint4Alt;


	/// <summary>
	/// Route in use; it starts as the main route and may be swapped for the Alt set or altWaypoint
	/// when a loop ends.
	/// </summary>
	private Transform waypoint1Seleccionado;
	private Transform waypoint2Seleccionado;
	private Transform waypoint3Seleccionado;
	private Transform waypoint4Seleccionado;

	public GameObject enemyBullet;
	public int frecuenciaMinima = 3;
	public int frecuenciaMaxima = 6;

	Vector3 Direccion;
	/// <summary>
	/// The point the enemy actually walks toward; objetivo only drives the range checks and facing.
	/// </summary>
	Transform siguienteWaypoint;
	float contador;
	Transform WayPoints; 
	int opcion;
	string _opcion;

	GameObject sombraEnemigo;
	public AudioSource muerteAudio; 
	public AudioClip[] clipMuerteAudio; 

	public bool muerteEspectacular = true;

	/// <summary>
	/// Besides the four states handled in ComprobarSwitch, the normal death path sets "muerte",
	/// which no branch matches, so the state machine does nothing once it is set.
	/// </summary>
	public string estado = "idle"; 
	bool huir;
	bool _idle; 

	public GameObject puntero;

	GameObject actitud; 
	GameObject exclamacion;

	Transform myTransform;
	SpriteRenderer SPR;
	public Transform[] altWaypoint;

	/// <summary>
	/// 0 while alive and unhurt; enemyDead sets the death type from 1 to 5, where 3 starts the
	/// headless phase and 4 the limb-scatter death.
	/// </summary>
	int opcion2; 
	bool _sinCabeza;

	public GameObject sangreEnemy;

	public AudioClip cabezaEnemy; 
	bool cabezaReventada; 

	public GameObject[] miembrosEnemy; 
	public AudioSource miembrosAudio; 
	public AudioClip[] miembrosClip; 

	public GameObject pisadaSangre;


	public float finSorprendido ;//15f
	bool sorprendido;
	public GameObject exclamacion2;
	public GameObject coliderEnemyFinish;
	bool playerNoVisible;
	float contadorPlayerNoVisto; 
	float contadorPatrullar;
	float contadorIdle;
	/// <summary>
	/// Reference for the range checks in FixedUpdate, Update and DetectarAnimacion; switches
	/// between the player and siguienteWaypoint.
	/// </summary>
	Transform objetivo;


	bool bocadilloSorprendido;
	/// <summary>
	/// Length of the current idle or patrol phase. It starts at 0, so the first idle step already
	/// exceeds it and switches to patrol, except for "Enemy Meando".
	/// </summary>
	float estancia;


	bool lanzarGranada;
	bool lanzada;
	/// <summary>
	/// Written only by PermisoGranada; while false, patrol never schedules OpcionGranada.
	/// </summary>
	bool permisoParaLanzarGranada; 
	public GameObject granadaEnemy;

	/// <summary>
	/// Once AlternativoWaypoint sets it, the random route choice at waypoint 4 is skipped and the
	/// altWaypoint route is kept.
	/// </summary>
	bool cambiarRuta;
	int opcion4;



	void Awake () {

		// Comparing with false uses Unity's object-to-bool conversion, so this is true for an
		// unassigned prefab; "Enemy Meando" is exempt from the blood and head checks.
		if (sangreEnemy == false && gameObject.name != "Enemy Meando") {
			Debug.Log  ("Añade El Prefab Sangre Enemy a este Enemy = " + gameObject.name);
		}
		if (cabezaEnemy == null && gameObject.name != "Enemy Meando") {
			Debug.Log ("Añade El Clip de Audio RevientaCabezaEnemy a = " + gameObject.name);
		}
		if (coliderEnemyFinish == null) {
			Debug.Log ("Añade Colider EnemyFinish en " + gameObject.name);
		}
			
		if (muerteAudio == null) {
			muerteAudio = GetComponent<AudioSource> (); 
		}
		// With a gamepad detected, the "Puntero" object is sent RefrescarLista when this enemy
		// wakes.
		if (DetectJoystickPC.mandoDetectado) {
			puntero = GameObject.FindWithTag ("Puntero");
			if (puntero != null) {
				puntero.SendMessage ("RefrescarLista");
			}
		}

		//sonidos muerte
		float originalvol =muerteAudio.volume;
		// Scales the inspector volume once by the saved "fx" setting, e.g. 0.8 × 0.5 = 0.4.
		// PlayerPrefs.GetFloat returns 0 for a missing key, which mutes the death sound.
		float myvol = originalvol * (PlayerPrefs.GetFloat ("fx"));
		muerteAudio.volume = myvol;
		//animacion
		if (!enemyAnimador) {
			enemyAnimador = GetComponent <Animator> ();
		}
		if (!player) {
			player = GameObject.FindWithTag ("Player").transform ;
		}
		_disparando = false; 
		// Patrol starts at the first point of the main route.
		siguienteWaypoint = waypoint1;
		// After 3 s the collider stops being a trigger, and the BoxCollider2D is switched on after
		// 0.2 s.
		Invoke ("ColliderTriggerOn", 3f);
		// FindChild returns null for an absent child, and the .gameObject access then throws, so
		// these three child names must exist under the enemy.
		sombraEnemigo = transform.FindChild ("sombra enemigos").gameObject ;

		if (clipMuerteAudio.Length == 0) {
			Debug.Log ("Debes Añadir los Clip de Audio Muerte en el Inspector");
		}
		enemy = gameObject;
		actitud = transform.FindChild ("Collider Actitud").gameObject; 
		huir = false;
		_idle = false ;
		exclamacion = transform.FindChild ("Bocadillo Exclamacion").gameObject; 
		if(gameObject.name != "Enemy Meando" && miembrosEnemy == null &&  muerteEspectacular == true ) {
			Debug.Log ("Añade las Particulas de EnemiMiembros al inspector del objeto = " + gameObject.name );
		}
		myTransform = transform;
		// Starts facing down, the same value down_Run sets.
		enemyAnimador.SetFloat ("rotacion", 4f);
		SPR = GetComponent<SpriteRenderer> (); 
		if (altWaypoint.Length != 0) {
			// Makes the parent of the first alternative waypoint a root object, so the alternative
			// route keeps its world position instead of following its former parent.
			GameObject altWayPoint1 = altWaypoint [0].parent.gameObject; // coge el parent del primer objeto que es WayPoints
			altWayPoint1.transform.parent = null; 			 // lo desliga del objeto
		}
		cabezaReventada = false; 

		Invoke ("ActivarCollider", 0.2f); 

		waypoint1Seleccionado = waypoint1;
		waypoint2Seleccionado = waypoint2;
		waypoint3Seleccionado = waypoint3;
		waypoint4Seleccionado = waypoint4;


		// objetivo must be set before the first FixedUpdate, which reads objetivo.position.
		objetivo = player; 



	}
		

	void ActivarCollider (){
		GetComponent<BoxCollider2D> ().enabled = true; 
	}

	void FixedUpdate() {


		// Sight is tested and the state machine runs only within rangoAtaque + 3 of objetivo (10.5
		// units with the default 7.5); further away the state is held.
		if (Vector3.Distance (myTransform.position, objetivo.position) < rangoAtaque+3f) {
			// Mask of every layer except "Default", so colliders on Default never block the line.
			int layerMask = 1 << LayerMask.NameToLayer ("Default"); 
			layerMask = ~layerMask; 

			if (!_sinCabeza && !__enemyDead && !sorprendido) {
				// True when the 2D linecast to the player hits any collider on a non-Default
				// layer. Headless, dead or surprised enemies skip this and the state machine, so
				// those states hold until their own timers end.
				playerNoVisible = Physics2D.Linecast 
					(myTransform.position, player.position, layerMask) ;
				ComprobarSwitch (); 
			
			}

		}	


		// Facing updates every physics step, whatever the sight result.
		DetectarAnimacion ();
	}

	//DetectAnimacion
	void DetectarAnimacion (){
		
		RaycastHit hit; 
		// Unlike the 2D sight test, this is a 3D Physics linecast; the name of the first collider
		// hit on the line to objetivo picks the facing. Nothing changes if the player is dead, the
		// state is idle, or the name is not one of the eight.
		if (Vector3.Distance (myTransform.position, objetivo.position) < rangoAtaque) {
			if (!PlayerPcAnimationManager._muerte && estado != "idle")
			if (Physics.Linecast (myTransform.position, objetivo.position, out hit))
				switch (hit.collider.name) {
				case "Down": 
					down_Run ();
					break;
				case "Left":
					left_Run ();
					break;
				case "Right 1":
					right1_Run ();
					break;
				case "Left 1":
					left1_Run ();
					break;
				case "Up":
					up_Run ();
					break;
				case "Up 1":
					up1_Run ();
					break;
				case "Right":
					right_Run ();
					break;
				case "Down 1":
					down1_Run ();
					break;
				default:
					break;
				}
		}
	}

	// ComprobarSwitch
	void ComprobarSwitch (){

		// Called from FixedUpdate, so each Time.deltaTime counter below advances by the fixed
		// timestep per physics step.
		switch (estado) {
		case "idle":
			tiempoEspera = 0f;

			//que el gameObject no sea el Enemy del Meador 
			if (!playerNoVisible && estado == "idle" ) {
				if (gameObject.name != "Enemy Meando") {
					enemyAnimador.SetBool ("patrullar", false);
					enemyAnimador.SetBool ("sorprendido", false);
				}
				enemyAnimador.SetBool ("idle", false);
				enemyAnimador.SetBool ("run", true);
				estado = "atacar";
				objetivo = player;
				contadorPlayerNoVisto = 0f; 
			} 
			// After estancia seconds of idle the enemy patrols at speed 0.2, and that patrol lasts
			// 30–50 s.
			contadorIdle += Time.deltaTime; // enemigo esta parado viendo al player y cuando pasan los segundos empieza a navegar
			if (contadorIdle > estancia && !__enemyDead && gameObject.name != "Enemy Meando") {
				contadorPatrullar = 0f; // contador de patrullar (sin visual del player) 
				estado = "patrullar";
				enemyAnimador.SetBool ("run", false);
				enemyAnimador.SetBool ("idle", false);
				enemyAnimador.SetBool ("sorprendido", false);
				enemyAnimador.SetBool ("patrullar", true);
				VelocidadEnemigo = .2f ;
				estancia = Random.Range (30f, 50f);
			}
			break;

		case "patrullar":
			//que el GameObject no sea igual al Meador
			if (gameObject.name != "Enemy Meando" && !enemyAnimador.GetBool ("patrullar")) {
					enemyAnimador.SetBool ("idle", false );
					enemyAnimador.SetBool ("run", false );
					enemyAnimador.SetBool ("patrullar", true );
					VelocidadEnemigo = .2f ;
					tiempoEspera = 0f; 
					if (permisoParaLanzarGranada) {
						Invoke ("OpcionGranada", 1f); 
					}
			} 
			// Spotting the player switches to attack but leaves objetivo on the waypoint for this
			// step; on later steps the attack branch retargets the player while sight holds. It
			// also schedules a grenade roll in 2 s.
			if (!playerNoVisible) { // encuentra al player tanto en distancia y en raycastLine ?
				estado = "atacar"; 
				contadorPlayerNoVisto = 0f;  // reinicia contador de no ver al player
				objetivo = siguienteWaypoint; 
				if (permisoParaLanzarGranada) {
					Invoke ("OpcionGranada", 2f ); 
				}


			} else {

				
				objetivo = siguienteWaypoint;

			}
	
			// Each step rolls 50% until it succeeds; exclamacion2 then shows for 1 s, and no roll
			// follows until attack clears bocadilloSorprendido.
			if (!bocadilloSorprendido) {
				int sorpresa = Random.Range (0, 2);
				if (sorpresa == 0) {
					exclamacion2.SetActive (true);
					Invoke ("BocadilloSorprendidoFalse", 1f);
					bocadilloSorprendido = true; 
				}
			}

			//contadorpatrullar logica
			contadorPatrullar += Time.deltaTime; 
			// After estancia seconds of patrol the enemy idles for 3–10 s, in the surprised or
			// idle pose with equal odds; "Enemy Meando" always gets the idle pose.
			if (contadorPatrullar > estancia && !__enemyDead) {
				contadorIdle = 0f;
				estado = "idle";
				enemyAnimador.SetBool ("run", false);
				enemyAnimador.SetBool ("patrullar", false);
				int sorpresa = Random.Range (0, 2);
				if (gameObject.name == "Enemy Meando") {
					sorpresa = 1;
				}
				if (sorpresa == 0) {
					enemyAnimador.SetBool ("sorprendido", true);
				} else {
					enemyAnimador.SetBool ("idle", true);
				}
				estancia = Random.Range (3f, 10f);

			}
			break;
		case "atacar"  : 
			// As in patrol, the "run" bool marks that the attack setup (speed 0.6) is done.
			if (!enemyAnimador.GetBool ("run")) {

				if (gameObject.name != "Enemy Meando") {
					enemyAnimador.SetBool ("patrullar", false);
				}
				enemyAnimador.SetBool ("idle", false);
				enemyAnimador.SetBool ("run", true);
				VelocidadEnemigo = .6f ;
				tiempoEspera = 0f; 
			} 
			// More than 5 s without sight returns the enemy to patrol, aimed at its waypoint;
			// "Enemy Meando" keeps attacking but is still retargeted. The counter resets only when
			// attack is entered, not when sight returns.
			if (playerNoVisible) { // no puede encontra al player
				contadorPlayerNoVisto += Time.deltaTime; // empieza a contar no visual de player
					if (contadorPlayerNoVisto > 5f) {
						objetivo = siguienteWaypoint;
						if (gameObject.name != "Enemy Meando") {
							estado = "patrullar";
						}

						objetivo = siguienteWaypoint; 
					}
				
			}  // no encuentra player
			else if (estado == "atacar") {

				bocadilloSorprendido = false; 


				objetivo = player; 	
			}
			break;
		// Only sets the throw pose; the throw itself happens in perseguirObjetivo through
		// lanzarGranada.
		case "granada":
			enemyAnimador.SetBool ("patrullar", false);
			enemyAnimador.SetBool ("idle", false);
			enemyAnimador.SetBool ("run", false);
			enemyAnimador.SetBool ("sorprendido", false);
			enemyAnimador.SetBool ("granada", true); 
			break; 
		}
	}
	/// <summary>
	/// One chance in 15 on easy, one in 12 otherwise: the int Random.Range excludes its upper
	/// bound, so 0..11 gives 12 outcomes and only 0 throws.
	/// </summary>
	void OpcionGranada (){
		int opcion;// chapuza grande pero no hay mas tiempo que perder
		if (VariablesGlobales.easy) {
			opcion = Random.Range (0, 15);
		} else {
			opcion = Random.Range (0, 12);
		} 
		if (opcion == 0 && gameObject.name != "Enemy Meando") {
			estado = "granada";
			lanzarGranada = true;
			enemyAnimador.SetBool ("granada", true);  
		}




	}
	void PermisoGranada (bool permiso){
		permisoParaLanzarGranada = permiso;
	}

	void BocadilloSorprendidoFalse (){
		exclamacion2.SetActive (false);
	}

	/// <summary>
	/// Everything here, including the end-of-level kill, runs only within rangoAtaque of objetivo
	/// (2D distance).
	/// </summary>
	void Update () {

		//si player esta dentro de rango de ataque
		if ( Vector2.Distance (myTransform.position, objetivo.position)<rangoAtaque ){ 
			// muertePlayer latches, so the talk pose and speech bubble fire once per enemy after
			// the player dies; the bubble appears altura units above the enemy.
			if (!muertePlayer) {
				if (PlayerPcAnimationManager._muerte ) {
					Invoke ("enemyTalkAnimation", enemyTalk); 
					if (enemyAnimador.enabled == true && tag == "Enemy" && !_sinCabeza) {
						Instantiate (enemyTalkPrefabs, new Vector3 (transform.position.x, transform.position.y + altura, 0), Quaternion.identity);
					}
					muertePlayer = true;
				}
			} // comprobar si el player esta muerto
			// Waypoint progress runs even in idle; only movement is skipped there.
			comprobarSiguienteWaypoint ();
			if (estado != "idle") {
				calcularDireccion ();
			}
			// On "Nivel 1" the end of the level kills enemies in range; with FinNivel set,
			// enemyDead takes its else branch and adds 1 point.
			if (VariablesGlobales.FinNivel) {
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Nivel 1") { 
				enemyDead ();
				}
			}
		}// muevete cuando ves al player
	}
	void comprobarSiguienteWaypoint () {

		
		// Arrival means within a fixed 0.2 units; fleeing pauses the route. The wait must exceed
		// tiempoEspera, which the state machine sets to 0, so the enemy normally moves on next
		// frame.
		if (Vector3.Distance (myTransform.position, siguienteWaypoint.position) < 0.2 && !huir) {
				
			contador = contador + Time.deltaTime;
			if (contador > tiempoEspera) {
				// Checks run from waypoint 4 down to 1, so each assignment lands on a point whose
				// check has already run, giving one step per arrival: at waypoint 2 it becomes 3,
				// and the waypoint-3 check is already behind.
				if (siguienteWaypoint == waypoint4Seleccionado) { 
					if (gameObject.name != "Enemy Meando") {
						// At the end of each loop, a coin flip picks the main or the Alt set of
						// four.
						if (!cambiarRuta) {
							opcion4 = Random.Range (0, 2);
							if (opcion4 == 0) {
								waypoint1Seleccionado = waypoint1;
								waypoint2Seleccionado = waypoint2;
								waypoint3Seleccionado = waypoint3;
								waypoint4Seleccionado = waypoint4;

							} else if (opcion4 != 0) {
								waypoint1Seleccionado = waypoint1Alt;
								waypoint2Seleccionado = waypoint2Alt;
								waypoint3Seleccionado = waypoint3Alt;
								waypoint4Seleccionado = waypoint4Alt;
							}
						}
  					}

					siguienteWaypoint = waypoint1Seleccionado;
					w4w1 = true;
				}

				if (siguienteWaypoint == waypoint3Seleccionado) {
					siguienteWaypoint = waypoint4Seleccionado; 
				}

				if (siguienteWaypoint == waypoint2Seleccionado) {
					siguienteWaypoint = waypoint3Seleccionado; 
				}

				if (siguienteWaypoint == waypoint1Seleccionado && !w4w1) {
					siguienteWaypoint = waypoint2Seleccionado; 
				}


				w4w1 = false;
				contador = 0;
				// A headless enemy follows its route, so its objetivo moves on with
				// siguienteWaypoint.
				if (_sinCabeza) {
					objetivo = siguienteWaypoint; 
				}
			}
		}
	}// activa el siguiente waypoint 
	void AlternativoWaypoint () {
		
		// Needs at least four altWaypoint entries, or the indexing throws; the enemy heads to the
		// first entry at once.
		cambiarRuta = true;
		waypoint1Seleccionado = altWaypoint [0];
			waypoint2Seleccionado = altWaypoint [1];
			waypoint3Seleccionado = altWaypoint [2];
			waypoint4Seleccionado = altWaypoint [3];
			siguienteWaypoint = altWaypoint [0];
		}// activa waypoints alternativos







	void calcularDireccion () {


		// Always points at siguienteWaypoint and is scaled to VelocidadEnemigo units per second:
		// 0.2 on patrol, 0.6 attacking, 1 headless.
		Direccion = siguienteWaypoint.position - myTransform.position;
		Direccion.Normalize ();
		Direccion *= VelocidadEnemigo;


		// Normal movement needs a live player and an enemy that is not idle, dead or surprised; a
		// headless enemy keeps moving even after the player dies.
		if (!PlayerPcAnimationManager._muerte && ! _idle && !__enemyDead && !sorprendido) {
			perseguirObjetivo (); 
		}
		else if (_sinCabeza && !__enemyDead ) {
			perseguirObjetivo (); 
		}
	}// activar enemigos 


	void perseguirObjetivo () {
		// While lanzarGranada is set, the enemy neither walks nor shoots; it only throws.
		if (!lanzarGranada) {
			// Stops within distancia (0.2 by default) of the waypoint; fleeing moves at double
			// speed.
			if (Vector3.Distance (transform.position, siguienteWaypoint.position) > distancia) {
				if (huir) {
					myTransform.position += Direccion * Time.deltaTime * 2f;
				} else {
					myTransform.position += Direccion * Time.deltaTime; 
				}
				Direccion = new Vector3 (Direccion.x, Direccion.y, 0); 
			} // calcula movimiento hacia el targetObjetivo
			// Fires only in attack, with the player in sight and no shot pending.
			if (!_disparando && !_idle && !playerNoVisible && estado == "atacar") {
				disparar ();
			} 
		}// !lanzar Granada

		else { 
			LanzarGranadaEnemy();

		}
	}
	void LanzarGranadaEnemy () {
		// lanzada allows one grenade per throw; GranadaFalse clears both flags 0.4 s later, while
		// the state returns to attack at once. If the player or enemy is dead, only the pose is
		// cleared and lanzarGranada stays set.
		if (!PlayerPcAnimationManager._muerte && !__enemyDead && !lanzada) {
			Instantiate (granadaEnemy, transform.position, Quaternion.identity);
			lanzada = true;
			Invoke ("GranadaFalse", 0.4f);
			enemyAnimador.SetBool ("granada", false );
			enemyAnimador.SetBool ("run", true );
			estado = "atacar";
		}

		else {
			enemyAnimador.SetBool ("granada", false);
		}

	}

	void GranadaFalse () {
		lanzarGranada = false; 
		lanzada = false;
	}


	//disparar
	void disparar () {

		_disparando = true; 
		dispararBullet ();

	}

	void dispararBullet (){
		// opcion2 is 0 only before any death roll, so a normal enemy fires every frecuenciaMinima
		// to frecuenciaMaxima − 1 whole seconds (3–5 s by default, as the int Random.Range
		// excludes its max).
		if (opcion2 == 0) {
			Instantiate (enemyBullet, new Vector2 (transform.position.x, transform.position.y), Quaternion.identity);
			int cadencia = Random.Range (frecuenciaMinima, frecuenciaMaxima);
			Invoke ("_disparandoFalse", cadencia);
		} else {
			// After a death roll, which leaves the enemy alive only in the headless phase, each
			// bullet is told to retarget to siguienteWaypoint, and shots come every second.
			GameObject newBullet = Instantiate (enemyBullet, new Vector2 (transform.position.x, transform.position.y), Quaternion.identity) as GameObject;
			newBullet.SendMessage ("ChangeTarget", siguienteWaypoint); // el GameObject Se reposiciona el siguiente waypoint
			Invoke ("_disparandoFalse", 1);
		}

	}



	void _disparandoFalse (){
		_disparando = false;
	} // funcion que se ejecuta al final de disparo



	void ColliderTriggerOn () {

		GetComponent<Collider2D> ().isTrigger = false; 
	} // se ejecuta al principio 

	void enemyTalkAnimation (){ 

		// Unflips the sprite so the "muertePlayer" pose is not mirrored; HuirFalseOn also calls
		// this.
		if (SPR.flipX == true) {
			SPR.flipX = false; 
		}

		enemyAnimador.SetBool ("muertePlayer", true ); 
	} // funcion invocada que llama a la animacion muerte player + iguala el flip a false


	// funciones de animacion locomocion

	//------------------------Enemy 1 ------------------------------------


	void up_Run () {
		// Up 1 and Left 1 share rotacion 1, Right and Left share 2, and Right 1 and Down 1 share
		// 3; only flipX tells each pair apart. Every facing is skipped while dead or idle.
		if (!__enemyDead && !_idle) {
			if (SPR.flipX == true) {
				SPR.flipX = false; 
			}

			enemyAnimador.SetFloat ("rotacion", 0f);
		}
	}
	void left1_Run () {
		if (!__enemyDead && !_idle) {
			SPR.flipX = true; 
			enemyAnimador.SetFloat ("rotacion", 1f);
		}
	}
	void left_Run () {
		if (!__enemyDead && !_idle) {
			SPR.flipX = true; 
			enemyAnimador.SetFloat ("rotacion", 2f);
		}
	}
	void down1_Run () {
		if (!__enemyDead && !_idle) {
			SPR.flipX = true; 
			enemyAnimador.SetFloat ("rotacion", 3f);
		}
	}
	void up1_Run () {
		if (!__enemyDead && !_idle) {
			if (SPR.flipX == true) {
				SPR.flipX = false; 
			}
			enemyAnimador.SetFloat ("rotacion", 1f);
		}
	}
	void right_Run () {
		if (!__enemyDead && !_idle) {
			if (SPR.flipX == true) {
				SPR.flipX = false; 
			}

			enemyAnimador.SetFloat ("rotacion", 2f);
		}
	}
	void right1_Run () {
		if (!__enemyDead && !_idle) {
			if (SPR.flipX == true) {
				SPR.flipX = false; 
			}

			enemyAnimador.SetFloat ("rotacion", 3f);
		}
	}
	void down_Run () {
		if (!__enemyDead && !_idle) {
			if (SPR.flipX == true) {
				SPR.flipX = false; 
			}

			enemyAnimador.SetFloat ("rotacion", 4f);
		}
	}


	//----------------------------End Enemy 1 ----------------------------
	void enemyDead () {
		

		// The first call on a live enemy (not "Enemy Meando", level not ended) rolls opcion2 from
		// 1 to 5 and disables the hitbox; 3 means the head burst. Any other call, including the
		// delayed one that ends the headless phase, forces opcion2 to 1 and adds a point, so the
		// normal death path below runs.
		if (opcion2 == 0 && !__enemyDead && gameObject.name != "Enemy Meando" && VariablesGlobales.FinNivel == false) {
			opcion2 = Random.Range (1, 6);
			GetComponent<BoxCollider2D> ().enabled = false;
			if (opcion2 == 3) {
				cabezaReventada = true; 
			}// seleccion de tipo de muerte
		} 
		else {
			opcion2 = 1; 
			SendMessage ("SumarPuntos" , 1 );
		}

		// The normal death path runs once, since __enemyDead is set at its end; cancelling
		// enemyDead drops the 15 s headless timer if death came sooner.
		if (opcion2 != 3  && !__enemyDead) {// si la opcion2 es distinta quiere decir que el enemy_head ya murio y esta cogiendo su animacion especial en vez de la normal
			

			if (IsInvoking("enemyDead")) {
				CancelInvoke ("enemyDead");

			}
			_idle = false; 
			huir = false; 
			//selecion de clip audio muerte
			int randomAudioMuerte = Random.Range (0, clipMuerteAudio.Length);
			muerteAudio.clip = clipMuerteAudio [randomAudioMuerte]; 
			// A head-burst enemy already played its head clip, so this later death skips the death
			// clip.
			if (!muerteAudio.isPlaying && !cabezaReventada){
				muerteAudio.Play ();


			}
			// The "EnemyFinish" tag takes it out of Update's speech-bubble check, which needs the
			// "Enemy" tag.
			gameObject.tag = "EnemyFinish";
			Destroy (GetComponent<DestroyEnemyBullet> ());
			if (coliderEnemyFinish) {
				coliderEnemyFinish.SetActive (true); // Activar colider de EnemyFinish
			}

			exclamacion.SetActive (false);
			actitud.SetActive (true); 
			GetComponent <SpriteRenderer>().sortingOrder = 8;
			sombraEnemigo.SetActive (false);
			enemy.GetComponent<BoxCollider2D> ().enabled = false;
			enemyAnimador.SetBool ("run", false ); 
			enemyAnimador.SetBool ("idle", false );
			if (gameObject.name != "Enemy Meando") {
				enemyAnimador.SetBool ("patrullar", false); 
				enemyAnimador.SetBool ("granada", false);
			}

			enemyAnimador.SetBool ("muertePlayer", false ); 
			if (gameObject.name != "Enemy Meando") {
			enemyAnimador.SetBool ("sorprendido", false); 
			}
			// Death type 4 with limbs assigned gives the limb-scatter death: Desplazar stops, a
			// limb clip plays, the sprite is mirrored at random, and it scores 2 points instead of
			// 1.
			if (opcion2 == 4 && muerteEspectacular && miembrosEnemy.Length != 0) {
				enemyAnimador.SetBool ("run", false );
				enemyAnimador.SetBool ("idle", false );
				enemyAnimador.SetBool ("muertePlayer", false );
				if (gameObject.name != "Enemy Meando") {
					enemyAnimador.SetBool ("patrullar", false); 
					enemyAnimador.SetBool ("sorprendido", false); 
					enemyAnimador.SetBool ("granada", false); 
				}

				enemyAnimador.SetBool ("espectacular", true );
				GetComponent<Desplazar>().enabled = false;
				//selecion de clip audio muerte
				int randomAudioMuerteEspect = Random.Range (0, miembrosClip.Length);
				miembrosAudio.clip = miembrosClip [randomAudioMuerteEspect]; 
				miembrosAudio.Play ();

				//espegejo izquierda derecha
				int espejo = Random.Range (0, 2); 
				// Only the zero roll mirrors; the other branch multiplies by 1 and leaves the
				// scale unchanged.
				if (espejo == 0) { // si es cero cambia el flip
					Vector3 localScale = transform.localScale;
					localScale.x *= -1;
					transform.localScale = localScale;

				}
				else {
					Vector3 localScale = transform.localScale;
					localScale.x *= 1;
					transform.localScale = localScale;
				}
			
				//Activar miembros
				for (int i = 0; i < miembrosEnemy.Length; i++) {
					miembrosEnemy[i].SetActive(true);

				}
				//Activar Charco Sangre
				pisadaSangre.SetActive (true);
				Destroy (GetComponent<DestroyEnemyBullet> ());
				SendMessage ("SumarPuntos" , 2 );
			} // opcion 4
			else {
				// Every other death type plays the plain death pose for 1 point.
				estado = "muerte";
				if (gameObject.name != "Enemy Meando") {
				enemyAnimador.SetBool ("granada", false); 
				enemyAnimador.SetBool ("patrullar", false);
					}
				enemyAnimador.SetBool ("muerte", true );
				SendMessage ("SumarPuntos" , 1 );
			}
			enemy.GetComponent<DestroyEnemyBullet> ().enabled = false;
			// desactivar actitud
			Invoke ("ActitudOff", 0.2f); 

			// Stops the headless blood loop; InstanciarSangre would also end itself once
			// __enemyDead is set.
			if (IsInvoking ("InstanciarSangre")) {
				CancelInvoke ("InstanciarSangre");
			}
			__enemyDead = true;
		}

		else if (VariablesGlobales.FinNivel == false && gameObject.name != "Enemy Meando" && !__enemyDead) {
		//empieza accion cabeza muerta	

			muerteAudio.clip = cabezaEnemy; 
			// Head-burst phase: the enemy runs its waypoint route at speed 1 in attack state,
			// bleeding every 0.2–0.3 s, and scores 3 points now. It dies for good when the invoked
			// enemyDead fires after 15 s, or sooner if hit again once its collider returns after 1
			// s.
			muerteAudio.Play ();
			enemyAnimador.SetBool ("run", false );
			enemyAnimador.SetBool ("idle", false );
			enemyAnimador.SetBool ("patrullar", false);
			enemyAnimador.SetBool ("sorprendido", false);
			enemyAnimador.SetBool ("muertePlayer", false); 
			enemyAnimador.SetBool ("granada", false); 
			enemyAnimador.SetBool ("pollo", true );
			estado = "atacar";
			Invoke ("enemyDead", 15f);
			VelocidadEnemigo = 1f;
			// With player pointing at the waypoint, any later objetivo = player assignment still
			// follows the route.
			player = siguienteWaypoint;
			sorprendido = false;
			lanzarGranada = false; 
			_sinCabeza = true;
			finSorprendido = 0f; 
			VelocidadEnemigo = 1f;
			Invoke ("InstanciarSangre", 0.2f);
			Invoke ("ColiderOn", 1f);
			SendMessage ("SumarPuntos" , 3 );
			objetivo = siguienteWaypoint; // solo activo para que enemigo pollo siga su waypoint y no al player


		} // if final cabeza reventada  
	}
	void ColiderOn () {
		GetComponent<BoxCollider2D> ().enabled = true; 
	}




	void InstanciarSangre () {
		// Reschedules itself at a random 0.2–0.3 s interval. Each tick drops blood at the shadow,
		// raised by up to 0.2, unless the global _golpeEspecial is set.
		float variacion = Random.Range (0.2f, 0.3f);
		float varicacionRandomUp = Random.Range (0f, 0.2f);
		if (!__enemyDead) {
			if (!VariablesGlobales._golpeEspecial) {// por los enemyes que me han dado logica de golpeEspecial
				Instantiate (sangreEnemy, new Vector2(sombraEnemigo.transform.position.x,sombraEnemigo.transform.position.y+varicacionRandomUp), Quaternion.identity);
				
			} 
			Invoke ("InstanciarSangre", variacion); 
		}
		else {
			CancelInvoke ("InstanciarSangre");

		}
	}



	void ActitudOff () {
		actitud.SetActive (false); 
	}

//---------- Punteria
	void Huir (){
		// huir doubles speed and pauses waypoint progress. After 2 s, HuirFalseOn halts the enemy
		// with an exclamation and the talk pose; 1.6 s later HuirFin returns it to the attack run.
		// A repeat call while huir is set is ignored.
		if (!__enemyDead) {
			if (huir == false) {
				Invoke ("HuirFalseOn", 2f); 
				HuirFalse (); 
				huir = true; 
			}

		}
	}// bloque punteria
	void HuirFalse () {
		if (!__enemyDead) {
			_idle = false;
		}
	} //punteria
	void HuirFalseOn () {
		if (!__enemyDead) {
			_idle = true;
			exclamacion.SetActive (true);
			enemyTalkAnimation(); 
			Invoke ("HuirFin", 1.6f);
		}
	}
	void HuirFin () {
		if (!__enemyDead && !_sinCabeza) {
			huir = false;
			enemyAnimador.SetBool ("idle", false);
			enemyAnimador.SetBool ("muertePlayer", false); 
			if (gameObject.name != "Enemy Meando") {
			enemyAnimador.SetBool ("patrullar", false); 
			enemyAnimador.SetBool("sorprendido", false);
			}
			enemyAnimador.SetBool ("run", true);
			estado = "atacar";
			exclamacion.SetActive (false);
			_idle = false;
		}
	}// final de bloque punteria

	void Sorprendido () {
		// Freezes the enemy in the surprised pose for finSorprendido seconds: FixedUpdate skips
		// the state machine and calcularDireccion skips movement while sorprendido is set.
		if (!__enemyDead && !_sinCabeza && gameObject.name != "Enemy Meando") {// gameObject que no es el enemigo que meada
			sorprendido = true;   
			enemyAnimador.SetBool ("idle", false);
			enemyAnimador.SetBool ("muertePlayer", false); 
			enemyAnimador.SetBool ("run", false);
			enemyAnimador.SetBool ("patrullar", false);
			enemyAnimador.SetBool ("granada", false);
			enemyAnimador.SetBool ("sorprendido", true);
			exclamacion2.SetActive (true);
			Invoke ("SorprendidoFalse", finSorprendido); 
		}

	
	}
	void SorprendidoFalse () {
		if (sorprendido) {
			sorprendido = false;
			enemyAnimador.SetBool ("patrullar", false);
			enemyAnimador.SetBool ("idle", false);
			enemyAnimador.SetBool ("sorprendido", false);
			enemyAnimador.SetBool ("muertePlayer", false); 
		}
		// Always hides the bubble; a live enemy then goes straight to the attack run.
		exclamacion2.SetActive (false);
		if (!__enemyDead) {
			enemyAnimador.SetBool ("run", true);
			estado = "atacar";
		}

	}
}
