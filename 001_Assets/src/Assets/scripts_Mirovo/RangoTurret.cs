/*
 * Acts as the detection range of the turret two levels up the hierarchy. A player, player two or
 * bullet entering wakes the turret animation if it is off and sends FireOn, and only the player
 * leaving sends FireOff.
 */
using UnityEngine;

public class RangoTurret : MonoBehaviour {

	public Transform player;
	public  Animator enemyAnimator;
	GameObject torreta;

	void Awake()
	{

		player = GameObject.FindWithTag ("Player").transform;

		torreta = transform.parent.transform.parent.gameObject;

		enemyAnimator = gameObject.transform.parent.transform.parent.GetComponent<Animator>(); 
	}

	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.tag == "Player" || other.tag == "Bullet" || other.tag == "Player2") {

			if (enemyAnimator.GetBool ("apagada")) {

				enemyAnimator.SetBool ("apagada", false);
				enemyAnimator.SetBool ("salir", true);
			}

			torreta.SendMessage ("FireOn");
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{

		if (other.tag == "Player") {

			torreta.SendMessage ("FireOff");
		}
	}
}
