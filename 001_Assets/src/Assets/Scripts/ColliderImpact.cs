/*
 * Destroys bullets that touch this object. On a "Bullet" collision it first spawns
 * bulletImpactPref at the first contact point, with its up axis turned to the contact normal.
 * Triggers only destroy, with no effect.
 */
using UnityEngine;

public class ColliderImpact : MonoBehaviour {
	public Transform bulletImpactPref;

	void OnCollisionEnter2D (Collision2D other){
		if (other.transform.tag == "Bullet") {
			ContactPoint2D contact = other.contacts [0];
		    Quaternion impactRotation = Quaternion.FromToRotation (Vector3.up, contact.normal);
			Vector3 pos = contact.point;

			Instantiate (bulletImpactPref, pos, impactRotation);

			Destroy (other.gameObject);
		}
		if (other.gameObject.tag == "BulletEnemy") {
			Destroy (other.gameObject);
		}
	}
	void OnTriggerStay2D (Collider2D other){ 
		if (other.transform.tag == "Bullet" || other.transform.tag == "BulletEnemy" ) {
			Destroy (other.gameObject);
		}
	}

}
