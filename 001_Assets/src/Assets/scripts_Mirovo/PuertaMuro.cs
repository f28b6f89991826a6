/*
 * Breaks this wall when an object tagged "Objetivo Tnt" enters its trigger: it plays a sound and
 * sets the damage and explosion animator flags, then MuroDesactivado opens the way and freezes the
 * animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PuertaMuro : MonoBehaviour {

	Animator enemyAnimator;
	SpriteRenderer SPR;
	public PolygonCollider2D coliderTrigger;
	public PolygonCollider2D colider;

	void Awake()
	{
		enemyAnimator = GetComponent<Animator> ();
		SPR = GetComponent<SpriteRenderer> ();
	}

	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.tag == "Objetivo Tnt") 
		{

			enemyAnimator.SetBool ("dañado", true);

			enemyDead ();
		}
	}

	void enemyDead()
	{

		GetComponent<AudioSource> ().Play();

		enemyAnimator.SetBool ("dañado", true);
		enemyAnimator.SetBool ("explosion", true);
		 
		StartCoroutine (MuroDesactivado ());
	}

	void Dañado()
	{

		enemyAnimator.SetBool ("dañado", true);
	}

	IEnumerator MuroDesactivado()
	{
		// Only the solid collider is disabled; coliderTrigger is left as it is.
		colider.enabled = false;
		SPR.sortingOrder = 4;

		yield return new WaitForSeconds (1.5f);

		enemyAnimator.enabled = false;
	}
}
