/*
 * While a "Puntero" collider is inside this trigger, it turns the main camera's AlturaUP or
 * AlturaDown flag on, depending on whether this object is tagged AlturaCamaraUP or
 * AlturaCamaraDown. It turns the flag off on exit.
 */
using UnityEngine;

public class ColisionadorPunteroAlturaCamara : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Puntero") {
			if (this.gameObject.tag == "AlturaCamaraUP") {
				Camera.main.SendMessage ("AlturaUP", true);
			} else if (this.gameObject.tag == "AlturaCamaraDown") {
				Camera.main.SendMessage ("AlturaDown", true);
			}
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.tag == "Puntero") { 											//Dejamos de apuntar a camara o player, la desactivamos.
			if (this.gameObject.tag == "AlturaCamaraUP") {
				Camera.main.SendMessage ("AlturaUP", false);
			} else if (this.gameObject.tag == "AlturaCamaraDown") {
				Camera.main.SendMessage ("AlturaDown", false);
			}
		}
	}

}
