using UnityEngine;
using Rewired;


/// <summary>
/// Crocodile trap: grabs the player on contact, lets him press Fire after 3 s to try to escape, and
/// kills him after 10 s of counted time.
/// </summary>
public class Cocodrilo : MonoBehaviour
{

	private Animator cocodriloAnimator;
	private bool hecho;
	private bool fin = false;


	//Rewired
	private Rewired.Player playerRewired; 	
	public int playerId = 0;

	private int contador;



	private SpriteRenderer SPR;

	private GameObject player;
	public GameObject sangreMambo;
	public GameObject cartel;

	private AudioSource cocodriloAudio;

	public AudioClip[] cocodriloClip;
	public GameObject mamboCara;
	GameObject camara;
	float tiempo;

	void Awake ()
	{
		cocodriloAnimator = GetComponent<Animator> ();
		hecho = false;
		fin = false;

		//Rewired
		playerRewired = ReInput.players.GetPlayer (playerId);

		SPR = GetComponent<SpriteRenderer> ();
		contador = 0;
		SPR.enabled = false;
		player = GameObject.FindWithTag ("Player");
		cocodriloAudio = GetComponent<AudioSource> ();
		camara = Camera.main.gameObject;
	}

	void Update ()
	{

		//comprobar si el jugador le tiene que dar varias veces a fire para liberarse
		if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer) {//Mac o Linux
			if (Input.GetButtonDown ("Fire") && hecho && !fin) {
				player.SendMessage ("ResetAxis");
				// An attempt fires on the press after contador reaches 11, so 12 presses per
				// attempt.
				if (contador > 10) {//numero de toques para liberarse
					contador = 0;

					cocodriloAnimator.SetBool ("liberar", true);
					//lanzamos una corrutina randomicamente en la que tenemos una posibilidad de liberarnos o mambo muere
					if (!IsInvoking ("IntentarLiberarse")) {
						Invoke ("IntentarLiberarse", 0.2f);

					}

				} else {
					contador++;

				}

			}


		} else {
			if (playerRewired.GetButtonDown ("Fire") && hecho && !fin) {
				player.SendMessage ("ResetAxis");
				if (contador > 10) {//numero de toques para liberarse
					contador = 0;

					cocodriloAnimator.SetBool ("liberar", true);
					//lanzamos una corrutina randomicamente en la que tenemos una posibilidad de liberarnos o mambo muere
					if (!IsInvoking ("IntentarLiberarse")) {
						Invoke ("IntentarLiberarse", 0.2f);

					}

				} else {
					contador++;

				}

			}
		}

		if (hecho && !fin) {
			if (!PlayerPcAnimationManager.inmortal) {
				// The timer stops counting while the player is immortal.
				tiempo += Time.deltaTime;
			}


			if (tiempo > 10 && !cocodriloAnimator.GetBool ("libre")) {
				player.SendMessage ("muertePlayer");
				cocodriloAnimator.SetBool ("liberar", true);
				cocodriloAnimator.SetBool ("muerteMambo", true);
				sangreMambo.SetActive (true);
				player.SendMessage ("MuerteCocodrilo");
				cartel.SetActive (false);

				tiempo = 0;
				// Clears liberar and muerteMambo one second later unless fin has been set.
				Invoke ("Animator", 1);

			}
		}


	}

	//curutina para desativar la animacion de bool liberar y muerteMambo para poder salir del colite del cocodrilo
	void Animator(){
		if (!fin) {
			cocodriloAnimator.SetBool ("liberar", false);
			cocodriloAnimator.SetBool ("muerteMambo", false);
		}


	}

	//desactiva hecho, cuando el jugador sale del cocodrilo
	void Fin(){
		hecho = false;
		fin = true;


	}

	//corrutina de activacion aleatoria de lliberar mambo o que le devore el cocodrilo
	void IntentarLiberarse(){
		// The int upper bound is exclusive, so clips 1 to 5; cocodriloClip needs at least 7 clips,
		// with 0 and 6 used elsewhere.
		int i = Random.Range(1,6);
		cocodriloAudio.clip = cocodriloClip [i];
		cocodriloAudio.Play ();
		player.SendMessage ("CocodriloTrue");

		int random;
		//random de facilidad
		if(VariablesGlobales.easy)
			random = Random.Range (0, 2);
		else
			random = Random.Range (0, 3);
		if (random==0) {
			cocodriloAudio.clip = cocodriloClip [6];//AKGGGHHH !!! coger carrillas
			cocodriloAudio.Play ();
			cocodriloAnimator.SetBool ("libre", true);
			player.transform.position = new Vector2 (transform.position.x + 0.15f , transform.position.y + 0.2f);
			Invoke ("ActivarMambo",1.2f);
			cartel.SetActive (false);
			SPR.sortingOrder = 2;

		} else {
			// A failed attempt clears liberar, and another 12 presses start a new try.
			cocodriloAnimator.SetBool ("liberar", false);

		}

	}

	//si mambo carrillas carrillas y juagador se libera
	void ActivarMambo(){

		player.SendMessage ("CocodriloDead");
		mamboCara.SendMessage ("ManagerCara","normal");
		PlayerPcAnimationManager.controlJugador = true;
		GestorGestosCaraMambo.caraMamboBloqueada = false;
		camara.SendMessage ("ZoomTrueMontañaParallaxFalse");
		fin = true;

	}

	//metodo lanzado por colision con el player

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player" && !hecho) {
			PlayerPcAnimationManager.controlJugador = false;
			GestorGestosCaraMambo.caraMamboBloqueada = true;
			player.SendMessage ("ResetAxis");
			cocodriloAudio.clip = cocodriloClip[0];//AKGGGHHH !!! APLASTAMIENTO
			cocodriloAudio.Play ();
			transform.position = new Vector2 (player.transform.position.x + 0.4f , player.transform.position.y - 0.36f);
			SPR.enabled = true;
			cocodriloAnimator.SetBool ("atacar", true);
			if (!IsInvoking ("HechoTrue")) {
				Invoke ("HechoTrue", 3);
			}
			// Turned off so no second contact repeats the grab during the 3 s before hecho is set.
			GetComponent<PolygonCollider2D> ().enabled = false;
			player.SendMessage ("CocodriloTrue");
			mamboCara.SendMessage ("ManagerCara","panico");
			camara.SendMessage ("ZoomTrueMontañaParallaxTrue");
		}


	}


	void HechoTrue(){
		hecho = true;
		cartel.SetActive (true);

	}
}
