/*
 * When the scene loads, it picks the level from the active scene's name and sets the animator's
 * "izar" bool for checkpoints that VariablesGlobales marks as already reached. After that, on each
 * physics step it activates the check object once the player comes within radio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChekpointControl : MonoBehaviour {

	public GameObject check;
	private GameObject player;
	public float radio;
	bool activo;
	Animator checkanimator;
	string nombreNivel;

	// Use this for initialization
	void Awake () {
		nombreNivel = SceneManager.GetActiveScene().name;
		checkanimator = GetComponent<Animator>();
		player = GameObject.FindWithTag ("Player");
		activo = false;
		// Only "Nivel 1" and "Nivel 2" are handled, and any other scene leaves "izar" untouched.
		// The respawnFinal flags raise every checkpoint in the scene, while the other flags raise
		// only the one named "CheckPoint1".
		if(nombreNivel == "Nivel 1"){
			if (VariablesGlobales.respawnNivel1 && gameObject.name == "CheckPoint1") {
				checkanimator.SetBool ("izar", true);
			}
			if (VariablesGlobales.respawnFinal) {
				checkanimator.SetBool ("izar", true);
			}
		} else if(nombreNivel == "Nivel 2"){
			if (VariablesGlobales.respawnNivel2 && gameObject.name == "CheckPoint1") {
				checkanimator.SetBool ("izar", true);
			}
			if (VariablesGlobales.respawnFinal2) {
				checkanimator.SetBool ("izar", true);
			}
		}
	}
	
	void FixedUpdate () {
		// Vector2.Distance drops z, so only x and y count. The activo flag makes the activation
		// happen at most once per instance.
		if(Vector2.Distance(player.transform.position, transform.position) < radio && activo == false){
			check.SetActive (true);
			activo = true;
		}
	}
}
