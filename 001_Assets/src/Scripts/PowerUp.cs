/*
 * Implements a pickup box that hands one power-up to the HUD. `Start` may pick a random type, and
 * hides the box outside easy mode unless `IsInHardLevel` is set. When the player enters, the first
 * inactive slot in `huecoDisponible` lets the pickup go through: the type name goes to
 * `canvasPowerUp`, the sprite opens and `hecho` blocks repeats. With no free slot, leaving plays
 * an error sound, at most once per second. With `respawn` set, a fresh `powerUpPref` replaces the
 * box after 5 s in easy mode or 10 s otherwise.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {

	public GameObject canvasPowerUp;
	public AudioSource powerCogido;
	public AudioSource powerError;
	public Sprite abierto;
	public Sprite recogido;
	bool hecho;
	public bool invulnerable;
	public bool ratio;
	public bool speed;
	public bool aleatorio;
	public bool respawn;
	public GameObject bocadilloInvulnerable;
	public GameObject bocadilloRatio;
	public GameObject bocadilloSpeed;
	GameObject mamboCara;
	public GameObject[] huecoDisponible;
	public bool IsInHardLevel = false;

	bool _error;

	public GameObject powerUpPref;

	void Start(){
		if (aleatorio) {
			int eleccion;
			// The integer overload excludes the upper bound, so this yields 0, 1 or 2 and the
			// default case is never taken.
			eleccion = Random.Range (0, 3);
			switch (eleccion) {
			case 0:
				invulnerable = true;
				break;
			case 1:
				ratio = true;
				break;
			case 2:
				speed = true;
				break;
			default:
				break;
			}
			aleatorio = false;
		}

		if(!VariablesGlobales.easy && !IsInHardLevel) {
			gameObject.SetActive(false);
		}
	}



	void Awake(){
		if (!canvasPowerUp) {
			Debug.Log ("Añade Canvas PowerUp de GUICamera a Caja PowerUp");
		}
		if (!huecoDisponible[0]) {
			Debug.Log ("Añade las Imagenes de Canvas PowerUp de GUICamera a Caja PowerUp");
		}
		hecho = false;
		_error = false;
		// The three-second delay also delays showing the speech bubble for the chosen type.
		Invoke ("CargarMamboCara",3);
	}


	void CargarMamboCara(){
		mamboCara = GameObject.FindWithTag("Mambo Cara");
		if (invulnerable) {
			bocadilloInvulnerable.SetActive (true);
		}else if(ratio){
			bocadilloRatio.SetActive (true);
		}else if(speed){
			bocadilloSpeed.SetActive (true);
		}
	}

	void PararAlegria(){
		mamboCara.SendMessage ("ManagerCara", "normal");
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player" && !hecho) {
			// A slot counts as free when it is inactive in the hierarchy; `break` ensures only one
			// pickup per entry.
			for (int a = 0; a < huecoDisponible.Length; a++) {
				if (huecoDisponible [a].activeInHierarchy == false) {
					if (!powerCogido.isPlaying) {
						powerCogido.Play ();
					}
					string enviar = "";
					if (invulnerable) {
						enviar = "invulnerable";
					} else if (ratio) {
						enviar = "ratio";
					}
					// Checked on its own, so `speed` overrides `ratio` when both are set; with no
					// type set an empty string is sent.
					if (speed) {
						enviar = "speed";
					}
					canvasPowerUp.SendMessage ("ActivarPowerUp", enviar);
					if (!mamboCara) {
						mamboCara = GameObject.FindWithTag("Mambo Cara");
					}
					mamboCara.SendMessage ("ManagerCara", "alegre");
					Invoke ("PararAlegria", 2);
					GetComponent<SpriteRenderer>().sprite = abierto;
					if (invulnerable) {
						bocadilloInvulnerable.SetActive (false);
					} else if (ratio) {
						bocadilloRatio.SetActive (false);
					} else if (speed) {
						bocadilloSpeed.SetActive (false);
					}
					if (respawn) {
						if (VariablesGlobales.easy) {
							Invoke ("Respawn", 5);
						} else {
							Invoke ("Respawn", 10);
						}
						// `SpriteFadeOn` is sent to this same object's components.
						SendMessage ("SpriteFadeOn");
					}
					hecho = true;
					break;
				}
			}
		} 
	}

	/// <summary>
	/// After a pickup, leaving swaps to the collected sprite and disables the collider so the box
	/// cannot be collected again.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){
		if (other.tag == "Player" && hecho) {
			GetComponent<SpriteRenderer>().sprite = recogido;
			GetComponent<BoxCollider2D>().enabled = false;
		}else if (other.tag == "Player" && !hecho && !_error && !powerError.isPlaying) {
			powerError.Play();
			Invoke("ErrorFalse",1);
			_error = true;
		}
	}

	void Respawn(){
		Instantiate (powerUpPref,transform.position,Quaternion.identity);
		// Destroyed 0.1 s later, after the replacement is created at the same spot.
		Destroy (gameObject, 0.1f);
	}

	void ErrorFalse(){
		_error = false;
	}
}
