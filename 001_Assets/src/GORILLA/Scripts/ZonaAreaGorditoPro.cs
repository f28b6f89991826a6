/*
 * Keeps the enemy gordito tied to an area. Awake turns the child transforms into the waypoint
 * list. Entry sends DentroBool to it, and exit sends RecuperarCamino with the index of the
 * waypoint nearest to it.
 */
using UnityEngine;

public class ZonaAreaGorditoPro : MonoBehaviour {

	public GameObject gordito;
	public Transform[] waypoint;


	// Use this for initialization

	void Awake () {

		int hijos = transform.childCount;

		waypoint = new Transform[hijos];

		for (int n = 0; n < waypoint.Length; n++) {

			waypoint[n] = transform.GetChild(n);

		}

	}//void-[CERRADA]

	void OnTriggerEnter2D(Collider2D other){
		
			
			// Matches by object name, so any object with that name triggers this.
			if (other.gameObject.name == gordito.name) {
				
				gordito.SendMessage ("DentroBool");

			}
		
	}//void-[CERRADA]

	void OnTriggerExit2D (Collider2D other){
		
	
			
			if (other.gameObject.name == gordito.name) {
				BuscarWaypoint ();

			}
		
	}//void-[CERRADA]



	void BuscarWaypoint(){
		// Waypoints 100 or more units away never win; if none is closer, index 0 is sent.
		float distanciaSalida = 100F;
		int indiceAlmacen = 0;


		for (int n = 0; n < waypoint.Length; n++) {
			
			if (Vector2.Distance (gordito.transform.position, waypoint [n].position) < distanciaSalida) {
								
				distanciaSalida = Vector2.Distance (gordito.transform.position, waypoint [n].position);
				indiceAlmacen = n;

			}

		}//for

		gordito.SendMessage ("RecuperarCamino", indiceAlmacen);

	}//void-[CERRADA]

	}//class-[CERRADA]
