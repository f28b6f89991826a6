/*
 * Sends ReboteCollider with this transform to untagged colliders entering the trigger, except
 * those on layers 0, 5 or 20 or named "ColisionadorPlayer" or "Onda Expansiva".
 */
using UnityEngine;

public class ReboteColisiones : MonoBehaviour {


	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.tag == "Untagged"  && other.gameObject.layer != 5 
            && other.gameObject.name != "ColisionadorPlayer" && other.gameObject.layer != 20 && other.gameObject.layer != 0 && other.gameObject.name != "Onda Expansiva") {


			other.SendMessage ("ReboteCollider", transform);
		}
	}
}
