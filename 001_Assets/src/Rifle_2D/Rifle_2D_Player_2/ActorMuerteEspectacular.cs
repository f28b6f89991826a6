/*
 * When enabled, waits tiempo seconds, then turns on every trozos piece. It then turns on the
 * broken-camera objects, shakes the main camera through messages and finally sends HechoTrue to
 * camaraActor.
 */
using UnityEngine;

public class ActorMuerteEspectacular : MonoBehaviour {
	public GameObject[] trozos;
	public GameObject[] camaraRota;
	GameObject camara;
	public GameObject camaraActor;
	public float tiempo;
	bool hecho;
	void OnEnable(){camara=GameObject.FindWithTag("MainCamera");Invoke("Explotar",tiempo);Invoke ("CamaraRota",tiempo+0.3f);hecho=false;}

	void Explotar(){if(!hecho){for(int n=0;n<trozos.Length;n++){
				trozos[n].SetActive(true);
			}
		// This delay counts from Explotar, not from enable. With tiempo=1: pieces appear at 1 s,
		// broken camera at 1.3 s, shake at 2.1 s, HechoTrue at 5.1 s.
		Invoke ("ImpactoCamara",tiempo+0.1f);
			hecho=true;
		}
	}
	void ImpactoCamara(){
		camara.SendMessage("ResetBeforeShacker");
		camara.SendMessage("CameraShakeDebil");
		Invoke ("True",3);
	}
	void True(){
		camaraActor.SendMessage("HechoTrue");
	}
	void CamaraRota(){
		for(int n=0;n<camaraRota.Length;n++){	
			camaraRota[n].SetActive(true);
		}
	}
}
