using UnityEngine;

/// <summary>
/// Turns its GameObject off humoDuracion seconds after Awake.
/// </summary>
public class Humo : MonoBehaviour {
	public float humoDuracion = 6f;
	void Awake(){
		Invoke ("HumoDuracion", humoDuracion);
	}
	void HumoDuracion(){
		gameObject.SetActive (false);
	}
}
