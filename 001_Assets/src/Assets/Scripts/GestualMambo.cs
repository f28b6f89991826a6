using UnityEngine;

public class GestualMambo : MonoBehaviour {
	public string nombreObjeto;
	private GameObject player;
	private GameObject miedo;
	private GameObject trigger;
	public GameObject wally;

	private int contadorMiedo;

	private void Awake(){
		
		contadorMiedo = 0;
		nombreObjeto = this.gameObject.name;
		player = GameObject.FindWithTag ("Player");
		trigger = transform.GetChild (0).gameObject;
	}

	void OnTriggerEnter2D(Collider2D other){
		// Behaviour is chosen by the GameObject's name, and only "GestualMiedo" reacts.
		switch (nombreObjeto) {
		case "GestualMiedo":
			// contadorMiedo runs from 0 to 7 here, so the first eight player entries send Miedo
			// and show the child trigger. Every later entry sends DeVerdad instead.
			if (other.tag == "Player" && contadorMiedo <= 7) {
				player.SendMessage ("Miedo");
				trigger.SetActive (true);
				contadorMiedo++;
			}
			else if (other.tag == "Player" && contadorMiedo > 7) {
				player.SendMessage ("DeVerdad");
			}
			break;

		} 
	}
	void ActivarWally(){
		wally.SetActive (true);
	}
	void ApagarWally(){
		wally.SetActive (false);
	}
}
