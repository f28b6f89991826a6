/*
 * Holds only Inspector-set data, a player reference plus four camera offsets and limits, with no
 * behaviour of its own.
 */
using UnityEngine;

public class CamaraFollowControl : MonoBehaviour {

	public Transform player;
	public float up;
	public float down;
	public float limiteCameraUp;
	public float limiteCameraDown;
}
