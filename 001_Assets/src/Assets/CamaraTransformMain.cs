using UnityEngine;

public class CamaraTransformMain : MonoBehaviour {

	private Transform camara;
	private Transform myTransform;

	// Use this for initialization
	void Start () 
	{
		camara = Camera.main.transform;
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Follows the main camera in x and y every frame while keeping its own depth.
		myTransform.position = new Vector3(camara.position.x, camara.position.y, myTransform.position.z);
	}
}
