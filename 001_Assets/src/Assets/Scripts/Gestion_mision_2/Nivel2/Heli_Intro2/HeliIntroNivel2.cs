using UnityEngine;

public class HeliIntroNivel2 : MonoBehaviour {
	//Enciende el helicoptero del segundo nivel.
	public GameObject heliVacio;
	public GameObject sombra;

	void Start () {
		Invoke("Encender",13f);
	}

	/// <summary>
	/// Runs 13 s after Start. Reparenting keeps the shadow's world position and makes it follow the
	/// helicopter from then on.
	/// </summary>
	void Encender(){
		heliVacio.SetActive(true);
		sombra.transform.parent = heliVacio.transform;
	}
}
