/*
 * Thrown grenade that flies from its spawn point to a target placed at the rifle's mouse position
 * and explodes once. The explosion can come from three routes: arriving within 0.05 of the target
 * in Update, a ColisionEscenario message, or touching a "TargetGranadaNew" trigger. activarOnda
 * lets only the first of these run. ActivarOndaExpansiva sets hecho, which stops Update, shows the
 * shockwave child after 0.2 seconds and destroys the target after one second. Landing in water
 * keeps the explosion animation from being set.
 */
using UnityEngine;

public class GranadaNew : MonoBehaviour {
	public Transform target;
	public float speed = 2.5f;
	private Vector3 Direccion;
	private Animator animador;
	private float distan;
	private GameObject ondaExpanviva;
	private bool activarOnda;
	private bool hecho;
	public AudioSource explosionAudio;
	private float opcion2;
	public PolygonCollider2D colider;
	private bool water;
	private Transform padre;
	void Awake(){
		// The target is unparented so that it stays at the aim point while the grenade moves.
		target.parent = null;
		animador = GetComponent<Animator> ();
		Invoke ("MarcarVelocidad",0.05f);
		
		// Random.Range with ints excludes its upper bound, so the animation variant "valor" is 0,
		// 1, 2 or 3.
		int opcion = Random.Range (0, 4);
		opcion2 = opcion;
		animador.SetFloat ("valor", opcion2);
		activarOnda = false;

		ondaExpanviva = transform.GetChild (0).gameObject;
		water = false;
		target.position = Rifle2D.mouseScreenPosition;
	}
	void renderizar(){
		GetComponent<SpriteRenderer> ().enabled = true;
	}

	void Update () {
		if (!hecho) {
			// Two motions act on the grenade: MoveTowards steps it speed units per second toward
			// the target, and Disparar adds rigidbody impulses.
			if (Vector2.Distance (transform.position, target.position) > 0.05f) {
				transform.position = Vector2.MoveTowards (transform.position, 
					target.position, 
					Time.deltaTime * speed);


			} else if (!activarOnda) {
				if (!water) {
					animador.SetBool ("explosion", true);
				}
				if (!explosionAudio.isPlaying) {
					explosionAudio.Play ();
				}
				ActivarOndaExpansiva ();
				// 1.5 seconds after exploding, the grenade drops to sorting order 2 so it draws
				// below other sprites.
				Invoke ("GranadaLayerLow", 1.5f);
				activarOnda = true;
			}
			// 0.7 is a wider radius than the 0.05 arrival check, so the collider switches on while
			// the grenade is still closing in.
			if (Vector2.Distance (transform.position, target.position) < 0.7f) {
					colider.enabled=true;
				if (!water) {
					animador.SetBool ("empty", false);
				}
			}
		} 
	}
	void ColisionEscenario(){
		if (!activarOnda) {
			if (!water) {
				animador.SetBool ("explosion", true);
			}
			if (!explosionAudio.isPlaying) {
				explosionAudio.Play ();
			}
			ActivarOndaExpansiva ();
			activarOnda = true;
		}
		if (!water) {
			animador.SetBool ("empty", false);
		}
	}

	void GranadaLayerLow(){
		GetComponent<SpriteRenderer> ().sortingOrder = 2;
	}
	void ActivarOndaExpansiva(){
		hecho = true;
		Invoke ("OndaExpansiva", 0.2f);
		Destroy (target.gameObject, 1f);
	}
	void OndaExpansiva(){
		ondaExpanviva.SetActive (true);
	}
	void MarcarVelocidad(){
		Disparar ();
		
	}
	/// <summary>
	/// Runs 0.05 seconds after Awake. It picks one of thirteen arc animations by distance in
	/// half-unit bands, then adds the push.
	/// </summary>
	void Disparar(){
		float distancia = Vector2.Distance (transform.position,target.position);
		// Bands: up to 0.5 gives "1", below 1 gives "2", and each further half unit adds one. For
		// example, distance 2.3 falls in [2, 2.5) and gives "5". Anything from 6 up gives "13".
		if( distancia <= 0.5f){
			animador.SetBool ("1", true);
		} else if( distancia > 0.5f && distancia < 1){
			animador.SetBool ("2", true);
		} else if( distancia >= 1 && distancia < 1.5f){
			animador.SetBool ("3", true);
		} else if( distancia >= 1.5f && distancia < 2f){
			animador.SetBool ("4", true);
		}  else if( distancia >= 2f && distancia < 2.5f){
			animador.SetBool ("5", true);
		}  else if( distancia >= 2.5f && distancia < 3f){
			animador.SetBool ("6", true);
		}  else if( distancia >= 3f && distancia < 3.5f){
			animador.SetBool ("7", true);
		}  else if( distancia >= 3.5f && distancia < 4f){
			animador.SetBool ("8", true);
		}  else if( distancia >= 4f && distancia < 4.5f){
			animador.SetBool ("9", true);
		}  else if( distancia >= 4.5f && distancia < 5f){
			animador.SetBool ("10", true);
		}  else if( distancia >= 5f && distancia < 5.5f){
			animador.SetBool ("11", true);
		}  else if( distancia >= 5.5f && distancia < 6f){
			animador.SetBool ("12", true);
		}  else if( distancia >= 6f) {
			animador.SetBool ("13", true);
		}
		
		if(target!=null){
			Direccion = target.position - transform.position;
			
		}

		// Normalize leaves a zero vector at zero, so with no target the impulses add nothing.
		Direccion.Normalize();

		// Three unit impulses along the normalized direction add up to a push of magnitude 3.
		GetComponent<Rigidbody2D> ().AddForce (Direccion, ForceMode2D.Impulse);
		GetComponent<Rigidbody2D> ().AddForce (Direccion, ForceMode2D.Impulse);
		GetComponent<Rigidbody2D> ().AddForce (Direccion, ForceMode2D.Impulse);
	}

	void Water(){
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Water" && !water) {
			water = true;
			animador.SetBool ("water", true);
		}
		if (other.tag == "TargetGranadaNew" && !activarOnda) {
			if (!water) {
				animador.SetBool ("explosion", true);
			}
			if (!explosionAudio.isPlaying) {
				explosionAudio.Play ();
			}
			ActivarOndaExpansiva ();
			activarOnda = true;
		}
	}
	/// <summary>
	/// Forced end: marks the grenade as exploded without starting the shockwave and draws it on top
	/// with sorting order 200.
	/// </summary>
	void FinGranada(){
		hecho = true;
		animador.SetBool ("explosion", true);
		activarOnda = true;
		GetComponent<SpriteRenderer> ().sortingOrder = 200;
		if (target.gameObject.activeInHierarchy) {
			Destroy (target.gameObject);
		}
	}
	void ZonaBoss(){
		animador.SetBool ("empty", true);
	}
}
