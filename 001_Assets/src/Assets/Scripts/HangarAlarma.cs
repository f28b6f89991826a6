using UnityEngine;

/// <summary>
/// Hangar trigger that fires once on the player's first entry. It activates the tank and shows the
/// alarm sprite. With a door, it plays the alarm sound and opens the door, and HangarPuerta then
/// starts the tank. Without a door, it starts the tank directly.
/// </summary>
public class HangarAlarma : MonoBehaviour {
	private SpriteRenderer sprite;
	public GameObject puerta;
	private bool hangarOn;
	public GameObject tanque;
	public bool hangarConPuerta = true;

	void Awake(){
		if (!puerta && hangarConPuerta == true) {
			Debug.Log ("Debes de añadir el objeto Hangar Puerta al Inspector");
		}
		sprite = GetComponent<SpriteRenderer> ();

		hangarOn = false;
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player" && !hangarOn) {
			tanque.SetActive (true);
			sprite.enabled = true;
			if(hangarConPuerta){
				if (!GetComponent<AudioSource> ().isPlaying) {
					GetComponent<AudioSource> ().Play ();
				}
					
				puerta.SendMessage ("AbrirPuerta");
			} else {
				tanque.SendMessage ("ActivarMovimientoTanqueHangar");
			}
			hangarOn = true;
		}
	}

}
