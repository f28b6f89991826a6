/*
 * Sets the global listener volume to full when VariablesGlobales.audioIn is set.
 */
using UnityEngine;

public class AudioVolumenIntro : MonoBehaviour {

	void Start () {
		if (VariablesGlobales.audioIn) {
			AudioListener.volume = 1;
		}
	}
}
