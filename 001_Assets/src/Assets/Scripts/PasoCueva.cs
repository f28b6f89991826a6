/*
 * A cave-entry trigger for the Caida collider. Entering disables grenades, shows the player
 * indicator, and on first entry schedules an echo 1 s later. Leaving re-enables grenades, cancels
 * a pending echo and hides the indicator. hecho becomes true only when the echo actually plays, so
 * a cancelled echo is tried again on the next entry.
 */
using UnityEngine;

public class PasoCueva : MonoBehaviour
{
	AudioSource ecoAudio;

	bool hecho;

	void Awake()
	{
		ecoAudio = GetComponent<AudioSource>();

		hecho = false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Caida" && !hecho)
		{
			Rifle2D.granadasActivas = false;

			Invoke("PlayAudio", 1f);
		}

		if (other.tag == "Caida")
		{
			other.transform.parent.gameObject.SendMessage("ActivarIndicadorPlayer");
		}

	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "Caida")
		{
			Rifle2D.granadasActivas = true;

			if (IsInvoking("PlayAudio"))
			{
				CancelInvoke("PlayAudio");
			}

			other.transform.parent.gameObject.SendMessage("DesActivarIndicadorPlayer");
		}

		if (other.tag == "Caida")
		{
			other.transform.parent.gameObject.SendMessage("DesActivarIndicadorPlayer");
		}
	}

	void PlayAudio()
	{
		ecoAudio.Play();
		hecho = true;
	}
}
