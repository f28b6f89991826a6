/*
 * Plays a timed three-bubble exchange from Start. Bubble 0 appears at 6.3 s and bubble 1 at 8.3 s;
 * bubble 0 is hidden at 9.3 s and bubble 1 at 11.3 s; then bubble 2 is shown from 12.3 s to 15.3
 * s.
 */
using UnityEngine;
using System.Collections;

public class DialogoIntro2 : MonoBehaviour {

	public GameObject[] bocadillo;

	void Start () {
		StartCoroutine(Dialogo());
	}
	IEnumerator Dialogo () {
		yield return new WaitForSeconds(6.3f);
		bocadillo[0].SetActive(true);
		yield return new WaitForSeconds(2f);
		bocadillo[1].SetActive(true);
		yield return new WaitForSeconds(1f);
		bocadillo[0].SetActive(false);
		yield return new WaitForSeconds(2f);
		bocadillo[1].SetActive(false);
		yield return new WaitForSeconds(1f);
		bocadillo[2].SetActive(true);
		yield return new WaitForSeconds(3f);
		bocadillo[2].SetActive(false);
	}
}
