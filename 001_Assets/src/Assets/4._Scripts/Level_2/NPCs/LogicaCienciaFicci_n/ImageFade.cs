/*
 * Fades the attached Image in from fully transparent to opaque over one second as soon as the
 * object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageFade : MonoBehaviour {

    private Image imagen;
	// Use this for initialization
	void Awake () {
        imagen = GetComponent<Image>();
        imagen.canvasRenderer.SetAlpha(0f);
        imagen.CrossFadeAlpha(1f, 1f, false);
	}
}
