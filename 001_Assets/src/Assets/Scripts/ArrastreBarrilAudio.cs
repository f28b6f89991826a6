/*
 * Loops a drag sound while this object overlaps a Caida-tagged trigger and
 * PlayerPcAnimationManager._movement is true; it stops when that flag clears or the overlap ends.
 */
using UnityEngine;

public class ArrastreBarrilAudio : MonoBehaviour {

	public AudioSource arrastreAudio;

	private bool dentro;

	void OnTriggerStay2D(Collider2D other) {
		if (dentro) {
			if (other.tag == "Caida" && PlayerPcAnimationManager._movement  ) {
				// The isPlaying guard keeps the clip from restarting on every physics step.
				if (!arrastreAudio.isPlaying) {
					arrastreAudio.Play ();
					arrastreAudio.loop = true;
				}
			} else if (other.tag == "Caida" && !PlayerPcAnimationManager._movement && arrastreAudio.isPlaying) {
				arrastreAudio.loop = false;
				arrastreAudio.Stop ();
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Caida") {
			dentro = true;
		}
	}
	void OnTriggerExit2D(Collider2D other) {
		if (other.tag == "Caida") {
			dentro = false;
			arrastreAudio.loop = false;
			arrastreAudio.Stop ();
		}
	}
}
