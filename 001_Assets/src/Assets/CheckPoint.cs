/*
 * Deactivates its object duracion seconds after wake, 6 by default.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

	public float duracion = 6;

	void Awake(){
		Invoke("Desactivar",duracion);
	}

	void Desactivar(){
		gameObject.SetActive (false);
	}
}
