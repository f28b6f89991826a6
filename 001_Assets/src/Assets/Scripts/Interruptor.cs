/*
 * Every secuenciaTime seconds from 0.2 seconds after Start, swaps which of objeto[0] and objeto[1]
 * is active, showing objeto[1] first.
 */
using UnityEngine;

public class Interruptor : MonoBehaviour {
	public GameObject[] objeto;
	bool click;
	public float secuenciaTime = 0.8f;

	void Start () {
		InvokeRepeating ("Interpolar", 0.2f, secuenciaTime);
	}
	void Interpolar () {
		click = !click;

		if (click) {
			objeto [0].SetActive (false);
			objeto [1].SetActive (true);
		} else {
			objeto [1].SetActive (false);
			objeto [0].SetActive (true);
		}
	}
}
