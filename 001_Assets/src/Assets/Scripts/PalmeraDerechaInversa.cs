/*
 * When a bullet hits and the parent palm is right of x = 0, it flips the palm horizontally,
 * destroys the bullet and starts the palm's sway animation.
 */
using UnityEngine;

public class PalmeraDerechaInversa : MonoBehaviour
{
	public Transform palmera;

	void Awake()
	{
		palmera = gameObject.transform.parent;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (palmera.transform.position.x > 0 & other.tag == "Bullet")
		{
			Vector3 localScale = palmera.transform.localScale;
			localScale.x *= -1;
			palmera.transform.localScale = localScale;

			Destroy(other.gameObject);
			palmera.SendMessage("AnimacionPalmera");
		}
	}
}
