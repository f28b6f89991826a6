/*
 * Fires a tank shell. On wake it plays its firing sound unless the player is dead, schedules the
 * launch 0.05 s later, and destroys itself after 10 s. The launch sets one of thirteen animator
 * booleans from the distance to target in half-unit bands, then pushes the body toward the target.
 * When disabled, it sends "Destruir" to the target if that object is still active.
 */
using UnityEngine;

public class BulletTanque : MonoBehaviour {

	public Transform target;
	private Vector3 Direccion;
	public AudioSource disparoSound;
	private Animator animador;

	// Use this for initialization

	void Awake(){
		// Falls back to an AudioSource on the same object when none was assigned in the Inspector.
		if(disparoSound == null){
			disparoSound = GetComponent<AudioSource>();
		}
		// Only spawned copies, which Unity names with "(Clone)", fetch the Animator. Disparar
		// makes the same check, so the scene original never uses animador.
		if(gameObject.name == "BulletTanque(Clone)"){
			animador = GetComponent<Animator>();
		}
		// The launch runs 0.05 s after Awake rather than inside it, so a target assigned after
		// Instantiate returns is already in place.
		Invoke ("MarcarVelocidad", 0.05f);
		
		if(!PlayerPcAnimationManager._muerte){
			disparoSound.Play();
		}
		Destroy(gameObject, 10);
	}
	
	private void renderizar(){
		GetComponent<SpriteRenderer>().enabled = true;
	}
	
	private void targetDetachOn(){
		
	}
	
	void MarcarVelocidad () {
		Disparar();
	}

	void Disparar() {
		if(gameObject.name == "BulletTanque(Clone)"){

			
			// Bands are half a unit wide. For example, a distance of 2.7 falls in [2.5, 3) and
			// sets "6", and anything from 6 up sets "13".
			float dist = Vector2.Distance(transform.position, target.position);
			
			if (dist<= 0.5f){
				animador.SetBool("1",true);
			}
			else if (dist> 0.5f && dist<1){
                animador.SetBool("2",true);
            }
            else if (dist >= 1 && dist < 1.5f){
                animador.SetBool("3",true);
            }
            else if (dist >= 1.5 && dist < 2){
                animador.SetBool("4",true);
            }
            else if (dist >= 2 && dist < 2.5f){
                animador.SetBool("5",true);
            }
            else if (dist >= 2.5f && dist < 3f){
                animador.SetBool("6",true);
            }
            else if (dist >= 3f && dist < 3.5f){
                animador.SetBool("7",true);
            }
            else if (dist >= 3.5f && dist < 4f){
                animador.SetBool("8",true);
            }
            else if (dist >= 4f && dist < 4.5f){
                animador.SetBool("9",true);
            }
            else if (dist >= 4.5 && dist < 5){
                animador.SetBool("10",true);
            }
            else if (dist >= 5f && dist < 5.5f){
                animador.SetBool("11",true);
            }
            else if (dist >= 5.5f && dist < 6f){
                animador.SetBool("12",true);
            }
            else if (dist >= 6f){
                animador.SetBool("13",true);
            }
		}

		// Three equal impulses of a unit vector add up to an impulse of magnitude 3 along the line
		// to the target, whatever the distance.
		if (target != null) {
			Direccion = target.position - transform.position;
		}
		Direccion.Normalize();
		GetComponent<Rigidbody2D>().AddForce(Direccion, ForceMode2D.Impulse);
		GetComponent<Rigidbody2D>().AddForce(Direccion, ForceMode2D.Impulse);
		GetComponent<Rigidbody2D>().AddForce(Direccion, ForceMode2D.Impulse);
	}
	
	void Water(){

	}
	
		void OnDisable(){
		if(target.gameObject.activeInHierarchy){
			target.gameObject.SendMessage("Destruir");
		}
	}
}
