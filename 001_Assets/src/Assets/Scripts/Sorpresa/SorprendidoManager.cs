using UnityEngine;

public class SorprendidoManager : MonoBehaviour {

	//si el enemy del colider es el basic lanza el metodo
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag=="Enemy") {
			// Compares the exact name, so instances spawned with a "(Clone)" suffix are not
			// matched.
			if (other.gameObject.name == "Enemy Basic Patrol") {
				other.SendMessage ("Sorprendido");
			}
		}
	}
}
