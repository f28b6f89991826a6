/*
 * The first time the "Player"-tagged collider enters the trigger, it locks Mambo's face, sends it
 * "amor", flashes the "chica" animation and plays the sound. It then gives a reward: in easy mode
 * with the player alive, timed heart icons plus a CorazonExtra message; otherwise an extra life in
 * VariablesGlobales.vidas and a HUD update. besos limits the reward to one visit, and leaving the
 * trigger unlocks the face.
 */
using UnityEngine;

public class ChicaBar : MonoBehaviour {
	bool besos;
	Animator animadorChica;
	GameObject player;
	public GameObject mamboCara;
	public GameObject[] corazon;
	public AudioSource vidaExtra;
	// Use this for initialization
	void Awake(){
		animadorChica = GetComponent<Animator> ();
		besos = false;
		player = GameObject.FindWithTag ("Player");
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			if (besos == false) {
				GestorGestosCaraMambo.caraMamboBloqueada = true;
				mamboCara.SendMessage ("ManagerCara","amor");
				animadorChica.SetBool ("chica",true);
				// DesactivarChica clears "chica" 0.1 s later, so the bool is held only briefly.
				Invoke ("DesactivarChica", 0.1f);
				GetComponent<AudioSource> ().Play ();
				if (VariablesGlobales.easy == true && PlayerPcAnimationManager._muerte == false) {
					// Hearts 0, 1 and 2 appear at 0.1, 0.2 and 0.3 s, and CorazonFalse hides them
					// all at 1 s, so corazon needs at least three elements.
					Invoke ("ActivarCorazon1",0.1f);
					Invoke ("ActivarCorazon2", 0.2f);
					Invoke ("ActivarCorazon3", 0.3f);
					Invoke ("CorazonFalse", 1f);
					player.SendMessage ("CorazonExtra");
				} else {
					VariablesGlobales.vidas++;
					vidaExtra.Play ();
					// Both messages go to the object three parents above mamboCara, so this relies
					// on that exact hierarchy depth.
					mamboCara.transform.parent.transform.parent.transform.parent.SendMessage ("FadeExit");
					mamboCara.transform.parent.transform.parent.transform.parent.SendMessage ("VidasMamboMoviles",VariablesGlobales.vidas);
				}
				besos = true;
			}
		}

	}
	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player"){
			GestorGestosCaraMambo.caraMamboBloqueada = false;
		}

	}
	void ActivarCorazon1(){
		corazon [0].SetActive (true);
	}
	void ActivarCorazon2(){
		corazon [1].SetActive (true);
	}
	void ActivarCorazon3(){
		corazon [2].SetActive (true);
	}
	void CorazonFalse(){
		for (int i = 0; i < corazon.Length; i++) {
			corazon [i].SetActive (false);
		}
	}
	void DesactivarChica(){
		animadorChica.SetBool ("chica",false);
	}
}
