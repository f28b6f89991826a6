/*
 * Runs a mid-level checkpoint for one of three levels, chosen by the `nombreRespawnNivel` string.
 * On scene load, `Awake` reads static flags in `VariablesGlobales` and does one of two things. If
 * this checkpoint was reached, it moves the player onto the object tagged "Respawn" and restores
 * the score saved in `respawnScore`. If neither this checkpoint nor the level's final checkpoint
 * was reached, it resets the score to zero. When the player enters the trigger, the checkpoint is
 * marked reached, the flag animator is raised, the player gets a "Respawn" message and the score
 * is stored once.
 */
using UnityEngine;

public class PlayerRespawn : MonoBehaviour {

	Transform player;
	Transform respawnPlayer;
	public GameObject checkPoint1;
	Animator checkAnimator;
	GameObject mamboCara;
	public AudioSource respawnAudio;
	public string nombreRespawnNivel = "respawnNivel1";

	/// <summary>
	/// Static, so it survives scene reloads. Zero means "nothing saved yet", so the trigger stores
	/// the score only while this is 0; touching the checkpoint with a score of 0 leaves it free to
	/// be stored on a later touch.
	/// </summary>
	public static int respawnScore;

	void Awake(){
		checkAnimator = checkPoint1.GetComponent <Animator> ();
		respawnPlayer = GameObject.FindWithTag ("Respawn").transform;
		player = GameObject.FindWithTag ("Player").transform;

		// Example for level 1: if `respawnNivel1` is true, the player jumps to the respawn point
		// and the score becomes `respawnScore`. If instead `respawnFinal` is true, the score is
		// left as it is and `PlayerRespawnFinal` sets it.
		switch (nombreRespawnNivel) {
		case "respawnNivel1":
			if (VariablesGlobales.respawnNivel1) {
				player.position = new Vector2 (respawnPlayer.position.x, respawnPlayer.position.y);
				VariablesGlobales.score = respawnScore;
			}else if(!VariablesGlobales.respawnFinal){
				VariablesGlobales.score = 0;
			}
			break;

		case "respawnNivel2":
			if (VariablesGlobales.respawnNivel2) {
				player.position = new Vector2 (respawnPlayer.position.x, respawnPlayer.position.y);
				VariablesGlobales.score = respawnScore;
			}else if(!VariablesGlobales.respawnFinal2){
				VariablesGlobales.score = 0;
			}
			break;

		case "respawnNivel3":
			if (VariablesGlobales.respawnNivel3) {
				player.position = new Vector2 (respawnPlayer.position.x, respawnPlayer.position.y);
				VariablesGlobales.score = respawnScore;
			}else if(!VariablesGlobales.respawnFinal3){
				VariablesGlobales.score = 0;
			}
			break;

		default:
			Debug.Log ("Este nivel no está configurado");
			break;
		}
		// `mamboCara` stays null until this runs three seconds after `Awake`; the face reaction in
		// the trigger is gated on the same three seconds.
		Invoke ("CargarMamboCara",3);
	}

	void CargarMamboCara(){
		mamboCara = GameObject.FindWithTag("Mambo Cara");
	}




	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			if (Time.timeSinceLevelLoad > 3) {
				// Picks the flag for this level; any name other than level 2 or 3 falls back to
				// `respawnNivel1`.
				bool alcanzado = nombreRespawnNivel == "respawnNivel2" ? VariablesGlobales.respawnNivel2 : nombreRespawnNivel == "respawnNivel3" ? VariablesGlobales.respawnNivel3 : VariablesGlobales.respawnNivel1;
				if (!alcanzado) {
					mamboCara.SendMessage ("ManagerCara", "alegre");
				}
				// Scheduled even when the face was not made happy; it just returns the face to
				// "normal".
				Invoke ("PararAlegria", 2);
			}
			switch (nombreRespawnNivel) {
			case "respawnNivel1":
				if (!VariablesGlobales.respawnNivel1) {
					RespawnPlayer (1);
				}
				if(respawnScore == 0){
					respawnScore = VariablesGlobales.score;
					Debug.Log ("Puntos de Respawn = " + respawnScore);
				}
				break;

			case "respawnNivel2":
				if (!VariablesGlobales.respawnNivel2) {
					RespawnPlayer (2);
				}
				if(respawnScore == 0){
					respawnScore = VariablesGlobales.score;
				}
				break;

			case "respawnNivel3":
				if (!VariablesGlobales.respawnNivel3) {
					RespawnPlayer (3);
				}
				if(respawnScore == 0){
					respawnScore = VariablesGlobales.score;
				}
				break;

			default:
				Debug.Log ("No está configurado");
				break;
			}
		}
	}

	void PararAlegria(){
		mamboCara.SendMessage ("ManagerCara", "normal");
	}

	/// <summary>
	/// Values other than 1–3 set no flag but still play the sound, message the player and raise the
	/// flag animation.
	/// </summary>
	void RespawnPlayer(int nivel){
		if (nivel == 1) {
			VariablesGlobales.respawnNivel1 = true;
		}
		if (nivel == 2) {
			VariablesGlobales.respawnNivel2 = true;
		}
		if (nivel == 3) {
			VariablesGlobales.respawnNivel3 = true;
		}
		respawnAudio.Play ();
		player.SendMessage ("Respawn");
		checkAnimator.SetBool ("izar",true);
	}

}
