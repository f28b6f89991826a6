/*
 * Each frame, when the player weapon is within rangoAtaque (10 by default) of the tank and the
 * player is alive, it casts a 3D line from the tank toward the weapon. If this object's collider
 * is the first hit, a message named after this object goes to the tank.
 */
using UnityEngine;

public class ColisionTanque : MonoBehaviour {
	public Transform enemy;
	public Transform player;
	public GameObject enemy_;
	public float rangoAtaque = 10f;

	void Awake () {
		// All three references are set here on every Awake, so anything assigned in the inspector
		// is replaced. The tank is always the grandparent of this object.
		player = GameObject.FindWithTag("PlayerWeapon").transform;
		enemy = gameObject.transform.parent.gameObject.transform.parent;
		enemy_ = enemy.gameObject;
	}


	void Update () {
		RaycastHit rh;

		if (Vector3.Distance (enemy.transform.position, player.transform.position) < rangoAtaque) {
			if (PlayerPcAnimationManager._muerte == false) {
				// Linecast only sees 3D colliders, so this object needs a 3D Collider for the
				// comparison below to ever match.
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
		// Names A to H and their "Invertido" forms are passed through unchanged as the method
		// name, and any other name sends nothing.
		switch (caso) {
		case "A" : enemy_.SendMessage ("A");
			break;
		case "B" : enemy_.SendMessage ("B");
			break;
		case "C" : enemy_.SendMessage ("C");
			break;
		case "D" : enemy_.SendMessage ("D");
			break;
		case "E" : enemy_.SendMessage ("E");
			break;
		case "F" : enemy_.SendMessage ("F");
			break;
		case "G" : enemy_.SendMessage ("G");
			break;
		case "H" : enemy_.SendMessage ("H");
			break;
		case "AInvertido" : enemy_.SendMessage ("AInvertido");
			break;
		case "BInvertido" : enemy_.SendMessage ("BInvertido");
			break;
		case "CInvertido" : enemy_.SendMessage ("CInvertido");
			break;
		case "DInvertido" : enemy_.SendMessage ("DInvertido");
			break;
		case "EInvertido" : enemy_.SendMessage ("EInvertido");
			break;
		case "FInvertido" : enemy_.SendMessage ("FInvertido");
			break;
		case "GInvertido" : enemy_.SendMessage ("GInvertido");
			break;
		case "HInvertido" : enemy_.SendMessage ("HInvertido");
			break;				
		}
	}
}
