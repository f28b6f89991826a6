using UnityEngine;

public class CollisionEnemyTrinchera : MonoBehaviour {
	public Transform player;
	public GameObject enemy;
	public float rangoAtaque = 8f;          //Rango que comprueba si player está en el area frontal de disparo

	/// <summary>
	/// player and enemy are filled only when the inspector left them empty.
	/// </summary>
	void Awake () {
		if(!player) {
			player = GameObject.FindWithTag("PlayerWeapon").transform;
		}
		if(!enemy) {
			enemy = this.transform.parent.transform.parent.gameObject;	
		}
	}
	void Update () {
		RaycastHit rh;

		if (Vector3.Distance (enemy.transform.position, player.transform.position) < rangoAtaque) {         //Se comprueba si player esta dentro del area
			if (PlayerPcAnimationManager._muerte == false) {
				// The message is sent only if this collider is the first hit between enemy and
				// player. It repeats every frame while that holds.
				if (Physics.Linecast (enemy.transform.position, player.position, out rh)) {
					Debug.DrawLine (enemy.transform.position, rh.point, Color.red);
					if (this.GetComponent<Collider> () == rh.collider) {                        //Si se produce choque juntamente con la condicion anterior... 
						enviarColision ();                                                      //Llamamos a la funcion que envia el estado de la colision
					}
				}
			}
		}
	}
	void enviarColision () {

		string caso = this.gameObject.name;                                              //El gameobject del numero que toca.
		// Accepted names are A to E and B, C and D Invertido. Any other name, including AInvertido
		// or EInvertido, sends nothing.
		switch (caso) {
		case "A" : enemy.SendMessage ("A");                                                  //Se envia por el switch el case correspondiente......
			break;
		case "B" : enemy.SendMessage ("B");
			break;
		case "C" : enemy.SendMessage ("C");
			break;
		case "D" : enemy.SendMessage ("D");
			break;
		case "E" : enemy.SendMessage ("E");
			break;		
		case "BInvertido" : enemy.SendMessage ("BInvertido");
			break;
		case "CInvertido" : enemy.SendMessage ("CInvertido");
			break;
		case "DInvertido" : enemy.SendMessage ("DInvertido");
			break;
		}
	}
}
