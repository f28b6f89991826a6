using UnityEngine;

public class MontaniaCollider : MonoBehaviour
{
	Collider2D other;

	void Awake()
	{
		other = GetComponent<Collider2D>();
	}

	void ExplosionPuerta()
	{
		other.enabled = false;
	}
}
