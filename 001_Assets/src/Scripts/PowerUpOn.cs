/*
 * Runs one HUD slot holding a collected power-up until the player fires it. `OnEnable` shows the
 * selection marker, shows the gamepad or keyboard hint and tells the selector which slot filled.
 * `hecho` starts true, so nothing fires until `GestionarPowerUpOn` supplies a name. `Update` fires
 * when the action input is pressed while this slot is the selected one and that type is not
 * already active in `VariablesGlobales`. `Procedure` then turns the effect on and schedules
 * blinking at 6 s and release at 10 s. The icon also grows while the selector overlaps it.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class PowerUpOn : MonoBehaviour {

	bool hecho;
	bool fade;
	bool descendente;

	GameObject player;
	Player playerRewired;
	public int playerId = 0; // The Rewired player id of this character

	string nombrePowerUp;
	string rewiredButton;
	int hueco;
	Image imagen;
	GameObject contador;
	AudioSource pitido;
	public GameObject powerUpSeleccionado;
	int seleccionado;
	public GameObject[] controles;
	public GameObject[] huecos;
	Animator animador;
	bool escalar;




	#region Iniciando

	void Awake(){
		playerRewired = ReInput.players.GetPlayer (playerId);
		player = GameObject.FindWithTag ("Player");
		animador = GetComponent <Animator> ();
		imagen = GetComponent <Image>();
		contador = transform.GetChild (0).gameObject;
		pitido = GetComponent <AudioSource> ();
		// Maps the object name to a slot index; any other name leaves `hueco` at 0.
		switch (gameObject.name) {
			
		case "Image 1":
			hueco = 0;
			break;

		case "Image 2":
			hueco = 1;
			break;

		case "Image 3":
			hueco = 2;
			break;
		}
	}

	void OnEnable(){
		powerUpSeleccionado.SetActive (true);
		hecho = true;
		fade = false;
		descendente = true;
		if (DetectJoystickPC.mandoDetectado) {
			controles [0].SetActive (true);
			controles [1].SetActive (false);
		} else {
			controles [0].SetActive (false);
			controles [1].SetActive (true);
		}
		// Tells the selector object which slot was filled and where this slot sits.
		powerUpSeleccionado.SendMessage ("AsignarRecogida", hueco);
		powerUpSeleccionado.SendMessage ("Recogido", transform);
	}

	#endregion



	#region Lanzar Power Up

	void Update () {

		#region Pc

		if (!hecho) {
			// Only macOS and Linux players read Unity's "Mouse Center" button; every other
			// platform reads the Rewired "Accion" button.
			if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer) {
				// Example: `hueco` 1, `seleccionado` 1, type "ratio" and `VariablesGlobales.ratio`
				// false means the press fires. If ratio is already on, the press is ignored and
				// `hecho` stays false, so a later press can still fire.
				if (Input.GetButtonDown ("Mouse Center") && hueco == 0 && seleccionado == 0) {
					if (nombrePowerUp == "invulnerable" && !VariablesGlobales.invulnerable) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "ratio" && !VariablesGlobales.ratio) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "speed" && !VariablesGlobales.speed) {
						Procedure ();
						hecho = true;
						
					}
				} else if (Input.GetButtonDown ("Mouse Center") && hueco == 1 && seleccionado == 1) {
					if (nombrePowerUp == "invulnerable" && !VariablesGlobales.invulnerable) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "ratio" && !VariablesGlobales.ratio) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "speed" && !VariablesGlobales.speed) {
						Procedure ();
						hecho = true;
						
					}
				} else if (Input.GetButtonDown ("Mouse Center") && hueco == 2 && seleccionado == 2) {
					if (nombrePowerUp == "invulnerable" && !VariablesGlobales.invulnerable) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "ratio" && !VariablesGlobales.ratio) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "speed" && !VariablesGlobales.speed) {
						Procedure ();
						hecho = true;
						
					}
				}

			#endregion

			#region Gamepad

			} else { 
				if (playerRewired.GetButtonDown ("Accion") && hueco == 0 && seleccionado == 0) {
					if (nombrePowerUp == "invulnerable" && !VariablesGlobales.invulnerable) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "ratio" && !VariablesGlobales.ratio) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "speed" && !VariablesGlobales.speed) {
						Procedure ();
						hecho = true;
						
					}
				} else if (playerRewired.GetButtonDown ("Accion") && hueco == 1 && seleccionado == 1) {
					if (nombrePowerUp == "invulnerable" && !VariablesGlobales.invulnerable) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "ratio" && !VariablesGlobales.ratio) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "speed" && !VariablesGlobales.speed) {
						Procedure ();
						hecho = true;
						
					}
				} else if (playerRewired.GetButtonDown ("Accion") && hueco == 2 && seleccionado == 2) {
					if (nombrePowerUp == "invulnerable" && !VariablesGlobales.invulnerable) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "ratio" && !VariablesGlobales.ratio) {
						Procedure ();
						hecho = true;
						
					} else if (nombrePowerUp == "speed" && !VariablesGlobales.speed) {
						Procedure ();
						hecho = true;
						
					}
				}

			}
		}
		#endregion

		#region Caducando

		// `CrossFadeAlpha` is re-issued every frame toward 0.2 or 1 over 0.5 s; `Intermitente`
		// flips the direction every half second.
		if (fade) {
			if (descendente) {
				imagen.CrossFadeAlpha (0.2f, 0.5f, true);
			} else if (!descendente) {
				imagen.CrossFadeAlpha (1f, 0.5f, true);
			}
		}

		#endregion

		#region Escala
		// Scale changes by 2 units per second, up toward 1.2 while selected and down toward 0.9
		// otherwise. The last frame's step can pass those limits slightly.
		if (escalar) {
			if (transform.localScale.x < 1.2f) {
				transform.localScale = new Vector2 (transform.localScale.x + (Time.deltaTime * 2), (transform.localScale.y + (Time.deltaTime * 2)));
			}
		} else {
			if (transform.localScale.x > 0.9f) {
				transform.localScale = new Vector2 (transform.localScale.x - (Time.deltaTime * 2), (transform.localScale.y - (Time.deltaTime * 2)));
			}
		}

		#endregion

	}

	/// <summary>
	/// The fixed timings give a 10 s effect whose final 4 s blink; `LiberarHueco` undoes the flag
	/// set below.
	/// </summary>
	void Procedure(){
		Invoke ("LiberarHueco",10);
		Invoke ("FadeOn",6);
		contador.SetActive (true);
		switch (nombrePowerUp) {
			case "invulnerable":
				VariablesGlobales.invulnerable = true;
				animador.SetBool ("inv", true);

				break;
			case "ratio":
				VariablesGlobales.ratio = true;
				animador.SetBool ("ratio", true);
					
				break;
			case "speed":
				VariablesGlobales.speed = true;
				animador.SetBool ("speed", true);
					
				break;
			default:

				break;
		}
		// The player receives the same name string to start its own effect.
		player.SendMessage ("ActivarPowerUp", nombrePowerUp);
	}

	#endregion


	#region Gestionando Conclusión

	/// <summary>
	/// Arms the slot: stores the type and clears `hecho` so `Update` will accept a press.
	/// </summary>
	void GestionarPowerUpOn(string nombre){
		nombrePowerUp = nombre;
		hecho = false;
	}

	void LiberarHueco(){
		// If the player is dead when the timer fires, this whole release is skipped: the slot is
		// not freed and the global flag stays set.
		if (!PlayerPcAnimationManager._muerte) {
			transform.parent.SendMessage ("LiberarHueco", hueco);
			powerUpSeleccionado.SendMessage ("Comprobar");
			fade = false;
			// Stops the repeating toggle started by `FadeOn`, and `descendente` is reset for the
			// next use.
			CancelInvoke ("Intermitente");
			contador.SetActive (false);
			descendente = true;
			switch (nombrePowerUp) {
			case "invulnerable":
				player.SendMessage ("FinControlModoDios");
				VariablesGlobales.invulnerable = false;

				break;
			case "ratio":
				VariablesGlobales.ratio = false;

				break;
			case "speed":
				player.SendMessage ("FinSpeed");
				VariablesGlobales.speed = false;

				break;
			default:

				break;
			}
		}
	}

	void FadeOn(){
		// Toggles `descendente` immediately and then every 0.5 s until `LiberarHueco` cancels it.
		InvokeRepeating ("Intermitente", 0, 0.5f);
		fade = true;
		if(!pitido.isPlaying && !PlayerPcAnimationManager._muerte){
			pitido.Play ();
		}
	}

	void Intermitente(){
		descendente = !descendente;
	}


	#endregion
	#region Selección


	/// <summary>
	/// `Update` fires only while this equals `hueco`.
	/// </summary>
	void HuecoSeleccionado(int n){
		seleccionado = n;
	}
		
	/// <summary>
	/// Maps 3→1, 1→2 and 2→3 on the animator's "valor"; any other value leaves it unchanged.
	/// </summary>
	void ActivarAnimador(int _valor){
		switch (_valor) {
		case 3:
			animador.SetFloat ("valor", 1);
			break;
		case 1:
			animador.SetFloat ("valor", 2);
			break;
		case 2:
			animador.SetFloat ("valor", 3);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// `escalar` is driven only by the object named "Power Up Seleccionado" entering or leaving.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == "Power Up Seleccionado") {
			if (!escalar) {
				escalar = true;
			}
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.name == "Power Up Seleccionado") {
			if (escalar) {
				escalar = false;
			}
		}
	}

	#endregion
}
