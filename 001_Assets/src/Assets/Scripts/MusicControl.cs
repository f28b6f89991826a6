/*
 * Acts as a one-shot trigger. The first time the Player enters, it sends BossAudioOn and ResetAxis
 * to the player and shows the final boss banner. changeAudio prevents it from running again.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour
{
	GameObject player;
	bool changeAudio;

	public GameObject CartelBossFinal;

	void Awake()
	{
		changeAudio = false;
		player = GameObject.FindWithTag("Player");

		if (!CartelBossFinal)
		{
			Debug.Log("Debes de Añadir el objeto Canvas Cartel Boss Final al Inspector");
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player" && !changeAudio)
		{
			changeAudio = true;
			player.SendMessage("BossAudioOn");
			player.SendMessage("ResetAxis");

			CartelBossFinal.SetActive(true);
		}
	}
}
