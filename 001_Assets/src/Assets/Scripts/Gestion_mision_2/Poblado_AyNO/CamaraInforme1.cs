/*
 * Once CamaraDown is received, moves the camera toward the target's x and y at "speed" units per
 * second, keeping its own z. It moves only while the target is below the camera.
 */
using UnityEngine;

public class CamaraInforme1 : MonoBehaviour {
	public Transform target;
	public float speed;
	private Transform myTransform;
	private bool down;

	void  Awake () {
		myTransform = transform;
		down = false;
	}

	void  Update (){
		if (target.position.y < myTransform.position.y && down) {
			myTransform.position = Vector3.MoveTowards (myTransform.position, new Vector3 (target.position.x, target.position.y, myTransform.position.z), Time.deltaTime * speed);
		}
	}

	void CamaraDown(){
		down = true;
	}
}
