/*
 * Fence that breaks after repeated bullet hits, or at once from explosives. Each Bullet or
 * BulletEnemy hit plays the impact sound, destroys the projectile, triggers disparo and hides Top;
 * DisparoFalse and TopOn restore these 0.2 s apart. enemyDead cancels pending invokes, plays the
 * explosion, removes Top and sets explosion. MuroDesactivado then disables the collider, sends
 * Activar to ordenObjeto if one is set, and stops the animator after 1.5 s.
 */
using UnityEngine;
using System.Collections;

public class IAValla : MonoBehaviour {

	private Animator enemyAnimator;	
	private SpriteRenderer SPR;
	private GameObject top;
	private int contador;
	private PolygonCollider2D colision;
	public AudioSource impacto;
	public AudioSource explosion;
	public GameObject ordenObjeto;
	// Use this for initialization
	void Awake () {
		contador = 0;

		enemyAnimator = GetComponent <Animator>();

		SPR  = GetComponent <SpriteRenderer>();

		top = transform.FindChild ("Top").gameObject;

		colision = GetComponent <PolygonCollider2D>();

	}

	void OnTriggerEnter2D(Collider2D other){



		if (other.tag == "Bullet" || other.tag=="BulletEnemy") { //la valla se destruye tras mas de 10 impactos y se elimina la bala

			impacto.Play ();
			// A Misil Turret clone sets the count to 10, so the next increment makes it 11 and
			// that single hit breaks the fence.
			if(other.tag=="BulletEnemy" && other.name=="Misil Turret(Clone)"){
				contador = 10;
			} 
			contador++;
			Destroy (other.gameObject);

			enemyAnimator.SetBool ("disparo", true);
			top.GetComponent<SpriteRenderer> ().enabled = false;



			Invoke ("DisparoFalse", 0.2f);

			// Strictly greater than 10, so ordinary bullets need 11 hits.
			if (contador > 10) {
				enemyDead ();


			}

		}


		if (other.tag == "GranadaNew" || other.tag=="Tnt" || other.tag=="Bazoka" || other.tag=="BulletTanque"  ) { //se elimina la bala y se destruye
			if(!explosion.isPlaying){

				explosion.Play ();
			}

			Destroy (other.gameObject);
			enemyDead ();
		}

	}

	void Dañado(){
		enemyAnimator.SetBool ("disparo", true);
		enemyDead ();

	}
	void DisparoFalse(){
		enemyAnimator.SetBool ("disparo", false);
		Invoke ("TopOn", 0.2f);
	}
	void TopOn(){
		// Skips showing Top while another TopOn is still queued, so the sprite returns only after
		// the latest hit's delay.
		if (!IsInvoking ("TopOn")) {
			top.GetComponent<SpriteRenderer> ().enabled = true;
		}

	}




	void enemyDead(){

		// Cancelling every invoke keeps a queued DisparoFalse or TopOn from changing the animator
		// or Top after destruction.
		if (IsInvoking ()) {
			CancelInvoke ();
		}


		if (!explosion.isPlaying) {
		
			explosion.Play ();
		}

		top.SetActive (false);
		if (!enemyAnimator.GetBool ("disparo")) {
			enemyAnimator.SetBool ("disparo", true);

		}
		enemyAnimator.SetBool ("explosion",true);
		StartCoroutine (MuroDesactivado ());
	}



	IEnumerator MuroDesactivado(){

		colision.enabled = false;
		SPR.sortingOrder = 4;

		if (ordenObjeto != null) {
		
			ordenObjeto.SendMessage ("Activar");
		}
		yield return new WaitForSeconds (1.5f);
		enemyAnimator.enabled = false;
	}
		

}
