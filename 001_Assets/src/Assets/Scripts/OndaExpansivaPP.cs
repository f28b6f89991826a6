/*
 * A blast trigger that only affects the player. If the player is still inside when OnTriggerStay2D
 * runs before the 0.5 s auto-off, that timer is swapped for a 0.75 s grace coroutine. After the
 * wait, a player still inside gets the death messages, and the parent sprite moves to order 115 if
 * they died. Otherwise the sprite returns to order 2 and the blast switches off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OndaExpansivaPP : MonoBehaviour
{
	GameObject player;
	bool playerIn;

	GameObject PP;
	SpriteRenderer spriteRenderer;

	void Awake()
	{
		if (!PP)
		{
			PP = transform.parent.gameObject;
		}

		spriteRenderer = PP.GetComponent<SpriteRenderer>();

		Invoke("_DesactiveOndaExpansiva", .5f);
		playerIn = false;

		player = GameObject.FindWithTag("Player");
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			playerIn = true;
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			playerIn = false;
		}
	}

	void OnTriggerStay2D()
	{
		// Checking IsInvoking means the swap happens once, because cancelling removes the pending
		// invoke.
		if (playerIn && IsInvoking("_DesactiveOndaExpansiva"))
		{
			CancelInvoke("_DesactiveOndaExpansiva");
			StartCoroutine(DesactiveOndaExpansiva());
		}
	}

	void _DesactiveOndaExpansiva()
	{
		gameObject.SetActive(false);
	}

	IEnumerator DesactiveOndaExpansiva()
	{
		yield return new WaitForSeconds(.75f);
		if (playerIn)
		{
			player.SendMessage("MuerteOndaExpansiva");
			player.SendMessage("muertePlayer");

			Invoke("ComprobarMuertePlayer", 0.05f);
		}
		else
		{
			spriteRenderer.sortingOrder = 2;
			gameObject.SetActive(false);
		}
	}

	void ComprobarMuertePlayer()
	{
		if (PlayerPcAnimationManager._muerte && playerIn)
		{
			spriteRenderer.sortingOrder = 115;
		}

		gameObject.SetActive(false);
	}
}
