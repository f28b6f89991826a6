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
			myTransform.position = Vector2.MoveTowards (myTransform.position, target.position, Time.deltaTime * speed);
		}
	}

	void CamaraDown(){
		down = true;
	}
}
