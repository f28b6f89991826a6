/*
 * Disables this object's 2D collider when it receives the ExplosionPuerta message.
 */
using UnityEngine;

public class MontaniaCollider : MonoBehaviour
{
	Collider2D _collider;

	void Awake()
	{
		_collider = GetComponent<Collider2D>();
	}

	void ExplosionPuerta()
	{
		_collider.enabled = false;
	}
}
