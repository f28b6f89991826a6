/*
 * On each physics step, sets the sprite's sorting order by height relative to the player's Caida
 * child. Below caida.y + alturaLayer it uses layerNumber, or -10 for objects named Bullet
 * Impact(Clone); otherwise it restores the order read in Awake.
 */
using UnityEngine;

public class SpriteAtrezo : MonoBehaviour
{

	public Transform caida;
	public float alturaLayer;

	private int capaNumber;
	public int layerNumber=110;

	// Use this for initialization
	void Awake ()
	{
		if (!caida)
			caida = GameObject.FindWithTag("Player").transform.FindChild("Caida");

		capaNumber =GetComponent<SpriteRenderer> ().sortingOrder;
	}

	void FixedUpdate ()
	{
		if (transform.position.y< caida.position.y+alturaLayer) {

			if (gameObject.name == "Bullet Impact(Clone)") {
				GetComponent<Renderer> ().sortingOrder = -10;
			} else {				
				GetComponent<Renderer> ().sortingOrder = layerNumber;
			}
		} 
		else 
		{			
			GetComponent<Renderer> ().sortingOrder = capaNumber;
		}
	}
}
