/*
 * Runs the checkpoint near the end of a level, selected by `nombreRespawnFinal` as "respawnFinal",
 * "respawnFinal2" or "respawnFinal3". When the matching `VariablesGlobales` flag is set, `Awake`
 * moves the player to the object tagged "FinalRespawn" and restores the static
 * `respawnScoreFinal`. For levels 2 and 3 this also needs `VariablesGlobales.easy`. In the scene
 * named "Nivel 1", `Awake` also finds "Montania" and enables `parallaxBox`, and if this checkpoint
 * was reached it calls `RespawnZone`. Touching the trigger sets the level's final flag, clears
 * that level's mid checkpoint flag, raises the flag animation and stores the score once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerRespawnFinal : MonoBehaviour {

	Transform player;
	Transform respawnPlayer;
	public GameObject checkPoint1;
	GameObject montania;
	Animator chekAnimator;
	GameObject mamboCara;
	public GameObject parallaxBox;
	public BoxCollider2D[] colider;
	public string nombreRespawnFinal = "respawnFinal";
	bool hecho;

	/// <summary>
	/// Static, so it survives reloads; 0 means no score stored yet, which the trigger checks before
	/// saving.
	/// </summary>
	public static int respawnScoreFinal;

	void Awake(){
		if (SceneManager.GetActiveScene ().name == "Nivel 1") {
			montania = GameObject.Find ("Montania");
		}
		respawnPlayer = GameObject.FindWithTag ("FinalRespawn").transform;
		player = GameObject.FindWithTag ("Player").transform;

		if (nombreRespawnFinal == "respawnFinal") {
			if (VariablesGlobales.respawnFinal) {
				player.position = new Vector2 (respawnPlayer.position.x, respawnPlayer.position.y);
				VariablesGlobales.score = respawnScoreFinal;
				Debug.Log ("Cargado Score en RespawnFinal");
			}
			if (VariablesGlobales.respawnFinal) {
				if(SceneManager.GetActiveScene().name == "Nivel 1"){
					// Delayed 0.2 s. `RespawnZone` uses `montania`, which is only looked up in
					// "Nivel 1", hence the scene check.
					Invoke ("RespawnZone", 0.2f);
				}
			}
		}
		if (nombreRespawnFinal == "respawnFinal2" && VariablesGlobales.respawnFinal2 && VariablesGlobales.easy) {
			player.position = new Vector2 (respawnPlayer.position.x, respawnPlayer.position.y);
			VariablesGlobales.score = respawnScoreFinal;
		}
		if (nombreRespawnFinal == "respawnFinal3" && VariablesGlobales.respawnFinal3 && VariablesGlobales.easy) {
			player.position = new Vector2 (respawnPlayer.position.x, respawnPlayer.position.y);
			VariablesGlobales.score = respawnScoreFinal;
		}

		chekAnimator = checkPoint1.GetComponent <Animator> ();
		// `mamboCara` is filled three seconds after `Awake`; the trigger and `PararAlegria` send
		// messages to it.
		Invoke ("CargarMamboCara",3);

		if (SceneManager.GetActiveScene ().name == "Nivel 1") {
			parallaxBox.SetActive (true);
		}
	}

	/// <summary>
	/// Puts the scene in the state of the zone past this checkpoint: it hides Montania, sets
	/// `CameraFollowAction.followTotal`, sends two messages to the main camera and disables every
	/// collider in `colider`.
	/// </summary>
	void RespawnZone(){
		montania.SetActive (false);
		CameraFollowAction.followTotal = true;
		Camera.main.SendMessage ("CamaraLibreTrue");
		Camera.main.SendMessage ("ResetBeforeShacker");
		for (int a = 0; a < colider.Length; a++) {
			colider [a].enabled = false;
		}
	}



	void CargarMamboCara(){
		mamboCara = GameObject.FindWithTag("Mambo Cara");
	}




	void OnTriggerEnter2D(Collider2D other){
		// Each branch fires only while its final flag is false and then sets it, so later touches
		// do nothing. Clearing `respawnNivelN` stops `PlayerRespawn` from moving the player to the
		// mid checkpoint, so the next reload starts here.
		if (other.tag == "Player" && !VariablesGlobales.respawnFinal && nombreRespawnFinal == "respawnFinal") {
			GetComponent<AudioSource> ().Play ();
			VariablesGlobales.respawnFinal = true;
			VariablesGlobales.respawnNivel1 = false;
			chekAnimator.SetBool ("izar",true);
			mamboCara.SendMessage ("ManagerCara", "alegre");
			Invoke ("PararAlegria", 2);
			// Same 0-means-unsaved rule as in `PlayerRespawn`.
			if (respawnScoreFinal == 0) {
				respawnScoreFinal = VariablesGlobales.score;
				Debug.Log ("Puntos de RespawnFinal = " + respawnScoreFinal);
			}
		}else if (other.tag == "Player" && !VariablesGlobales.respawnFinal2 && nombreRespawnFinal == "respawnFinal2") {
			GetComponent<AudioSource> ().Play ();
			VariablesGlobales.respawnFinal2 = true;
			VariablesGlobales.respawnNivel2 = false;
			chekAnimator.SetBool ("izar",true);
			mamboCara.SendMessage ("ManagerCara", "alegre");
			Invoke ("PararAlegria", 2);
			if (respawnScoreFinal == 0) {
				respawnScoreFinal = VariablesGlobales.score;
			}
		}else if (other.tag == "Player" && !VariablesGlobales.respawnFinal3 && nombreRespawnFinal == "respawnFinal3") {
			GetComponent<AudioSource> ().Play ();
			VariablesGlobales.respawnFinal3 = true;
			VariablesGlobales.respawnNivel3 = false;
			chekAnimator.SetBool ("izar",true);
			mamboCara.SendMessage ("ManagerCara", "alegre");
			Invoke ("PararAlegria", 2);
			if (respawnScoreFinal == 0) {
				respawnScoreFinal = VariablesGlobales.score;
			}
		}
	}
	void PararAlegria(){
		mamboCara.SendMessage ("ManagerCara", "normal");
	}

}
