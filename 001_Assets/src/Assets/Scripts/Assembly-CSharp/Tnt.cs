/*
 * Runs a timed TNT charge. It beeps on creation, fetches the player and its shockwave child after
 * one second, and detonates once the five-second countdown in Update reaches zero. Detonation
 * enables the collider so that OnTriggerEnter2D can damage targets and kill the player, and the
 * charge shuts down two seconds later.
 */
using UnityEngine;

public class Tnt : MonoBehaviour {
	bool explosion;
	float tiempo = 5f;
	
	GameObject onda;
	public GameObject player;
	
	public AudioSource explosionNoObjetivo;
	
	Animator tntAnimator;
	SpriteRenderer SPR;
	
	public AudioSource pitido;
	
	void Awake(){
		pitido.Play();
		
		tntAnimator = GetComponent<Animator>();
		SPR = GetComponent<SpriteRenderer>();
		
		Invoke("Agregar", 1f);
		explosion = false;
	}
	
	void Agregar(){
		player = GameObject.FindWithTag("Player");
		onda = transform.FindChild("Onda Expansiva TnT").gameObject;
	}
	
	void Update(){
		tiempo-= Time.deltaTime;
		// explosion latches the detonation so this block runs once. The one-second Agregar call
		// has already set onda and player by then.
		if(tiempo <= 0 && !explosion){
			SPR.sortingOrder = 200;
			explosion = true;
			GetComponent<CircleCollider2D>().enabled = true;
			if(!IsInvoking("PararComponentes")){
				Invoke("PararComponentes", 2f);
				Invoke("SortingOrder", 1.4f);
				onda.SetActive(true);
				explosionNoObjetivo.Play();
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(explosion){
			if(!explosionNoObjetivo.isPlaying){
				explosionNoObjetivo.Play();
			}
			if(other.tag == "Objetivo Tnt" || other.gameObject.name == "Muro Torreta"){
				other.gameObject.SendMessage("Dañado");
			}
			if(other.tag == "Player"){
				// MuerteOndaExpansiva reaches the player 0.1 s after contact and muertePlayer 0.2
				// s after, always in that order.
				Invoke("MuerteOndaExpansiva", 0.1f);
				Invoke("MuertePlayer", 0.2f);
			}
		}
	}
	
	void MuerteOndaExpansiva(){
		player.SendMessage("MuerteOndaExpansiva");
	}
	
	void MuertePlayer(){
		player.SendMessage("muertePlayer");
	}
	
	void SortingOrder(){
		SPR.sortingOrder = 5;
	}
	
	/// <summary>
	/// Disabling this script stops Update, so the countdown never resumes.
	/// </summary>
	void PararComponentes(){
		GetComponent<CircleCollider2D>().enabled = false;
		tntAnimator.enabled = false;
		GetComponent<Tnt>().enabled = false;
	}
}
