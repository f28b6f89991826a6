/*
 * On the first Player contact, sends ActivarWally to that object, then sends ApagarWally to the
 * same object 2.5 seconds later.
 */
using UnityEngine;

public class Wally : MonoBehaviour {


	private GameObject almacen;
	private bool hecho;

	void OnTriggerEnter2D(Collider2D other){

		if (other.tag == "Player" && ! hecho) {
			other.SendMessage ("ActivarWally");
			Invoke ("Apagar", 2.5F);
			almacen = other.gameObject;
			hecho = true;
		} 


	}//void-[CERRADA

	void Apagar(){
		almacen.SendMessage ("ApagarWally");
	}
}//class-[CERRADA]
