using UnityEngine;

public partial class CameraShake
{
	public Camera cam;
	public float startingShakeDistance;
	public float decreasePercentage;
	public float shakeSpeed;
	public int numberOfShakes;
	public bool resetBeforeShacker;
}
