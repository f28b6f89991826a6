/*
 * Life crate. The first time the Player touches it, it marks its slot in
 * VariablesGlobales.cajonVidaCogidoNivel and opens. Unless vidaExtra is already set, it also adds
 * a life and makes the face object happy for two seconds. Leaving swaps in the collected sprite,
 * turns the collider off and reports the life count to the GUI camera. In easy mode the crate
 * hides itself a second after Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class VidasCajon : MonoBehaviour {

	public GameObject bocadilloCorazon;
	public Sprite abierto, recogido;
	public bool vidaExtra;
	public bool testNivel;
	/// <summary>
	/// Slot index, set from outside through the NumeroEnArray message; stays 0 if that message
	/// never arrives.
	/// </summary>
	private int numeroEnArray;
	public GameObject GUICamara;
	private GameObject player, mamboCara;
	private bool hecho;
	private bool hecho2;



	// Use this for initialization
	void Start () {
		// Start runs after Awake, so these resets do not undo anything Awake scheduled.
		vidaExtra = false;
		hecho = false;
		hecho2 = false;
	}

	void Awake(){

		player = GameObject.FindWithTag ("Player");

		if (!GUICamara)
			Debug.Log ("Debes de Añadir el Objeto GUICamera en Vida Cajon");

		if (VariablesGlobales.easy)
			Invoke ("ModoEaysSinCajones", 1F);

		Invoke ("CargarMamboCara", 3F);

	}

	void CargarMamboCara(){
		mamboCara = GameObject.FindWithTag ("Mambo Cara");
	}

	void ModoEaysSinCajones(){
		this.gameObject.SetActive (false);
	}

	void PararAlegria(){
		mamboCara.SendMessage ("ManagerCara", "normal");
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player" && ! hecho) {

			VariablesGlobales.cajonVidaCogidoNivel [numeroEnArray] = true;
			GetComponent<AudioSource> ().Play ();
			GetComponent<SpriteRenderer>().sprite = abierto;
			bocadilloCorazon.SetActive (false);

		
			if (!vidaExtra) {
				VariablesGlobales.vidas++;
				// mamboCara is normally found three seconds after Awake; a touch before that looks
				// it up here.
				if (!mamboCara)
					CargarMamboCara ();
				mamboCara.SendMessage ("ManagerCara", "alegre");
				Invoke ("PararAlegria", 2F);
				GUICamara.SendMessage ("FadeExit");
			}

			vidaExtra = true;
			if (VariablesGlobales.easy) {
				GUICamara.SendMessage ("CorazonRotoFalse");
				player.SendMessage ("CorazonRotoFalse");
			}

			hecho = true;
	

		}//if [CERRADA]

	}//void-[CERRADA]

	void OnTriggerExit2D(Collider2D other){

		if (other.tag == "Player" && ! hecho2) {
			GetComponent<SpriteRenderer>().sprite = recogido;
			GetComponent<BoxCollider2D> ().enabled = false;
			GUICamara.SendMessage ("VidasMamboMoviles", VariablesGlobales.vidas);
			hecho2 = true;
		}
	}

	void NumeroEnArray(int numero){
		numeroEnArray = numero;
	}

	void DesplazarEnemy(){

	}

	void Huir(){

	}


}//[CERRADA]
