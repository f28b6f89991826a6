/*
 * While Time.timeScale is 0, steps a UI Image through spriteImagen by adding a fixed 0.02 each
 * frame, since scaled time is frozen, then wraps to the first sprite.
 */
using UnityEngine;

public class AnimacionPausa : MonoBehaviour {
	private UnityEngine.UI.Image imagen;
	public Sprite[] spriteImagen;
	public float secuenciaTime = 0.3f;
	private float tiempo;
	private int n;

	void Awake () {
		imagen = GetComponent <UnityEngine.UI.Image> ();
		
		tiempo = 0f;
		n = 0;
	}
	
	void Update () {
		if (Time.timeScale == 0) {
			tiempo += 0.02f;
			if (tiempo > secuenciaTime) {
				imagen.sprite = spriteImagen [n];

				tiempo = 0;
				if (n < spriteImagen.Length - 1) {
					n += 1;
				} else {
					n = 0;
				}
			}
		}
	}
}
