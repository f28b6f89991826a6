/*
 * Runs the end-of-level time screen. On enable it hides cartelGuapo, fades every listed image and
 * text in from transparent over duracion seconds, and turns off the camera fade canvases.
 * TiempoNivel writes the mission time as m:ss into texto[0]. Then, 0.2 seconds later,
 * ComprobarTime compares that time with the best time stored in PlayerPrefs for the active scene
 * and the current difficulty. When the time is the first or a better one, it is stored, and
 * ComprobarEstrellasNivel grades the stored time into 0 to 6 stars, saves the grade and shows the
 * matching sprite in imagen[2].
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CanvasPantallaTiempoFade : MonoBehaviour {
	/// <summary>
	/// Every entry is faded in on enable, and imagen[2] also receives the star sprite, so at least
	/// three entries are needed.
	/// </summary>
	public Image[] imagen;
	/// <summary>
	/// Indexed directly by the saved star count, which ranges from 0 to 6, so seven sprites are
	/// needed.
	/// </summary>
	public Sprite[] spriteEstrellas;
	/// <summary>
	/// Every entry is faded in on enable, and texto[0] receives the formatted time.
	/// </summary>
	public Text[] texto;

	/// <summary>
	/// Seconds each cross fade takes to go from alpha 0 to 1.
	/// </summary>
	public float duracion;

	/// <summary>
	/// Holds a PlayerPrefs key name, not a time value, and is filled by ComprobarEstrellasNivel
	/// just before it reads the keys.
	/// </summary>
	private string minutos;
	private string segundos;
	private string estrellas;

	/// <summary>
	/// Canvases disabled on enable so they no longer draw over this screen.
	/// </summary>
	public Canvas[] canvasGUICamera;

	public GameObject cartelGuapo;
	
	/// <summary>
	/// Runs on every activation, so the fade restarts from transparent each time the screen is
	/// shown.
	/// </summary>
	void OnEnable () {
		cartelGuapo.SetActive (false);

		//Alphas en 0 en fade de pantalla Final
		for (int i = 0; i < imagen.Length; i++) {
			// Forcing alpha to 0 first makes the cross fade start from fully transparent; the
			// false argument means the fade follows scaled time, so it does not advance while
			// timeScale is 0.
			imagen [i].canvasRenderer.SetAlpha (0.0f);
			imagen [i].CrossFadeAlpha (1.0f, duracion, false);
		}
		for (int i = 0; i < texto.Length; i++) {
			texto [i].canvasRenderer.SetAlpha (0.0f);
			texto [i].CrossFadeAlpha (1.0f, duracion, false);
		}

		//Desactivamos los canvas Fade de la camara
		for (int i = 0; i < canvasGUICamera.Length; i++) 
		{
			// Only the Canvas component is disabled, so its GameObject and children stay active.
			canvasGUICamera [i].enabled = false;
		}
	}
	/// <summary>
	/// The local minutos and segundos hide the fields of the same name, so the fields keep their
	/// key names untouched here.
	/// </summary>
	void TiempoNivel () {
		Debug.Log ("Guardamos en VariablesGlobales los minutos y segundos del nivel hecho");
		string minutos = VariablesGlobales.misionTimeMinutos.ToString ();
		string segundos = VariablesGlobales.misionTimeSegundos.ToString ();

		// Only seconds are padded: 3 minutes 7 seconds shows 3:07, 3 minutes 27 seconds shows
		// 3:27, and 12 minutes 5 seconds shows 12:05.
		if (VariablesGlobales.misionTimeSegundos < 10) {
			texto [0].text = minutos + ":0" + segundos;
		} else {
			texto [0].text = minutos + ":" + segundos;
		}
	
		// Invoke finds ComprobarTime by its name as a string, so renaming that method stops this
		// call without a compile error.
		Invoke ("ComprobarTime", 0.2f);
	}

	/// <summary>
	/// Every difficulty and level branch applies the same three tests against the stored best: no
	/// record yet, fewer minutes, or equal minutes with fewer seconds. Only those cases store the
	/// new time and recompute the stars; a slower or tied time changes nothing.
	/// </summary>
	void ComprobarTime () {
		Debug.Log ("Comprobamos el tiempo con PlayerPrefs y lo grabamos si es menor");

			//COMPROBACIÓN TIEMPO EN EASY//
			if (VariablesGlobales.easy) {
				Debug.Log ("La comprobacion se realiza en Easy");

			// The level is picked by exact scene name, and any scene other than these four only
			// logs and stores nothing.
			switch (SceneManager.GetActiveScene().name) {
			case "Nivel 1":
				//Ningún tiempo en Easy
				if (PlayerPrefs.GetString ("nivel1EasyHecho") == string.Empty) {
					Debug.Log ("Es el primer registro de tiempo En Easy");
					PlayerPrefs.SetInt ("minutosNivel1Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel1Easy", VariablesGlobales.misionTimeSegundos);
					PlayerPrefs.SetString ("nivel1EasyHecho", "true");

					// Stars are computed from the value just stored, which at this point equals
					// the new mission time.
					ComprobarEstrellasNivel (1);
				}
				//MEJOR TIEMPO
				else if (PlayerPrefs.GetInt ("minutosNivel1Easy") > VariablesGlobales.misionTimeMinutos) {
					Debug.Log ("Se ha registrado un nuevo record En Easy");
					PlayerPrefs.SetInt ("minutosNivel1Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel1Easy", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (1);
				} 
				//SI EL TIEMPO ES IGUAL Y LOS SEGUNDOS MENORES
				else if (PlayerPrefs.GetInt ("minutosNivel1Easy") == VariablesGlobales.misionTimeMinutos && PlayerPrefs.GetInt ("segundosNivel1Easy") > VariablesGlobales.misionTimeSegundos) {
					PlayerPrefs.SetInt ("minutosNivel1Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel1Easy", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (1);
				}
				break;

			// Levels 2 to 4 repeat the Level 1 logic with their own numbered keys; a new level
			// needs a case here, in the Hard switch and in ComprobarEstrellasNivel.
			case "Nivel 2":
				//Ningún tiempo en Easy
				if (PlayerPrefs.GetString ("nivel2EasyHecho") == string.Empty) {
					Debug.Log ("Es el primer registro de tiempo En Easy");
					PlayerPrefs.SetInt ("minutosNivel2Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel2Easy", VariablesGlobales.misionTimeSegundos);
					PlayerPrefs.SetString ("nivel2EasyHecho", "true");

					ComprobarEstrellasNivel (2);
				}
				//MEJOR TIEMPO
				else if (PlayerPrefs.GetInt ("minutosNivel2Easy") > VariablesGlobales.misionTimeMinutos) {
					Debug.Log ("Se ha registrado un nuevo record En Easy");
					PlayerPrefs.SetInt ("minutosNivel2Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel2Easy", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (2);
				} 
				//SI EL TIEMPO ES IGUAL Y LOS SEGUNDOS MENORES
				else if (PlayerPrefs.GetInt ("minutosNivel2Easy") == VariablesGlobales.misionTimeMinutos && PlayerPrefs.GetInt ("segundosNivel2Easy") > VariablesGlobales.misionTimeSegundos) {
					PlayerPrefs.SetInt ("minutosNivel2Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel2Easy", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (2);
				}
				break;

			case "Nivel 3":
				//Ningún tiempo en Easy
				if (PlayerPrefs.GetString ("nivel3EasyHecho") == string.Empty) {
					Debug.Log ("Es el primer registro de tiempo En Easy");
					PlayerPrefs.SetInt ("minutosNivel3Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel3Easy", VariablesGlobales.misionTimeSegundos);
					PlayerPrefs.SetString ("nivel3EasyHecho", "true");

					ComprobarEstrellasNivel (3);
				}
				//MEJOR TIEMPO
				else if (PlayerPrefs.GetInt ("minutosNivel3Easy") > VariablesGlobales.misionTimeMinutos) {
					Debug.Log ("Se ha registrado un nuevo record En Easy");
					PlayerPrefs.SetInt ("minutosNivel3Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel3Easy", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (3);
				} 
				//SI EL TIEMPO ES IGUAL Y LOS SEGUNDOS MENORES
				else if (PlayerPrefs.GetInt ("minutosNivel3Easy") == VariablesGlobales.misionTimeMinutos && PlayerPrefs.GetInt ("segundosNivel3Easy") > VariablesGlobales.misionTimeSegundos) {
					PlayerPrefs.SetInt ("minutosNivel3Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel3Easy", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (3);
				}
				break;

			case "Nivel 4":
				//Ningún tiempo en Easy
				if (PlayerPrefs.GetString ("nivel4EasyHecho") == string.Empty) {
					Debug.Log ("Es el primer registro de tiempo En Easy");
					PlayerPrefs.SetInt ("minutosNivel4Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel4Easy", VariablesGlobales.misionTimeSegundos);
					PlayerPrefs.SetString ("nivel4EasyHecho", "true");

					ComprobarEstrellasNivel (4);
				}
				//MEJOR TIEMPO
				else if (PlayerPrefs.GetInt ("minutosNivel4Easy") > VariablesGlobales.misionTimeMinutos) {
					Debug.Log ("Se ha registrado un nuevo record En Easy");
					PlayerPrefs.SetInt ("minutosNivel4Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel4Easy", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (4);
				} 
				//SI EL TIEMPO ES IGUAL Y LOS SEGUNDOS MENORES
				else if (PlayerPrefs.GetInt ("minutosNivel4Easy") == VariablesGlobales.misionTimeMinutos && PlayerPrefs.GetInt ("segundosNivel4Easy") > VariablesGlobales.misionTimeSegundos) {
					PlayerPrefs.SetInt ("minutosNivel4Easy", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel4Easy", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (4);
				}
				break;
			default:
				Debug.Log ("No está definido este nivel en Canvas Pantalla Tiempo");
				break;
			}
		} 
		//COMPROBACIÓN TIEMPO EN HARD//
		else {
			Debug.Log ("La comprobacion se realiza en Hard");

			// Same three tests as on Easy, against the keys ending in Hard and with its own done
			// flags.
			switch (SceneManager.GetActiveScene().name) {
			case "Nivel 1":
				//Ningún tiempo en Hard
				if (PlayerPrefs.GetString ("nivel1HardHecho") == string.Empty) {
					Debug.Log ("Es el primer registro de tiempo En Hard");
					PlayerPrefs.SetInt ("minutosNivel1Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel1Hard", VariablesGlobales.misionTimeSegundos);
					PlayerPrefs.SetString ("nivel1HardHecho", "true");

					ComprobarEstrellasNivel (1);
				}
				//MEJOR TIEMPO
				else if (PlayerPrefs.GetInt ("minutosNivel1Hard") > VariablesGlobales.misionTimeMinutos) {
					Debug.Log ("Se ha registrado un nuevo record En Hard");
					PlayerPrefs.SetInt ("minutosNivel1Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel1Hard", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (1);
				} 
				//SI EL TIEMPO ES IGUAL Y LOS SEGUNDOS MENORES
				else if (PlayerPrefs.GetInt ("minutosNivel1Hard") == VariablesGlobales.misionTimeMinutos && PlayerPrefs.GetInt ("segundosNivel1Hard") > VariablesGlobales.misionTimeSegundos) {
					PlayerPrefs.SetInt ("minutosNivel1Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel1Hard", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (1);
				}
				break;

			case "Nivel 2":
				//Ningún tiempo en Hard
				if (PlayerPrefs.GetString ("nivel2HardHecho") == string.Empty) {
					Debug.Log ("Es el primer registro de tiempo En Hard Nivel 2");
					PlayerPrefs.SetInt ("minutosNivel2Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel2Hard", VariablesGlobales.misionTimeSegundos);
					PlayerPrefs.SetString ("nivel2HardHecho", "true");

					ComprobarEstrellasNivel (2);
				}
				//MEJOR TIEMPO
				else if (PlayerPrefs.GetInt ("minutosNivel2Hard") > VariablesGlobales.misionTimeMinutos) {
					Debug.Log ("Se ha registrado un nuevo record En Hard Nivel 2");
					PlayerPrefs.SetInt ("minutosNivel2Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel2Hard", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (2);
				} 
				//SI EL TIEMPO ES IGUAL Y LOS SEGUNDOS MENORES
				else if (PlayerPrefs.GetInt ("minutosNivel2Hard") == VariablesGlobales.misionTimeMinutos && PlayerPrefs.GetInt ("segundosNivel2Hard") > VariablesGlobales.misionTimeSegundos) {
					PlayerPrefs.SetInt ("minutosNivel2Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel2Hard", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (2);
				}
				break;

			case "Nivel 3":
				//Ningún tiempo en Hard
				if (PlayerPrefs.GetString ("nivel3HardHecho") == string.Empty) {
					Debug.Log ("Es el primer registro de tiempo En Hard");
					PlayerPrefs.SetInt ("minutosNivel3Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel3Hard", VariablesGlobales.misionTimeSegundos);
					PlayerPrefs.SetString ("nivel3HardHecho", "true");

					ComprobarEstrellasNivel (3);
				}
				//MEJOR TIEMPO
				else if (PlayerPrefs.GetInt ("minutosNivel3Hard") > VariablesGlobales.misionTimeMinutos) {
					Debug.Log ("Se ha registrado un nuevo record En Hard");
					PlayerPrefs.SetInt ("minutosNivel3Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel3Hard", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (3);
				} 
				//SI EL TIEMPO ES IGUAL Y LOS SEGUNDOS MENORES
				else if (PlayerPrefs.GetInt ("minutosNivel3Hard") == VariablesGlobales.misionTimeMinutos && PlayerPrefs.GetInt ("segundosNivel3Hard") > VariablesGlobales.misionTimeSegundos) {
					PlayerPrefs.SetInt ("minutosNivel3Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel3Hard", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (3);
				}
				break;

			case "Nivel 4":
				//Ningún tiempo en Hard
				if (PlayerPrefs.GetString ("nivel4HardHecho") == string.Empty) {
					Debug.Log ("Es el primer registro de tiempo En Hard");
					PlayerPrefs.SetInt ("minutosNivel4Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel4Hard", VariablesGlobales.misionTimeSegundos);
					PlayerPrefs.SetString ("nivel4HardHecho", "true");

					ComprobarEstrellasNivel (4);
				}
				//MEJOR TIEMPO
				else if (PlayerPrefs.GetInt ("minutosNivel4Hard") > VariablesGlobales.misionTimeMinutos) {
					Debug.Log ("Se ha registrado un nuevo record En Hard");
					PlayerPrefs.SetInt ("minutosNivel4Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel4Hard", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (4);
				} 
				//SI EL TIEMPO ES IGUAL Y LOS SEGUNDOS MENORES
				else if (PlayerPrefs.GetInt ("minutosNivel4Hard") == VariablesGlobales.misionTimeMinutos && PlayerPrefs.GetInt ("segundosNivel4Hard") > VariablesGlobales.misionTimeSegundos) {
					PlayerPrefs.SetInt ("minutosNivel4Hard", VariablesGlobales.misionTimeMinutos);
					PlayerPrefs.SetInt ("segundosNivel4Hard", VariablesGlobales.misionTimeSegundos);

					ComprobarEstrellasNivel (4);
				}
				break;
			default:
				Debug.Log ("No está definido este nivel en Canvas Pantalla Tiempo");
				break;
			}
		}
	}

	/// <summary>
	/// Grades the stored best time, not the current run, so the saved star count always matches the
	/// saved record. Callers in this class pass only 1 to 4.
	/// </summary>
	void ComprobarEstrellasNivel (int nivel) {
		//EASY
		if (VariablesGlobales.easy) {
			// These assignments fill the key-name fields used by the grading below, so they must
			// run before it.
			switch (nivel) {
			case 1:
				minutos = "minutosNivel1Easy";
				segundos = "segundosNivel1Easy";
				estrellas = "estrellasNivel1Easy";
				break;
			case 2:
				minutos = "minutosNivel2Easy";
				segundos = "segundosNivel2Easy";
				estrellas = "estrellasNivel2Easy";
				break;
			case 3:
				minutos = "minutosNivel3Easy";
				segundos = "segundosNivel3Easy";
				estrellas = "estrellasNivel3Easy";
				break;
			case 4:
				minutos = "minutosNivel4Easy";
				segundos = "segundosNivel4Easy";
				estrellas = "estrellasNivel4Easy";
				break;
			default:
				Debug.Log (SceneManager.GetActiveScene ().name + " no está añadido a CanvasPantallaTiempoFade");
				break;
			}
		} 
		//HARD
		else {
			switch (nivel) {
			case 1:
				minutos = "minutosNivel1Hard";
				segundos = "segundosNivel1Hard";
				estrellas = "estrellasNivel1Hard";
				break;
			case 2:
				minutos = "minutosNivel2Hard";
				segundos = "segundosNivel2Hard";
				estrellas = "estrellasNivel2Hard";
				break;
			case 3:
				minutos = "minutosNivel3Hard";
				segundos = "segundosNivel3Hard";
				estrellas = "estrellasNivel3Hard";
				break;
			case 4:
				minutos = "minutosNivel4Hard";
				segundos = "segundosNivel4Hard";
				estrellas = "estrellasNivel4Hard";
				break;
			default:
				Debug.Log (SceneManager.GetActiveScene ().name + " no está añadido a CanvasPantallaTiempoFade");
				break;
			}
		}
		// The grading tiers run from over 5 minutes, which gives 0, through 5:30 to 5:59 for 0,
		// 5:00 to 5:29 for 1, 4:30 to 4:59 for 2, 4:00 to 4:29 for 3, 3:30 to 3:59 for 4 and 3:00
		// to 3:29 for 5, down to under 3 minutes for 6. For example, 4:12 has minutes 4 and
		// seconds 12, which is below 30, so 3 stars are saved.
		if (PlayerPrefs.GetInt (minutos) > 5) {
			PlayerPrefs.SetInt(estrellas, 0);
		}
		else if (PlayerPrefs.GetInt (minutos) == 5) {
			if (PlayerPrefs.GetInt (segundos) >= 30) {
				PlayerPrefs.SetInt(estrellas, 0);
			} 
			else if (PlayerPrefs.GetInt (segundos) < 30) {
				PlayerPrefs.SetInt(estrellas, 1);
			}
		}
		else if (PlayerPrefs.GetInt (minutos) == 4) {
			if (PlayerPrefs.GetInt (segundos) >= 30) {
				PlayerPrefs.SetInt(estrellas, 2);
			} 
			else if (PlayerPrefs.GetInt (segundos) < 30) {
				PlayerPrefs.SetInt(estrellas, 3);
			} 
		}
		else if (PlayerPrefs.GetInt (minutos) == 3) {
			if (PlayerPrefs.GetInt (segundos) >= 30) {
				PlayerPrefs.SetInt(estrellas, 4);
			} 
			else if (PlayerPrefs.GetInt (segundos) < 30) {
				PlayerPrefs.SetInt(estrellas, 5);
			} 
		}
		else if (PlayerPrefs.GetInt (minutos) < 3) {
			PlayerPrefs.SetInt(estrellas, 6);
		}

		//Mostramos esas estrellas
		imagen [2].sprite = spriteEstrellas [PlayerPrefs.GetInt (estrellas)];
	}
}
