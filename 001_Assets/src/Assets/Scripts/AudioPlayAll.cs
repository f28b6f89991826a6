/*
 * Scales each listed AudioSource's inspector volume once, at Awake, by the saved fx preference, or
 * by the music preference when fx is false; for example, volume 0.8 with a saved value of 0.5
 * becomes 0.4.
 */
using UnityEngine;

public class AudioPlayAll : MonoBehaviour {
	// AUDIO FX--------------------------------
	public AudioSource[] audioSound;
	public bool fx = true;
	private float volumenPorCentualFx;
	private float volumenPorCentualMusic;

	void Awake() {
		for (int i = 0; i < audioSound.Length; i++) {
			if (fx) {
				float volumen = audioSound [i].volume;
				volumenPorCentualFx = volumen * PlayerPrefs.GetFloat ("fx");
				audioSound [i].volume = volumenPorCentualFx;
			} else {
				float volumen = audioSound [i].volume;
				volumenPorCentualMusic = volumen * PlayerPrefs.GetFloat ("music");
				audioSound [i].volume = volumenPorCentualMusic;
			}
		}
	}
}
