using UnityEngine;

public class ColliderActitud : MonoBehaviour {
	bool hecho;

	void OnTriggerEnter2D(Collider2D other){                                    //Detecta el Trigger que hay en el boss.
		if (other.tag == "Enemy" && hecho == false) {                           //Si es el boss y no se ha hecho este paso antes...¿?
			if (other.gameObject.name != "Detector Puntero" && other.name != "Enemy Basic") { //Descartamos el trigger del enemigo (Que no del boss) y tb los soldados enemigos
				other.SendMessage ("Huir");
			}
			// The 0.2s deactivation runs once, even when the Enemy was filtered out and got no
			// Huir.
			Invoke ("Desactivar", 0.2f);
			hecho = true;
		}
	}
	void Desactivar(){
		this.gameObject.SetActive (false);                                     
	}
}
