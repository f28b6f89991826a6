/*
 * Alternates imagenSprite[0] and [1] on a SpriteRenderer when sprite is set, otherwise on a UI
 * Image; Cambio flips the flag every tiempo seconds from Start, and Update applies the matching
 * sprite each frame.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour 
{
	public Sprite[] imagenSprite;
	private SpriteRenderer SPR;
	private UnityEngine.UI.Image imagenImage;
	private bool cambio;
	public float tiempo;

	public bool imagen;
	public bool sprite = true;

	void Start () 
	{
		if (sprite) {
			SPR = GetComponent<SpriteRenderer> ();
		}

		if (imagen) {
			imagenImage = GetComponent<UnityEngine.UI.Image> ();
		}

		InvokeRepeating ("Cambio", 0f, tiempo);
	}

	void Update () 
	{
		if (sprite) {
			if (cambio) {
				SPR.sprite = imagenSprite [0];
			} else {
				SPR.sprite = imagenSprite [1];
			}
		} else {
			if (cambio) {
				imagenImage.sprite = imagenSprite [0];
			} else {
				imagenImage.sprite = imagenSprite [1];
			}
		}
		
	}

	void Cambio () {
		cambio = !cambio;
	}
}
