/*
 * Flips the object horizontally once, when the parent Animator's animacionMuerte exceeds 4 and the
 * object is left of x = 0. The mirror flag stops later FixedUpdates from flipping it back.
 */
using UnityEngine;

public class Mirror : MonoBehaviour
{
	Animator animadorMambo;

	bool mirror;

	void Awake()
	{
		animadorMambo = transform.parent.GetComponent<Animator>();
		mirror = false;
	}

	void FixedUpdate()
	{
		if (animadorMambo.GetFloat("animacionMuerte") > 4 && !mirror)
		{
			Espejo();
		}
	}

	void Espejo()
	{
		if (transform.position.x < 0)
		{
			mirror = true;

			Vector3 localScale = transform.localScale;
			localScale.x *= -1;
			Debug.Log("Mirror");
			transform.localScale = localScale;
		}
	}
}
