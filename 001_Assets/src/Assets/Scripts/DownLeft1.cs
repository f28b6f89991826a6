/*
 * Any trigger entry sends down_left_1 to player while rifle is tagged PlayerWeapon.
 */
using UnityEngine;

public class DownLeft1 : MonoBehaviour {

	public GameObject player;
	public GameObject rifle;


	void OnTriggerEnter(){
		if (rifle.tag == "PlayerWeapon") {
		player.SendMessage("down_left_1");

		}
	}
}
