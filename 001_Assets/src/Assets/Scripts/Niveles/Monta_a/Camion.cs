using UnityEngine;

/// <summary>
/// Truck enemy that drives its route while the player is within alerta, releases up to numeroEnemy
/// enemies, and explodes from a bazooka or grenade hit or once its vida is used up.
/// </summary>
public class Camion : MonoBehaviour
{

	public int vida = 10;

	private Transform camion;
	public bool estatico;


	//velocidad del camion
	public float speed = 0.5f;

	public Transform pointInstantiate;
	private Transform player;
	private Animator animador;
	public Transform[] InstantiateEnemyPrefbsCamion;


	public Transform[] way;
	/// <summary>
	/// Must be at least as long as way, because SumarN reads it with the new waypoint index.
	/// </summary>
	public bool[] invertir;//indica si se invierte la escala al llegar a cada waypoint
	public GameObject barraDamage;

	private bool __enemyDead;
	public bool run;
	private int indiceWaypoint;//Variable que indicar el siguiente waypoint
	private bool instanciar;
	private bool ondaExpansiva;
	public float alerta;
	private int contador;
	public int numeroEnemy;//numero de enemigos a instanciar desde el camion
	public GameObject punteroGranada;//Puntero de objetivo granada


	public AudioSource runAudio;

	public AudioSource impactoAudio;
	public AudioSource explosionAudio;

	public GameObject _ondaExpansiva;
	// Use this for initialization
	void Awake ()
	{
		if (!punteroGranada) {
			Debug.Log("Añade Puntero Granada en el Objeto");
		}

		__enemyDead = false;
		animador = GetComponent<Animator> ();

		//animacion run del camión
		if (run) {
			runAudio.Play();
			runAudio.loop=true;
			animador.SetBool ("run", true);

		}

		indiceWaypoint = 0;

		//Localizamos el jugador
		player = GameObject.FindWithTag ("Player").transform;

		//referencia al transorm del camhÑon
		camion = transform;

		//desligamos los waypoints de la ruta
		for (int i = 0; i < way.Length; i++) {
			// Detached so the waypoints stay where they are while the truck moves; as children
			// they would move along with it.
			way [i].parent = null;
		}
		instanciar = false;
		ondaExpansiva = false;
		contador = 0;
	}


	void Update ()
	{
		//Si el jugador esta dentro del rango de alerta
		if (Vector2.Distance (camion.position, player.transform.position) < alerta && !__enemyDead) {

			//comprobamos proximidad del objetivo al waypoint para lanzar otro
			if (!estatico) {	
				// 0.2 is the arrival radius; inside it the waypoint counts as reached.
				if (Vector2.Distance (camion.position, way [indiceWaypoint].position) > 0.2f) {

					camion.position = Vector2.MoveTowards (camion.position, way [indiceWaypoint].position, Time.deltaTime * speed);
					if (runAudio.pitch < 2.4f) {
						runAudio.pitch += Time.deltaTime*4;
					}
					
				} else {
					//Si esta cerca del objetivo elegimos siguiente vuelta
					if (runAudio.pitch > 1) {
						runAudio.pitch -= Time.deltaTime*4;
					}
					else if (!estatico) {
						estatico = true;
					}
					SumarN ();

				}


			}

			//instanciamos enemigos segun proximidad
			if (!instanciar && !estatico && Vector2.Distance (camion.position, way [0].position) < 2.5f && !__enemyDead) {
				if(VariablesGlobales.easy){
					if (!IsInvoking ("InstanciarEnemigos")) {
						// Easy mode spawns every 3.5 s instead of 2.5 s; the IsInvoking check
						// keeps a single repeating spawn running.
						InvokeRepeating ("InstanciarEnemigos", 0.2f, 3.5f);
					}

				}else{
					if (!IsInvoking ("InstanciarEnemigos")) {
						InvokeRepeating ("InstanciarEnemigos", 0.2f, 2.5f);
					}
				}
					
			}
			if (!instanciar && estatico) {
				if(VariablesGlobales.easy){
					if (!IsInvoking ("InstanciarEnemigos")) {
						InvokeRepeating ("InstanciarEnemigos", 0.2f, 3.5f);
					}
				}else{
					if (!IsInvoking ("InstanciarEnemigos")) {
						InvokeRepeating ("InstanciarEnemigos", 0.2f, 2.5f);
					}
				}
			}




		} 

		// Runs on the first frame after death only, because ondaExpansiva is then set; a player
		// closer than 1 unit dies.
		if (__enemyDead && !ondaExpansiva) {
			//comprobar que el player esta dentro de la ondaExpansiva si no morir
			if (Vector2.Distance (camion.position, player.transform.position) < 1 && !PlayerPcAnimationManager._muerte) {
				player.SendMessage ("muertePlayer");
			}
			ondaExpansiva = true;
		}

	}

	//Suma las vueltas de los waypoint
	void SumarN(){
		// Wraps after the last waypoint so the route loops; with 3 waypoints the index goes 0, 1,
		// 2, 0.
		if (indiceWaypoint >= way.Length-1) {
			indiceWaypoint = 0;

		} else {
			indiceWaypoint++;
		}


		//segun el waypoint invierte la escala del camion
		if(invertir[indiceWaypoint]){
			// Flips only when the sign differs, so repeated arrivals never toggle the facing back.
			if(transform.localScale.x>0){
				Vector3 escala = transform.localScale;
				escala.x *= -1;
				transform.localScale = escala;
			}
			
		}else{
			if(transform.localScale.x<0){
				Vector3 escala = transform.localScale;
				escala.x *= -1;
				transform.localScale = escala;
			}
			
		}
	}

	//intancia los enemigos del camion
	void InstanciarEnemigos(){
		// Cancels the repeating spawn once numeroEnemy enemies are out or the truck is dead; with
		// numeroEnemy 0 the first call only cancels.
		if (!__enemyDead && contador < numeroEnemy) {
			int numeroEnemegos = Random.Range (0, InstantiateEnemyPrefbsCamion.Length);
			Instantiate (InstantiateEnemyPrefbsCamion [numeroEnemegos], pointInstantiate.position, Quaternion.identity);
			contador += 1;
		} else {

			//parnamos la corrutina
			CancelInvoke ("InstanciarEnemigos");

		}
		
	}


	void OnTriggerEnter2D(Collider2D other) {
		//contacto con el player
		if(other.tag == "Player" && !__enemyDead && run && !estatico){
			player.SendMessage("muertePlayer");

		}
		//colision con granada de bazoka
		if(other.tag == "Bazoka" && !__enemyDead){
			// Update no longer reads way once __enemyDead is set, which enemyDead does next.
			for(int i=0;i<way.Length;i++){
				Destroy(way[i].gameObject);//destruir waypoints
			}
			enemyDead();
			Destroy(other.gameObject);
		}
		//colision con balas
		if(other.tag == "Bullet" && !__enemyDead){
			impactoAudio.Play();

			if(punteroGranada){//apagar puntero de bunker
				punteroGranada.SetActive(false);
			}
			// Each bullet removes one vida and the hit at 0 explodes it, so vida 10 takes 11
			// bullets.
			if(vida>0){//distraccion y baja barra vida
				vida-=1;
				barraDamage.SendMessage("BarraDamageBullet",vida);
			}else{
				enemyDead();
			}
			Destroy(other.gameObject);
		}

		//colision con granada
		if(other.gameObject.tag=="Granada" && !__enemyDead){

			gameObject.tag="Untagged";
			barraDamage.SetActive(false);
			enemyDead();
			if(punteroGranada){//apagar puntero de bunker
				punteroGranada.SetActive(false);
			}
			__enemyDead=true;
			Destroy(other.gameObject);

		}

	}

	//enemigo explota
	void enemyDead(){
		runAudio.loop=false;
		runAudio.Stop();
		if(!explosionAudio.isPlaying){
			explosionAudio.Play();
		}
		__enemyDead=true;

		barraDamage.SetActive(false);
		if(punteroGranada){
			punteroGranada.SetActive(false);
		}

		//si no estaba en running para la animacion de explosion
		if(!animador.GetBool("run")){
			animador.SetBool ("run", true);
		}

		animador.SetBool ("explosion", true);
		_ondaExpansiva.SetActive(true);
	}


	//apagar y encender los punteros isBunkerAmarillo

	void bunkerAmarilloTrue(){
		if(!__enemyDead){
		punteroGranada.SetActive(true);

		}
	}
	void bunkerAmarilloFalse(){
		punteroGranada.SetActive(false);
	}
}
