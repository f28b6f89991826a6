/*
 * Makes the attached Image flicker. Every rate seconds, any alpha still visible fades out over 0.1
 * s, and then a random roll may restart a fade-in from zero.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class ImageFadeEffectTime : MonoBehaviour
{
	Image imagen;
	public float rate = 1.0f;
	void Awake(){
		imagen = GetComponent<Image>();

		// Starts at once and repeats every rate seconds; the value is taken here, so changing rate
		// later does not alter the interval.
		InvokeRepeating ("FadeIn", 0, rate);

	}
	void FadeIn(){




		if ( imagen.canvasRenderer.GetAlpha()!=0) {
			float alpha = imagen.canvasRenderer.GetAlpha ();
			imagen.canvasRenderer.SetAlpha (alpha);
			imagen.CrossFadeAlpha (0f, 0.1f, false);
		}

		// Int Range excludes the upper bound, giving 0-9. Cases 0-4 restart from alpha 0 toward a
		// peak, and 5-9 leave the fade-out running, so each tick has about a one-in-two chance of
		// a flash.
		int numRandom = Random.Range(0,10);

		switch (numRandom) {
		case 0:  
			imagen.canvasRenderer.SetAlpha (0f);
			imagen.CrossFadeAlpha (1f, 0.4f, false);
			break;
		case 1:  
			imagen.canvasRenderer.SetAlpha (0f);
			imagen.CrossFadeAlpha (0.6f, 0.3f, false);
			break;
		case 2:  
			imagen.canvasRenderer.SetAlpha (0f);
			imagen.CrossFadeAlpha (0.7f, 0.2f, false);
			break;
		case 3:  
			imagen.canvasRenderer.SetAlpha (0f);
			imagen.CrossFadeAlpha (0.8f, 0.1f, false);
			break;

		case 4:  
			imagen.canvasRenderer.SetAlpha (0f);
			imagen.CrossFadeAlpha (0.6f, 0.1f, false);
			break;

		default:
			break;
		}



	}

}
