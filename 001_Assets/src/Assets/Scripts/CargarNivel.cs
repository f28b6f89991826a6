/*
 * Runs a timed transition scene. Start resets the level globals and respawn scores, sets the
 * volume from the audio setting, and starts a coroutine that fades out and loads levelName after
 * tiempoCarga plus 2 seconds. Any key press skips the wait by fading out, lowering the volume and
 * loading 2 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class CargarNivel : MonoBehaviour {
	public string levelName;
	public float tiempoCarga = 10f;
	public GameObject scenefade;
	bool salida;
	public int numeroVidasExtrasNivel;

	private bool hecho;

	void Start () {
		VariablesGlobales.minutosNivelActual = 0;
		VariablesGlobales.segundosNivelActual = 0;
		VariablesGlobales.score = 0;

		//Si se inicia el nivel reseteamos el volume del audiListener
		if (VariablesGlobales.audioIn) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}

		//Dar valor a los cajones cogidos en este nivel a false
		VariablesGlobales.cajonVidaCogidoNivel = new bool[numeroVidasExtrasNivel];
		for (int i = 0; i < numeroVidasExtrasNivel; i++) {
			VariablesGlobales.cajonVidaCogidoNivel [i] = false;
		}

		StartCoroutine (cargarNivel ());
		Cursor.visible = false;
		hecho = false;
		salida = false;
		PlayerRespawn.respawnScore = 0;
		PlayerRespawnFinal.respawnScoreFinal = 0;

		VariablesGlobales.scoreParcial1 = false;
		VariablesGlobales.scoreParcial2 = false;
	}
	void Update () {
		// hecho lets the skip trigger only once.
		if (Input.anyKeyDown && !hecho) {
			Invoke ("_cargarNivel", 2);
			scenefade.SendMessage ("FadeOut", 2f);
			salida = true;
			hecho = true;
		}
		// Volume drops by one per second of frame time, so full volume fades out in about one
		// second.
		if (salida && AudioListener.volume > 0) {
			AudioListener.volume -= Time.deltaTime;
		}
	}
	IEnumerator cargarNivel () {
		yield return new WaitForSeconds (tiempoCarga);
		
		if (!salida) {
			scenefade.SendMessage ("FadeOut", 2f);
		}
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene (levelName);
	}
	void _cargarNivel () {
		SceneManager.LoadScene (levelName);
	}
}
