using UnityEngine;
using System.Collections;

/// <summary>
/// Hangar door that opens once on AbrirPuerta, using the animator bool that matches the door's
/// name. Two seconds later it starts the tank moving, and after another half second it turns its
/// animator off, leaving the door in its opened pose.
/// </summary>
public class HangarPuerta : MonoBehaviour {
	private Animator animador;
	private bool puertaOn;
	public GameObject tanque;
	private string nombrePuerta;

	void Awake(){
		puertaOn = false;
		animador = GetComponent<Animator> ();
		if (!tanque) {
			Debug.Log ("Debes de añadir el objeto Enemy Tanque al Inspector");
		}
		nombrePuerta = this.gameObject.name;
	}

	void AbrirPuerta(){
		if (!puertaOn) {
				// A name other than these three sets no bool, but the coroutine still runs and
				// starts the tank.
				switch (nombrePuerta) {
				case "Hangar Puerta":
				animador.SetBool ("abrir", true);
				break;
				case "Hangar Puerta 2":
				animador.SetBool ("abrir2", true);
				break;
				case "Hangar Puerta 3":
				animador.SetBool ("abrir3", true);
				break;
				}
			StartCoroutine (PararAnimador ());
			puertaOn = true;
		}
	}
	IEnumerator PararAnimador(){
		yield return new WaitForSeconds (2f);
		tanque.SendMessage ("ActivarMovimientoTanqueHangar");
		yield return new WaitForSeconds (0.5f);
			animador.enabled = false;
	}
}
