/*
 * Shows the final-boss banner for four seconds. Awake takes control and shot sounds away from the
 * player, turns the special-move collider on and tells the GUI camera to disable its cameras.
 * EndBoss toggles endBoss on and off once a second. Fin, at four seconds, undoes all of that and
 * deactivates this object.
 */
using UnityEngine;

public class CartelBossFinal : MonoBehaviour {

	public GameObject endBoss;
	private bool cambiar;
	public GameObject colisionadorSpecialMove;
	public GameObject guiCamera;


	void Awake(){

		if (!guiCamera)
			Debug.Log ("Añade la GUICamera a canvas Boss Final");

		PlayerPcAnimationManager.controlJugador = false;
		VariablesGlobales.sonidoDisparos = false;
		colisionadorSpecialMove.SetActive (true);
		cambiar = false;
		Invoke ("Fin", 4F);
		InvokeRepeating ("EndBoss", 1F, 1F);

		if (!colisionadorSpecialMove)
			Debug.Log ("Añade Colisionador Special Move de MAmbo en el Inspecor a Cartel Boss Final");

		guiCamera.SendMessage ("DesHabilitarCamaras");

	}//void-[CERRADA]

	void EndBoss(){
		cambiar = !cambiar;
		if (cambiar) {
			endBoss.SetActive (true);
		} else {
			endBoss.SetActive (false);
		}

	}//void-[CERRADA]

	void Fin(){
		
		guiCamera.SendMessage ("HabilitarCamaras");
		PlayerPcAnimationManager.controlJugador = true;
		colisionadorSpecialMove.SetActive (false);
		VariablesGlobales.sonidoDisparos = true;
		this.gameObject.SetActive (false);
	}
			

}//class-[CERRADA]
