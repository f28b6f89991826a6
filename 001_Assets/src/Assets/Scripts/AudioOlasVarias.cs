/*
 * From 0.2 seconds after Awake, every 2.6 seconds plays on olasVarias a clip picked at random from
 * any index of clipOlasVarias.
 */
using UnityEngine;
using System;

public class AudioOlasVarias : MonoBehaviour {
	public AudioSource olasVarias;
	public AudioClip[] clipOlasVarias;
	
	void Awake () {
		InvokeRepeating ("OlasPlay", 0.2f, 2.6f);
	}
	void OlasPlay () {
		int opcion = UnityEngine.Random.Range(0, clipOlasVarias.Length);

		olasVarias.clip = clipOlasVarias[opcion];
		olasVarias.Play ();
	}
}
