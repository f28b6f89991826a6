/*
 * While move is on, slides the object left until it reaches point's x, and grows its scale by
 * scaleX each frame up to scala. MoveFalse stops both and restores unit scale and a zero local
 * position.
 */
using UnityEngine;

public class CameraEffectMenu : MonoBehaviour {
	
	public Transform point;
	public bool move;
	public float scala = 3f;
	public float speed1 =4;
	public float scaleX = 0.001f;
	
	void FixedUpdate(){

		if(move){

			if(transform.position.x > point.position.x){
				// Inside FixedUpdate, Time.deltaTime is the fixed step, so this moves speed1 units
				// per second.
				transform.Translate( Time.deltaTime * -speed1,0,0);
			}
		}
	}
	
	void Update(){

		if(move){
			if (transform.localScale.x < scala){
				transform.localScale += new Vector3(scaleX, scaleX, 0);
			}
		}

	}
	
	void MoveTrue(){
		move = true;
	}
	
	void MoveFalse(){
		move = false;
		transform.localScale = new Vector3 (1f, 1f, 1f);
		this.GetComponent<RectTransform>().pivot = new Vector2(0.5f,0.5f);
		this.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		this.GetComponent<RectTransform>().pivot = new Vector2(0.72f,0.5f);
	}
}
