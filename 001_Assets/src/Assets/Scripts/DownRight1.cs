using UnityEngine;

public class DownRight1 : MonoBehaviour {

	public GameObject player;
	public GameObject rifle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Forwards down_right_1 to player only while rifle is tagged PlayerWeapon.
	/// </summary>
	void OnTriggerEnter(){
		if (rifle.tag == "PlayerWeapon") {

		player.SendMessage("down_right_1");
		}
	}
}
