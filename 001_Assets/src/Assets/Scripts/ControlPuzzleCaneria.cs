using UnityEngine;

public class ControlPuzzleCaneria : MonoBehaviour {

	public GameObject puertaEnemys;                   //Referenciado en el inspector
	bool hecho;                                       //Variable que solo permite la primera colision del player o punteroPlayer con el Collider2d

	void OnTriggerEnter2D (Collider2D other){         //El player o puntero player colisiona con el Collider 2d Trigger de la pared desplazada
		// Only objects tagged Player count, and hecho limits this to a single InstanciarEnemigos2.
		if (other.tag == "Player" && hecho == false) {
			puertaEnemys.SendMessage ("InstanciarEnemigos2");	//Mensaje a objeto referenciado anteriormente, paralo a que instancie un nuevo grupo de enemigos.
			hecho = true;
		}
	}
}
