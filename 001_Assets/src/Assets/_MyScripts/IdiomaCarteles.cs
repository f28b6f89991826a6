/*
 * Activates every tramosIngles object on Awake when VariablesGlobales.idioma is 1, and otherwise
 * leaves them as they are.
 */
using UnityEngine;

public class IdiomaCarteles : MonoBehaviour {

	public GameObject[] tramosIngles;
	
	void Awake () {

		if (VariablesGlobales.idioma == 1) {

			for (int i = 0; i < tramosIngles.Length; i++) {

				tramosIngles[i].SetActive(true);
		    }
		} 


	} //fin
	

}
