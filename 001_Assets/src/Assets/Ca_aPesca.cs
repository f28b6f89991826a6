/*
 * The first time the player touches this rod, it loops its sound, hides its sprite, takes control
 * away from the player and sends "Pescando" to the player. Control returns and the sound stops 10
 * s later. The rod can be used again only after PescandoFalse is received.
 */
using UnityEngine;

public class CañaPesca : MonoBehaviour {

	private bool pescando;
	private SpriteRenderer SPR;
	private GameObject player;
	

	void Awake () {
		pescando = false;
		player = GameObject.FindWithTag("Player");
		SPR = GetComponent<SpriteRenderer> ();
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if(other.tag == "Player" && pescando == false){

			if(!GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource>().Play();
				GetComponent<AudioSource>().loop = true;
			}

			PlayerPcAnimationManager.controlJugador = false;
			SPR.enabled = false;
			Invoke ("DevolverControlJugador", 10);
			player.SendMessage("Pescando");
			pescando = true;
		}
	}
	
	void DevolverControlJugador () {
		GetComponent<AudioSource>().loop = false;
		GetComponent<AudioSource>().Stop();
		
		// Clearing the input axes stops keys held during the 10 s from acting the moment control
		// is restored.
		Input.ResetInputAxes ();
		PlayerPcAnimationManager.controlJugador = true;
	}

	void PescandoFalse(){
		SPR.enabled = true;
		pescando = false;
	}
}
