using UnityEngine;

public class PobladoManager : MonoBehaviour {
//gestiona el inicio de los eventos y la entrada en situación de Mambo, camara y jugador mediante un trigger
	//además lleva acabo las señales de los personajes (depre, desesperada) y desactiva el nivel por completo
	private GameObject player;
	public GameObject mambo;
	private bool hecho;
	private GameObject camara;
	public GameObject montania;
	public GameObject roca;

	public GameObject[] finishObject;
	public GameObject[] PersonajePoblado;
	private int contador;
	private Animator animador;
	public GameObject trincheraBunker;

	public SpriteRenderer[] SPRBocadillo;

	public AudioSource pobladoAudio;
	public GameObject guiCamara;

	void Awake () {
		player = GameObject.FindWithTag("Player");
		camara = GameObject.FindWithTag("MainCamera");
		hecho = false;
		contador = 0;
		animador = GetComponent<Animator>();
		Invoke("ApagarMontania", 1f);
	}

	void ApagarMontania () {
		montania.SetActive(false);
	}
//no admite entrada del personaje hasta que el jugador se encuentra con todos los personajes del área acabados
	//cuando esto es así, bloquea las entradas del jugador, lo mueve a una posición predefinida, aleja la camara,
	//activa al personaje Mambo, le asigna un nueva posición y le avisa del inicio del evento
	//hecho me mantiene la situación en el juego y desactiva otras señales posteriores
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player"){
			if (!hecho){
				contador = 0;
				// An entry counts when it is tagged "Finish", or when it is named "Enemy Basic
				// Patrol" and tagged "EnemyFinish". If finishObject is empty, contador 0 reaches
				// Length 0 and the event starts at once.
				for (int n = 0; n < finishObject.Length; n++){
					if (finishObject[n].name == "Enemy Basic Patrol" && finishObject[n].tag == "EnemyFinish"){
						contador = contador + 1;
					} else if (finishObject[n].tag == "Finish"){
						contador = contador + 1;
					} else {
						// Jumping n to 50 ends the scan at the first unfinished entry, for arrays
						// of up to 50 entries. contador then stays below Length.
						n = 50;
					}
				}

				if (contador >= finishObject.Length){
					pobladoAudio.Play();
					// FinPoblado undoes this with Translate(-1.5, 1). Both calls use the player's
					// local space, so they cancel only if its rotation has not changed.
					player.transform.Translate(1.5f, -1, 0);
					camara.SendMessage ("ZoomTrue");
					player.GetComponent<SpriteRenderer>().enabled = false;
					player.SendMessage("ResetAxis");
					PlayerPcAnimationManager.controlJugador = false;
					camara.SendMessage("DevolverAltura");
					mambo.SetActive(true);
					// hecho is never cleared, so the event runs only once per scene.
					hecho = true;
					VariablesGlobales.susurroOn = true; 
					guiCamara.SendMessage("SusurroVolumeOn");
					trincheraBunker.SetActive(false);
					// Reaches PolbladoManagerAccion.Accion on this same object.
					SendMessage("Accion");
				}	
			}
		}
	}
//manda la señal al personaje protagonista de volver a la posición inicial, a la camara que se vuelva a su posición inical
	//y desactiva a los personajesd del poblado
	void FinPoblado () {
		pobladoAudio.Stop();
		player.transform.Translate(-1.5f, 1, 0);
		camara.SendMessage ("ZoomFalse");
		player.GetComponent<SpriteRenderer>().enabled = true;
		mambo.SetActive(false);
		roca.SetActive(false);
		montania.SetActive(true);
		PlayerPcAnimationManager.controlJugador = true;
		animador.SetBool("depre", false);
		// Whisper volume and the trench return 1 s later, in ApagarPoblado.
		Invoke("ApagarPoblado", 1f);
	}

	void ApagarPoblado () {
		animador.SetBool("desesperada", false);
		VariablesGlobales.susurroOn = false; 
		guiCamara.SendMessage("SusurroVolumeOff");
		trincheraBunker.SetActive(true);
	}

	void Depre(){
		animador.SetBool("depre", true);
	}

	void Desesperada(){
		animador.SetBool("desesperada", true);
	}
}
