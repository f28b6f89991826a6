using UnityEngine;

/// <summary>
/// Grass rustle sound. The player entering and leaving sets dentro. While the player stays inside,
/// the sound loops as long as PlayerPcAnimationManager._movement is true and stops when it turns
/// false. Leaving stops it at once.
/// </summary>
public class HierbaManager : MonoBehaviour {

	private bool dentro;
	public AudioSource hierbaAudio;

	void OnTriggerStay2D(Collider2D other){
		if (dentro) {
			if (other.tag == "Player" && PlayerPcAnimationManager._movement) {
				if (!hierbaAudio.isPlaying) {
					hierbaAudio.Play ();
					hierbaAudio.loop = true;
				}
			} else if (other.tag == "Player" && !PlayerPcAnimationManager._movement) {
				if (hierbaAudio.isPlaying) {
					hierbaAudio.loop = false;
					hierbaAudio.Stop ();
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			dentro = true;
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.tag == "Player") {
			dentro = false;
			hierbaAudio.loop = false;
			hierbaAudio.Stop ();

		}

	}
}
