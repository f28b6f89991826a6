/*
 * On player entry, tells the helicopter to start bombing only the first time, but tells the
 * player's weapon to switch bullet type on every entry.
 */
using UnityEngine;

public class TriggerBombasHelicoptero : MonoBehaviour
{
	public GameObject helicoptero;

	bool hecho;
	GameObject rifle2D;

	void Awake ()
	{
		rifle2D = GameObject.FindWithTag("PlayerWeapon");

		hecho = false;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player")
		{
			if(!(hecho))
			{
				helicoptero.SendMessage("DispararBomba");
			}

			rifle2D.SendMessage("CambiarTipoBullet", true);
			
			hecho = true;
		}
	}
}
