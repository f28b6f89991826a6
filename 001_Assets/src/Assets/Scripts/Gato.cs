/*
 * Cat that, once the player touches it, runs to the waypoints position, meows on arrival and can
 * then be blown up by player projectiles. Update is driven by flags: gatoOn starts a run, playa
 * keeps it steering toward the waypoint, and adios makes it walk off to the right. Each player
 * trigger turns off rifle clicks and the cat's collider until ActivarColider turns them back on,
 * so the cat reacts to one touch at a time. On the fifth meow the player complains and the cat
 * leaves and is destroyed.
 */
using UnityEngine;

public class Gato : MonoBehaviour
{

	private Animator gatoAnimator;
	public Transform waypoints;
	public GameObject gatoMiau;

	private GameObject player;
	private bool gatoOn;
	private bool playa;
	private bool huerto;
	private bool hecho;

	private Vector3 Direccion;
	public float VelocidadEnemigo = 0.75f;

	private int contador;
	private bool muerte;
	private bool adios;
	private bool visible;

	public AudioSource susto;
	public AudioSource miau;
	public AudioSource muerteAudio;

	public GameObject actorMambo;
	private PolygonCollider2D colider;

	// audio pisadas
	public AudioSource pisadaAudio;
	public AudioClip[] pisadaClip;
	
	private void Awake(){

		playa = false; gatoOn = false; muerte = false;
		adios = false; visible = false;hecho = false;
		contador = 0;
		player = GameObject.FindWithTag ("Player");
		gatoAnimator = GetComponent<Animator> ();
		colider = GetComponent<PolygonCollider2D> ();
	}

	private void Update()
	{
		// gatoOn is cleared on arrival, but playa stays true, so steering runs every frame from
		// then on and the arrival branch keeps repeating.
		if(gatoOn){
			playa = true;
			gatoAnimator.SetBool ("run", true);
		}

		if(playa && !adios){
			calcularDireccion();
		}

		// After AdiosGato the cat walks right at one unit per second until the destroy scheduled
		// by Destruir, ten seconds later.
		if(!muerte && adios){
			transform.Translate(Vector2.right * Time.deltaTime );


		}

	}

	private void calcularDireccion()
	{
		Direccion = waypoints.position - transform.position;
		Direccion.Normalize();
		Direccion *= VelocidadEnemigo;
		// The cat does not move while the player is dead.
		if (!PlayerPcAnimationManager._muerte) {
			perseguirObjetivo();
		}
		
	}
	private void perseguirObjetivo()
	{
		// 0.1 is the arrival tolerance: any closer and the cat counts as arrived.
		if (Vector3.Distance(transform.position, waypoints.position) > 0.1f)
		{
			transform.position += Direccion * Time.deltaTime;
			
			Direccion = new Vector3(Direccion.x, Direccion.y, 0);
			if (!pisadaAudio.isPlaying) {
					int pisada = Random.Range (0, pisadaClip.Length);
					pisadaAudio.clip = pisadaClip [pisada];
					pisadaAudio.Play ();
				}
			
			
		}
		else{
			
				// gatoOn is true only on the first arrival frame after a trigger, so each player
				// trigger gives at most one meow.
				if (gatoOn) {
					GatoMiau ();
				}
			gatoOn = false;
			gatoAnimator.SetBool ("run", false);
			gatoAnimator.SetBool ("idle", true);
			visible = true;
			

		}

		
	}

	private void GatoMiau(){
		if (!muerte) {
			gatoMiau.SetActive (true);
			Invoke ("GatoMiauOff", 1);
			contador++;

			// contador counts meows, so the fifth one (contador 5) makes the player complain and
			// schedules the departure five seconds later.
			if (contador > 4) {
				player.SendMessage ("QuejaPlayer");
				Invoke ("AdiosGato", 5f);
			}
		}
	}

	void AdiosGato(){
		adios = true;
		Invoke ("Destruir", 0.2f);
	}
	void Destruir(){
		if (!muerte) {
			Destroy (gameObject, 10f);
			tag = "Finish";
		}
	}

	void GatoMiauOff(){
		gatoMiau.SetActive (false);
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player" && !muerte && !hecho) {
			Rifle2D._clickDisparoActive = false;
			susto.Play ();
			gatoOn = true;
			tag = "Enemy";
			if (contador == 2) {
				miau.Play ();
			}
			colider.enabled = false;
			hecho = true;
		}

		if (other.tag == "Bullet" || other.tag == "Tnt" || other.tag == "Granada" || other.tag == "Bazoka") {
			// Projectiles kill the cat only once it has reached the waypoint at least once.
			if (visible) {
				player.SendMessage ("ResetAxis");
				actorMambo.SetActive (true);
				muerteAudio.Play ();
				gatoAnimator.SetBool ("explosion", true);
				muerte = true;
				GetComponent<PolygonCollider2D> ().enabled = false;
				player.GetComponent<SpriteRenderer> ().enabled = false;
				actorMambo.SendMessage ("GatoMuerto");
			}
		}
	}
	void ActivarColider(){
		Rifle2D._clickDisparoActive = true;
		colider.enabled = true;
		hecho = false;
	}

	void PermisoGranada(){
		
	}

}
