/*
 * On wake, finds the object named "cruz Granadas" and spawns the colisionadorGranada prefab at its
 * x and y, with z fixed at 0.
 */
using UnityEngine;

public class InstanciarColisionadorGranada : MonoBehaviour {
    public GameObject colisionadorGranada, cruzGranada;

	void Awake ()
    {
        cruzGranada = GameObject.Find("cruz Granadas");
        Instantiate(colisionadorGranada, new Vector3(cruzGranada.transform.position.x, cruzGranada.transform.position.y, 0), Quaternion.identity);
    }
}
