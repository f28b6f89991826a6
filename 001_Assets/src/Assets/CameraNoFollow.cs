/*
 * Uses its own object name to choose what to tell the main camera when the player enters. It can
 * show a wide zoom, lock onto this point (which stops following), or turn following back on.
 */
using UnityEngine;

public class CameraNoFollow : MonoBehaviour {


	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){			
			if(name == "Trigger Camara Zoom Lejos"){
				Camera.main.SendMessage("ZoomMostrarZonaTrue");				
			}else if (name == "Trigger Camara No Follow"){	
				Camera.main.SendMessage("NuevoTarget", transform);
			}else if (name == "Trigger Camara Follow"){
				Camera.main.gameObject.GetComponent<CameraFollowAction>().enabled = true;
			}
		}

	}
}
