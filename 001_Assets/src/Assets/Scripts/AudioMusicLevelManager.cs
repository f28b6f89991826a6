/*
 * Plays level music from at least three AudioSource slots, since later methods index slots 0, 1
 * and 2. Awake records each inspector volume, scales it by the saved music preference and starts
 * slot 0. After that, Update runs fades driven by flags that the message methods set: a duck of
 * slot 0, a fade-out of every slot, and a crossfade from slot 0 to slot 1.
 */
using UnityEngine;
using System.Collections;

public class AudioMusicLevelManager : MonoBehaviour {

	// AUDIO MUSICA-------------------------------------
	public AudioSource[] audioMusic;
	private float[] volumenMusic;
	private float[] volumenAlmacen;
	public float[] volumenPorCentualMusic;
	private bool susurro;// susurro = 1 :SusurroVolumenOn susurro = 0 :SusurroVolumenOff
	private bool hecho;
	private bool finNivel = false;
	private bool fundidoMusicLevel;
	public float velocidadFundido = 4f;
	//-------------------------------------------------------
	void Awake() {
		volumenMusic = new float[audioMusic.Length];
		volumenAlmacen = new float[audioMusic.Length];
		// This public array is replaced here with a fresh one sized to audioMusic.
		volumenPorCentualMusic = new float[audioMusic.Length];

			for (int i = 0; i < audioMusic.Length; i++) {
				volumenMusic [i] = audioMusic [i].volume;
			}

		// volumenAlmacen starts as the unscaled inspector volumes; SusurroVolumeOn later
		// overwrites slot 0 with the scaled level.
		volumenMusic.CopyTo (volumenAlmacen, 0);
		susurro = false;
		hecho = false;
		fundidoMusicLevel = false;
		RefrescarMusic ();
		audioMusic [0].Play ();
	}
	void RefrescarMusic() {
		VariablesGlobales.__music = PlayerPrefs.GetFloat ("music");
		for (int i = 0; i < audioMusic.Length; i++) {
			// Example: inspector volume 0.8 and a saved music value of 0.5 give 0.4.
			volumenPorCentualMusic[i] = volumenMusic [i] * VariablesGlobales.__music;
			audioMusic [i].volume = volumenPorCentualMusic [i];
		}
	}
	void Update () {
		//-------------------------------------------------------
		if (susurro) {
			// The duck lowers slot 0 by 0.5 per second down to a quarter of the stored level, so
			// 0.4 stops near 0.1; hecho keeps the restore branch idle until a duck has happened.
			if (volumenPorCentualMusic [0] > volumenAlmacen [0] / 4) {
				volumenPorCentualMusic [0] -= (Time.deltaTime / 2);
				audioMusic [0].volume = volumenPorCentualMusic [0];
			}
		} else if (!susurro && hecho) {
			if (volumenPorCentualMusic [0] < volumenAlmacen [0]) {
				volumenPorCentualMusic [0] += (Time.deltaTime / 2);
				audioMusic [0].volume = volumenPorCentualMusic [0];
			}
		}
		if (finNivel) {
			for (int i = 0; i < volumenPorCentualMusic.Length; i ++) {
				if (volumenPorCentualMusic [i] != 0) {
					// The fade-out takes 0.25 per second off every slot whose level is not exactly
					// zero.
					volumenPorCentualMusic [i] -= (Time.deltaTime / 4);
					audioMusic [i].volume = volumenPorCentualMusic [i]; 
				}
			}
		}
		if (fundidoMusicLevel) {
			if (audioMusic [0].volume > 0) {
				// At the default velocidadFundido of 4, volumes move 0.25 per second, so slot 1
				// reaches a target of 0.4 in 1.6 s; Music1Stop clears the flag after 2 s and stops
				// slot 0 at whatever volume it has reached.
				audioMusic [0].volume -= Time.deltaTime / velocidadFundido;
			}
			if (audioMusic [1].volume < volumenPorCentualMusic [1]) {
				audioMusic [1].volume += Time.deltaTime / velocidadFundido;
			}
		}
	}
	void SusurroVolumeOn() {
		
		// The current scaled level becomes the restore target before the duck begins.
		volumenAlmacen [0] = volumenPorCentualMusic [0];

		susurro = true;
		hecho = true;

	}
	void SusurroVolumeOff() {
		susurro = false;
	}
	void PararMusicaNivel() {
		// Slot 1 starts silent and looped so that Update can raise it toward its scaled level.
		audioMusic [1].volume = 0;
		fundidoMusicLevel = true;
		Invoke ("Music1Stop", 2);

		audioMusic [1].loop = true;
		audioMusic [1].Play ();
	}
	void Music1Stop() {
		fundidoMusicLevel = false;
		audioMusic [0].Stop ();
	}
	void BaileSonido() {
		finNivel = true;
	}
	void NivelCompletado() {
		audioMusic [1].Stop ();
		StartCoroutine (Continuar());
	}
	/// <summary>
	/// Waits 1 s, loops slot 2 for 6 s, then stops it.
	/// </summary>
	IEnumerator Continuar() {
		yield return new WaitForSeconds (1);
		audioMusic [2].Play ();
		audioMusic [2].loop = true;
		yield return new WaitForSeconds (6);
		audioMusic [2].Stop ();
	}
}
