/*
 * Shows and hides the aiming pointer and switches the camera-height colliders on or off with it.
 * When a joystick is detected it uses the pointer sprite and keeps the system cursor hidden.
 * Otherwise it uses the shared Rifle2D._punteroOff flag.
 */
using UnityEngine;

public class MetodosGlobales : MonoBehaviour
{
	public GameObject puntero;
	public GameObject puntero2;

	public GameObject[] coliderAlturaCamara;

	public AudioSource scoreAudio;

	void Start()
	{
		// The level starts with the pointer hidden and the height colliders off, and shot sounds
		// are enabled globally.
		OcultarPuntero();

		VariablesGlobales.sonidoDisparos = true;

	    if (coliderAlturaCamara.Length == 0)
	    {
		    Debug.Log("Añade ColiderAlturaCamara de MAmbo al MetodosGlobales en la Camara");
	    }

	}

	public void OcultarPuntero()
	{
		if (DetectJoystickPC.mandoDetectado)
		{
			puntero.GetComponent<SpriteRenderer>().enabled = false;
			Cursor.visible = false;
		}

		else Rifle2D._punteroOff = true;

		for (int i = 0; i < coliderAlturaCamara.Length; i++)
		{
			coliderAlturaCamara[i].SetActive(false);
		}
	}

	public void MostrarPuntero()
	{
		// Without a joystick, the pointer flag is cleared only while the player is alive, so a
		// dead player keeps the pointer off.
		if (DetectJoystickPC.mandoDetectado)
		{
			puntero.GetComponent<SpriteRenderer>().enabled = true;
			Cursor.visible = false;
		}

		else if (!PlayerPcAnimationManager._muerte)
				Rifle2D._punteroOff = false;

		for (int i = 0; i < coliderAlturaCamara.Length; i++)
		{
			coliderAlturaCamara[i].SetActive(true);
		}
	}

	public void MostrarPuntero2()
	{
		// The second pointer is visible only in cooperative mode.
		if (VariablesGlobales.cooperativo)
		{
			puntero2.GetComponent<SpriteRenderer>().enabled = true;
		}
		else
		{
			puntero2.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	void PlayScore()
	{
		scoreAudio.Play();
	}

}
