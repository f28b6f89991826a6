/*
 * When a trigger tagged Caida enters or leaves, tells that trigger's parent object to switch the
 * player indicator on or off.
 */
using UnityEngine;

public class IndicadorPlayer : MonoBehaviour {
	

void OnTriggerEnter2D (Collider2D other)
	{if (other.tag == "Caida") {
	
	other.transform.parent.gameObject.SendMessage ("ActivarIndicadorPlayer");
	
}
}

void OnTriggerExit2D (Collider2D other)
	{if (other.tag == "Caida") {

	other.transform.parent.gameObject.SendMessage ("DesActivarIndicadorPlayer");
		
}
	
}

}
