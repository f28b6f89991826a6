/*
 * Hides each life crate already collected in this level and sends each remaining crate its index
 * with "NumeroEnArray". The flags array must be at least as long as cajonVida.
 */
using UnityEngine;

public class CajonesVida : MonoBehaviour {

	public GameObject[] cajonVida;
		
	void Awake () {
		// Deferred 0.1 s. The flags array is allocated in CargarNivel2's Awake, and Awake order
		// between objects is not fixed.
		Invoke ("Proceder", 0.1f);
	}
	
	void Proceder(){
		for(int i = 0; i < cajonVida.Length; i=i+1){
			
			if(VariablesGlobales.cajonVidaCogidoNivel[i]){
				cajonVida[i].SetActive(false);
			} else{
				cajonVida[i].SendMessage("NumeroEnArray", i);
			}
		}	

	}
}
