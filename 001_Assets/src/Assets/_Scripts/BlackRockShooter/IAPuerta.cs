/*
 * Door that is destroyed once, either by a Bazoka trigger or a Dañado message. enemyDead is
 * guarded by hecho, so the sound and MuroDesactivado run a single time. The coroutine sets the
 * explosion flag if it is unset, disables the collider, lowers the sorting order and stops the
 * animator 1.5 s later.
 */
using UnityEngine;
using System.Collections;

public class IAPuerta : MonoBehaviour {

	private Animator enemyAnimator;	
	private SpriteRenderer SPR;
	private PolygonCollider2D colision;
	private GameObject top;
	private bool hecho;
	// Use this for initialization
	void Awake () {

		enemyAnimator = GetComponent <Animator>();
		SPR  = GetComponent <SpriteRenderer>();
		colision = GetComponent <PolygonCollider2D>();
		// The Top child is optional; top stays null when it is absent, and later checks skip it.
		if (transform.FindChild ("Top")) {
			top = transform.FindChild ("Top").gameObject;

		}


		hecho = false;
	}


	void Dañado(){
		

		enemyAnimator.SetBool ("explosion",true);
		if (top) {
			top.SetActive (false);

		}
		enemyDead ();
	}
	
	void OnTriggerEnter2D(Collider2D other){

		if (other.tag == "Bazoka" && !hecho) {
		
			enemyDead ();
			
		}
	
	}



	void enemyDead(){	


		if (!hecho) {
			GetComponent<AudioSource> ().Play ();
			StartCoroutine (MuroDesactivado ());
			hecho = true;
		}
	}



	IEnumerator MuroDesactivado(){
		
		if (!enemyAnimator.GetBool ("explosion")) {
			enemyAnimator.SetBool ("explosion",true);
			if (top) {
				top.SetActive (false);

			}
		}

		colision.enabled = false;
		SPR.sortingOrder = 4;

		yield return new WaitForSeconds (1.5f);
		enemyAnimator.enabled = false;
	}


		

}
