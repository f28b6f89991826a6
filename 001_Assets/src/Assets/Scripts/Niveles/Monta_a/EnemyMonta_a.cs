using UnityEngine;

/// <summary>
/// Enemy that jumps after the player enters its trigger, moves to waypoint[0] and then waypoint[1],
/// and dies tiempoMuerte seconds after its jump.
/// </summary>
public class EnemyMontaña : MonoBehaviour {
	
	Animator animador;
	AudioSource enemySaltoAudio;
	public AudioClip[] clipCaida;

	bool hecho;
	bool saltar;
	public bool enemy1;
	public bool enemy2;
	public bool enemy3;

	public Transform[] waypoint;
	Transform myTransform;
	Transform objetivo;

	public bool enemyInTop;
	public SpriteRenderer SPR;
	public AudioSource golpe;
	public bool suicidaGolpeRoca;
	public GameObject coliderDaño;//colider activación daño a player del suicida
	public float tiempoMuerte=5f;
	public float speed=1f;
	// Use this for initialization
	void Awake () {
		myTransform = transform;
		animador = GetComponent<Animator> ();
		enemySaltoAudio = GetComponent<AudioSource> ();
		if (enemy1) {

			animador.SetBool ("enemy1", true);
		}else if (enemy2) {
			animador.SetBool ("enemy2", true);
		}else if (enemy3) {
			animador.SetBool ("enemy3", true);
		}

		//dirección del enemigo
		objetivo = waypoint [0];
	}
	
	// Update is called once per frame
	void Update () {

		//mover suavemente hacia el waypoint
		if (hecho && !saltar) {
			if (Vector2.Distance (myTransform.position, objetivo.position) > 0.05f) {

				transform.position = Vector2.MoveTowards (myTransform.position, objetivo.position, Time.deltaTime * speed);
			} else {
				// After reaching waypoint[1] it keeps that target and stays there.
				objetivo = waypoint [1];
			}
		}


	}

	void OnTriggerEnter2D(Collider2D other){
		//lanza al enemigo en la zona mediante el trigger y lanza la muerte del enemigo
		if (other.tag == "Player" && !hecho) {
			// Detaches the parent from its own parent, so that group stops following it.
			transform.parent.parent = null;
			float n;
			n = Random.Range (0f, 1.5f);
			Invoke ("PlaySaltar", n);
			// Death uses the same delay n, so tiempoMuerte counts from the jump; n 0.8 with the
			// default 5 gives death at 5.8 s.
			Invoke ("MuerteTrue", tiempoMuerte + n);
		}


	}

	void PlaySaltar(){
		animador.SetBool ("run", true);
		int n;
		n = Random.Range (0, clipCaida.Length);
		enemySaltoAudio.clip = clipCaida [n];
		enemySaltoAudio.Play ();
		Invoke ("Order", 1.5f);
		hecho = true;

	}
	//secuencia para colocarlo en la parte trasera de la mochila  en caso de que el enemigo sea de arriba
	void Order(){
		if (!enemyInTop) {
			GetComponent<SpriteRenderer> ().sortingOrder = 2;
			if (suicidaGolpeRoca) {
				coliderDaño.SendMessage("Activo",true);//lanzamos por el colider el daño al player
				// The damage collider is live for only 0.1 s after the landing.
				Invoke ("ColiderActivoFalse", 0.1f);
				enemySaltoAudio.Stop ();
				golpe.Play ();
			}
		} else {//enemigo en la posición de arriba
			if (suicidaGolpeRoca) {
				enemySaltoAudio.Stop ();
				golpe.Play ();
			}
			SPR.enabled = true;//aparece cuando salt del interior del camion

		}
	}
	//muerte por animador y evento animator que activa manter
	void MuerteTrue(){
		animador.SetBool ("muerte", true);
	}
	//bool en el colider para que solo pueda dañar al player ciertos milisegundos cuando salta el suicida
	void ColiderActivoFalse(){
		coliderDaño.SendMessage ("Activo",false);//llamamos a activo por el colider
	}
	
}
