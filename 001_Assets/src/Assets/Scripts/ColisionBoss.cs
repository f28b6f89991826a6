/*
 * Each frame, when the player weapon is within rangoAtaque of enemy and the player isn't dead, it
 * casts a 3D line from enemy toward the weapon. If the first collider hit is this object's own,
 * the object's name picks the message sent to enemy.
 */
using UnityEngine;
public class ColisionBoss : MonoBehaviour {
	public Transform player;
	public GameObject enemy;
	public float rangoAtaque = 8f;

	void Awake () {
		if(!player) {
			player = GameObject.FindWithTag("PlayerWeapon").transform;
		}
		if(!enemy) {
			// When not assigned, enemy defaults to the grandparent, so this collider is expected
			// to sit two levels below the enemy root.
			enemy = this.transform.parent.transform.parent.gameObject;
		}
	}


	void Update () {
		RaycastHit rh;

		if (Vector3.Distance (enemy.transform.position, player.transform.position) < rangoAtaque) {
			if (PlayerPcAnimationManager._muerte == false) {
				if (Physics.Linecast (enemy.transform.position, player.position, out rh)) {
					Debug.DrawLine (enemy.transform.position, rh.point, Color.red);
					if (this.GetComponent<Collider> () == rh.collider) {
						enviarColision ();
					}
				}
			}
		}
	}
	void enviarColision () {
		string caso = this.gameObject.name;
		// Names starting with "-" map to the matching "Invertido" message, for example "-C" sends
		// "CInvertido". Any unlisted name sends nothing.
		switch (caso) {
		case "A" : enemy.SendMessage ("A");
			break;
		case "B" : enemy.SendMessage ("B");
			break;
		case "C" : enemy.SendMessage ("C");
			break;
		case "D" : enemy.SendMessage ("D");
			break;
		case "E" : enemy.SendMessage ("E");
			break;
		case "F" : enemy.SendMessage ("F");
			break;
		case "-E" : enemy.SendMessage ("EInvertido");
			break;
		case "-D" : enemy.SendMessage ("DInvertido");
			break;
		case "-C" : enemy.SendMessage ("CInvertido");
			break;
		case "-B" : enemy.SendMessage ("BInvertido");
			break;
		case "-A" : enemy.SendMessage ("AInvertido");
			break;
		}
	}
}
