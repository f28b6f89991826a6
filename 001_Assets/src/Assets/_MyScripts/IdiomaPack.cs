/*
 * Activates the cartel entry whose index equals VariablesGlobales.idioma, on Awake.
 */
using UnityEngine;

public class IdiomaPack : MonoBehaviour {

	public GameObject[] cartel;



	void Awake () {

	
		    cartel [VariablesGlobales.idioma].SetActive (true);


	} //fin
	

}
