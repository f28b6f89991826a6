/*
 * Shows the first bubble 3.5 seconds after Start; this script never hides it.
 */
using UnityEngine;
using System.Collections;

public class DialogoIntro2_2 : MonoBehaviour {

	public GameObject[] bocadillo;

	void Start () {
		StartCoroutine(Dialogo());
	}
	IEnumerator Dialogo () {
		yield return new WaitForSeconds(3.5f);
		bocadillo[0].SetActive(true);
	}
}
