/*
 * Turns on one random ayudas entry; the int Random.Range excludes Length.
 */
using UnityEngine;

public class GestorPrecargas : MonoBehaviour {
    public GameObject[] ayudas;
   void Start(){
	int numAleatorio=Random.Range(0,ayudas.Length);
	ayudas[numAleatorio].SetActive(true);

}
}
