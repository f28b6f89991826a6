/*
 * Plays ambient bird calls. After a random 0–5 s delay, every 3 s there is a one-in-three chance
 * (Random.Range(0, 3) == 0) of playing a random clip from pajaroClip. Each pass starts a new
 * coroutine rather than looping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pajaro : MonoBehaviour
{
	AudioSource pajaroAudio;

	public AudioClip[] pajaroClip;
	float incio;

	void Awake()
	{
		pajaroAudio = GetComponent<AudioSource>();

		float tiempo = Random.Range(0f, 5f);

		Invoke("Inicio", tiempo);
	}

	void Inicio()
	{
		StartCoroutine(Method());
	}

	IEnumerator Method()
	{
		int opcion3 = Random.Range(0, 3);

		if (opcion3 == 0)
		{
			int opcionPajaro = Random.Range(0, pajaroClip.Length);
			pajaroAudio.clip = pajaroClip[opcionPajaro];
			pajaroAudio.Play();
		}
		yield return new WaitForSeconds(3);
		StartCoroutine(Method());
	}
}
