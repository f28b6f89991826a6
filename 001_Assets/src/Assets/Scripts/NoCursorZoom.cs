/*
 * While the player is inside this trigger, CameraFollowAction._zoom is true. Entering and leaving
 * both make the main camera recompute its height through DevolverAltura.
 */
using UnityEngine;

public class NoCursorZoom : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			CameraFollowAction._zoom = true;
			Camera.main.SendMessage("DevolverAltura");
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			CameraFollowAction._zoom = false;
			Camera.main.SendMessage("DevolverAltura");
		}
	}

}
