using UnityEngine;

public class FollowCameraY : MonoBehaviour {

	private Transform camara;

	void Awake () {
		camara = GameObject.FindWithTag("MainCamera").transform;
	}
		
	// Update is called once per frame
	void Update () {
		// Only the height follows the camera; X stays as it was, and Z becomes zero because a
		// Vector2 is assigned.
		transform.position = new Vector2 (transform.position.x, camara.position.y);
	}
}
