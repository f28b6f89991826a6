using UnityEngine;

/// <summary>
/// Weapon crate that hands the player one weapon, set by whichever of granada, tnt or bazoka is
/// checked first in that order. Awake shows the matching speech bubble and finds the face object by
/// the "Mambo Cara" tag after three seconds. Entering it once opens the crate, makes the face happy
/// for two seconds and tells canvasArmas which weapon was picked. Leaving it shows the collected
/// sprite and turns off the box collider, so the crate cannot trigger again.
/// </summary>
public class GranadasCajon : MonoBehaviour {
	public Sprite abierto;
	public Sprite recogido;

	private bool hecho;
	public bool granada;
	public bool tnt;
	public bool bazoka;
	public GameObject bocadilloGranada;
	public GameObject bocadilloTnt;
	public GameObject bocadilloBazoka;
	private GameObject mamboCara;

	public GameObject canvasArmas;
	private AudioSource cajonAudio;

	void Awake(){
		cajonAudio = GetComponent<AudioSource> ();
		if (!canvasArmas) {
			Debug.Log ("Debes de Añadir CanvasArmas de la GUICamera en Cajon");
		}
		hecho = false;
		// Setting more than one flag only logs a warning: the first true flag in this order still
		// wins.
		if (granada) {
			if (tnt || bazoka) {
				Debug.Log ("No puede ser 2 armas");
			}
			bocadilloGranada.SetActive (true);
		} else if (tnt) {
			if (granada || bazoka) {
				Debug.Log ("No puede ser 2 armas");
			}
			bocadilloTnt.SetActive (true);
		} else if (bazoka) {
			if (tnt || granada) {
				Debug.Log ("No puede ser 2 armas");
			}
			bocadilloBazoka.SetActive (true);
		}
		Invoke("CargarMamboCara",3);
	}

	void CargarMamboCara(){
		mamboCara = GameObject.FindWithTag ("Mambo Cara");
	}

	void PararAlegria(){
		mamboCara.SendMessage ("ManagerCara", "normal");
	}
	void OnTriggerEnter2D(Collider2D other){
		//ENTRA DENTRO DEL CAJON
		if (other.tag == "Player" && !hecho) {
			cajonAudio.Play ();
			// If the player arrives before the three-second lookup has run, the face is found
			// right away.
			if (!mamboCara) {
				CargarMamboCara ();
			}
			mamboCara.SendMessage ("ManagerCara", "alegre");
			Invoke ("PararAlegria", 2f);
			GetComponent<SpriteRenderer> ().sprite = abierto;
			bocadilloGranada.SetActive (false);
			bocadilloTnt.SetActive (false);
			bocadilloBazoka.SetActive (false);
			//DEPENDIENDO DE CUAL TOCA ENVIA MENSAJE DIFERENTE
			if(granada){
				canvasArmas.SendMessage ("CajonRecogido","Granada");
			}	else if(tnt){
				canvasArmas.SendMessage ("CajonRecogido","Tnt");
			}	else if(bazoka){
				canvasArmas.SendMessage ("CajonRecogido","Bazoka");
			}

			// hecho blocks a second pickup while the player stays inside; the collider itself goes
			// off only on exit.
			hecho = true;
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.tag == "Player") {
			GetComponent<SpriteRenderer> ().sprite = recogido;
			GetComponent<BoxCollider2D> ().enabled = false;
		}
	}
}
