/*
 * Makes a UI Image flicker: every rate seconds it restores full opacity, then about half the time
 * snaps it opaque and fades toward 0.6, 0.7 or 1.
 */
using UnityEngine;

public class FadeEffectImageBorde : MonoBehaviour {

	UnityEngine.UI.Image imagen; 
	public float rate = 1f; 

	void Awake () {
		imagen = GetComponent<UnityEngine.UI.Image> ();
		InvokeRepeating ("FadeIn", 0f, rate); 
	}

	void FadeIn () {
		if (imagen.canvasRenderer.GetAlpha() != 1) {
			float alpha = imagen.canvasRenderer.GetAlpha();
			imagen.canvasRenderer.SetAlpha (alpha);
			imagen.CrossFadeAlpha (1f, 0.1f, false); 
		}

		// Random.Range(0, 10) yields 0–9, and only cases 0–4 act.
		int _opcionEntreEspera = Random.Range( 0, 10);
		switch (_opcionEntreEspera) {
		case 0: 
			imagen.canvasRenderer.SetAlpha (1f);
		imagen.CrossFadeAlpha (1f, 0.4f, false); 
		break;

		case 1: 
			imagen.canvasRenderer.SetAlpha (1f);
			imagen.CrossFadeAlpha (0.6f, 0.3f, false); 
			break;

		case 2: 
			imagen.canvasRenderer.SetAlpha (1f);
			imagen.CrossFadeAlpha (0.7f, 0.2f, false); 
			break;

		case 3: 
			imagen.canvasRenderer.SetAlpha (1f);
			imagen.CrossFadeAlpha (1f, 0.1f, false); 
			break;

		case 4: 
			imagen.canvasRenderer.SetAlpha (1f);
			imagen.CrossFadeAlpha (0.6f, 0.1f, false); 
			break;
		}

	}
}
