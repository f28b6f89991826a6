/*
 * Retags its object "Finish" when it receives the Cambiar message. PermisoGranada accepts that
 * message and does nothing.
 */
using UnityEngine;

public class CambiarTag : MonoBehaviour {

	void Cambiar(){

		tag = "Finish";	

	}
	
	void PermisoGranada(){
	}
}
