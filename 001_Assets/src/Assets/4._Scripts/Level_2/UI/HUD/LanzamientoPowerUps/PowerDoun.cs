/*
 * On enable, flips descendente every 0.5 s and, after 6 s, plays the beep and turns on fading.
 * From then on Update cross-fades the image toward alpha 0.2 or 1 over 0.5 s of unscaled time, so
 * it blinks. OnDisable cancels both timers, and OnEnable resets the flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerDoun : MonoBehaviour {

	public AudioSource pitido;
	public Image imagen;
	private bool descendente;
	private bool fade;

	void OnEnable()
	{
		descendente = false;
		fade = false;
		Invoke("PitidoOn", 6);
		InvokeRepeating("Intermitente", 0f, 0.5f);
	}

	void OnDisable()
	{
		CancelInvoke("Intermitente");
		CancelInvoke("PitidoOn");
	}

	void PitidoOn()
	{
		pitido.Play();
		fade = true;
	}
	
	void Update () {
		if (fade)
		{
			if (descendente == true)
			{
				imagen.CrossFadeAlpha(0.2f, 0.5f, true);
			} else if (descendente == false) {
				imagen.CrossFadeAlpha(1f, 0.5f, true);
			}
		}
	}

	void Intermitente()
	{
		descendente = !descendente;
	}
}
