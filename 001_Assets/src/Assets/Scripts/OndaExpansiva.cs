/*
 * A short-lived blast trigger that switches itself off within a fraction of a second. Meanwhile,
 * colliders it touches are pushed from the parent, killed, or both, by message. A Caida collider
 * stands for the player: the player is pushed while lives remain, marked inside and sent the death
 * messages. The parent sprite is then drawn on top if the player died and the parent isn't named
 * Minas.
 */
using UnityEngine;

public class OndaExpansiva : MonoBehaviour
{
	public GameObject player;
	bool playerIn;
	SpriteRenderer SPR;

	void Awake()
	{
		// Both invokes deactivate the object, and the one at 0.1 s runs first.
		Invoke("DesactiveOndaExpansiva", .2f);
		playerIn = false;
		player = GameObject.FindWithTag("Player");

		SPR = transform.parent.GetComponent<SpriteRenderer>();

		Invoke("Apagar", 0.1f);
	}
	
	void Apagar()
	{
		gameObject.SetActive(false);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Enemy" || other.tag == "Palmera" || other.tag == "EnemyFinish" || other.tag == "Caida")
		{
			// Colliders named Detector Puntero are excluded from the push and, below, from the
			// kill.
			if (other.gameObject.name != "Detector Puntero")
			{
				if (other.tag == "Caida" && VariablesGlobales.vidas > 0)
				{
					player.SendMessage("DesplazarEnemy", transform.parent);
					player.SendMessage("ResetAxis");
				}

				else if (other.tag != "Player")
				other.gameObject.SendMessage("DesplazarEnemy", transform.parent);
			}
		}

		if (other.tag == "Caida")
		{
			playerIn = true;
		}

		if (other.tag == "Enemy" || other.tag == "Enemy Trinchera Caseta" || other.tag == "Objetivo Tnt" || other.tag == "ObjectGranada" || other.tag == "Barril" || other.tag == "Muro" || other.tag == "Hierba")
		{
			if (other.tag != "Enemy Trinchera Caseta")
			{
				if (other.gameObject.name != "Detector Puntero")
				{
					other.gameObject.SendMessage("enemyDead");
				}
			}
			else
			{
				other.gameObject.SetActive(true);
				other.gameObject.SendMessage("enemyDead");
			}
		}

		if (playerIn)
		{
			if (!PlayerPcAnimationManager._muerte)
			{
				player.SendMessage("MuerteOndaExpansiva");
			}
				player.SendMessage("muertePlayer");

			// muertePlayer is sent even when the player is already dead; only MuerteOndaExpansiva
			// is guarded. The sorting check waits 0.1 s for the death state.
			Invoke("ComprobarMuertePlayer", 0.1f);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "Caida")
		{
			playerIn = false;
		}
	}
		
	void ComprobarMuertePlayer()
	{
		if (PlayerPcAnimationManager._muerte && transform.parent.name != "Minas")
		{
			SPR.sortingOrder = 120;
		}
	}

	void DesactiveOndaExpansiva()
	{
		gameObject.SetActive(false);
	}
}
