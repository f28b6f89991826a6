/*
 * Drives a truck in a promotional scene. `Start` zooms the main camera to orthographic size 2.3. A
 * "Tnt" object entering the trigger stops the run sound, plays the explosion, hides the damage bar
 * and sets the animator's run and explosion flags.
 */
using UnityEngine;
using System.Collections;

public class PromotionalManager : MonoBehaviour {

	Animator camionAnimator;
	public GameObject[] enemigo;
	public AudioSource runAudio;
	public AudioSource explosionAudio;
	public GameObject barraDamage;


	void Start(){
		camionAnimator = GetComponent <Animator> ();
		Camera.main.orthographicSize = 2.3f;

	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Tnt") {
			barraDamage.SetActive(false);
			enemyDead ();
			Destroy (other.gameObject);
		}
	}

	void enemyDead(){
		runAudio.loop = false;
		runAudio.Stop ();
		if (!explosionAudio.isPlaying) {
			explosionAudio.Play ();
		}
		barraDamage.SetActive(false);
		if (!camionAnimator.GetBool ("run")) {
			camionAnimator.SetBool ("run", true);
		}
		camionAnimator.SetBool ("explosion", true);

		StartCoroutine (Accion());
	}

	/// <summary>
	/// One second after the explosion, every object in `enemigo` receives "Run".
	/// </summary>
	IEnumerator Accion(){

		yield return new WaitForSeconds (1);

		for (int a = 0; a < enemigo.Length; a++) {
			enemigo[a].SendMessage("Run");
		}
	}
}
