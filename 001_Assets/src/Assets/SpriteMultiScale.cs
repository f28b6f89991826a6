/*
 * Stretches the sprite horizontally to the main orthographic camera's visible width, and hides it
 * if the player is dead. Example: size 5 at 1920×1080 gives a width of 17.78.
 */
using UnityEngine;

public class SpriteMultiScale : MonoBehaviour
{

	float worldScreenHeight;
	float worldScreenWidth;
	SpriteRenderer SPR;

	// Use this for initialization
	void Awake ()
	{
		SPR = GetComponent<SpriteRenderer>();
		worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		
		transform.localScale = new Vector2 (worldScreenWidth / SPR.sprite.bounds.size.x, 1.0f);

		if (PlayerPcAnimationManager._muerte) {
			gameObject.SetActive (false);
		}
	}
}
