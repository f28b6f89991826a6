/*
 * Passes the player's entering and leaving this trigger on to the parent object as the messages
 * InstanciandoOn and InstanciandoOff.
 */
using UnityEngine;

public class OnTriggerDetect : MonoBehaviour
{
	GameObject puerta;

	void Awake()
	{
		puerta = transform.parent.gameObject;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			puerta.SendMessage("InstanciandoOn");
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			puerta.SendMessage("InstanciandoOff");
		}

	}
}
