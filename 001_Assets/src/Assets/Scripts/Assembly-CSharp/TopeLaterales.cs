/*
 * Keeps this edge marker level with the camera. In every frame that its position maps inside the
 * viewport, with x and y both in [0, 1], it sends topeCamaraLateral to the camera.
 */
using UnityEngine;

public class TopeLaterales : MonoBehaviour {
	public Transform camara;
	Transform target;
	Vector2 viewPos;
	
	bool visible;
	
	void Awake(){
		camara = GameObject.FindWithTag("MainCamera").transform;
		target = transform;
		
		visible = false;
	}
	
	void Update(){
		// Only y follows the camera; x stays where the marker was placed.
		transform.position = new Vector2(transform.position.x, camara.position.y);
		
		viewPos = camara.GetComponent<Camera>().WorldToViewportPoint(target.position);
		if(0 <= viewPos.x && viewPos.x <= 1 &&
			0 <= viewPos.y && viewPos.y <= 1 && !visible){
				camara.SendMessage("topeCamaraLateral");
		}
	}
}
