/*
 * Destructible wall. A hit from ObjectGranada or Bazoka destroys the projectile and runs
 * enemyDead, which plays the explosion, hides the Top child and sets the dañado and explosion
 * animator flags; a GranadaNew is only sent FinGranada. MuroDesactivado then disables both
 * colliders, lowers the sorting order and stops the animator after 1.5 s.
 */
using UnityEngine;
using System.Collections;

public class IAMuro : MonoBehaviour {

	private Animator enemyAnimator;	
	private SpriteRenderer SPR;
	public PolygonCollider2D coliderTrigger;
	public PolygonCollider2D colider;
	private SpriteRenderer top;
	public Sprite topSpriteDañado;
	public GameObject bunkerAmarillo;
	public AudioSource explosionAudio;
	public AudioSource dañoAudio;
	public GameObject topEspecial;
	// Use this for initialization
	void Awake () {
	
		enemyAnimator = GetComponent <Animator>();
		SPR  = GetComponent <SpriteRenderer>();

		// Needs a child named Top with a SpriteRenderer.
		top = transform.FindChild ("Top").GetComponent<SpriteRenderer> ();
	}
	
	void OnTriggerEnter2D(Collider2D other){

		if (other.tag == "ObjectGranada" || other.tag == "Bazoka" || other.tag == "GranadaNew") {
			
			if (other.tag == "GranadaNew") {
				if(other.tag=="GranadaNew"){
					other.SendMessage ("FinGranada");
				}

			} else {
				Destroy(other.gameObject);
				enemyAnimator.SetBool ("dañado",true);

				// The null check lets walls without a yellow bunker take this path.
				if (bunkerAmarillo != null) {
					bunkerAmarillo.SetActive (false);
				}
				enemyDead ();				
			}


		}

	}


	void enemyDead(){		
		explosionAudio.Play ();
		top.enabled = false;
		enemyAnimator.SetBool ("dañado",true);
		enemyAnimator.SetBool ("explosion",true);
		// Only the object named exactly Muro Especial hides topEspecial.
		if (this.gameObject.name == "Muro Especial") {
			topEspecial.SetActive (false);
		}
		StartCoroutine (MuroDesactivado ());
	}

	/// <summary>
	/// Reached by message; plays the damage sound and swaps the top sprite but leaves the colliders
	/// on.
	/// </summary>
	void Dañado(){
		dañoAudio.Play ();
		top.sprite = topSpriteDañado;
		enemyAnimator.SetBool ("dañado", true);

	}

	void bunkerAmarilloTrue(){
		bunkerAmarillo.SetActive(true);
	}

	void bunkerAmarilloFalse(){
	
		bunkerAmarillo.SetActive(false);
	}

	IEnumerator MuroDesactivado(){

		colider.enabled = false;
		coliderTrigger.enabled = false;
		SPR.sortingOrder = 4;
		if (gameObject.tag == "ObjectGranada") {
			bunkerAmarillo.SetActive (false);
		} 

		yield return new WaitForSeconds (1.5f);
		enemyAnimator.enabled = false;
	}

		

}
