/*
 * Each time the object is enabled, shows the background sprite at the index given by the current
 * language. Awake runs before the first OnEnable, so imagen is already set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImagenIdioma : MonoBehaviour {

	private Image imagen;
    public Sprite[] spriteFondo;

	void Awake () {
        imagen = GetComponent<Image>();
	}

    void OnEnable()
    {
        imagen.sprite = spriteFondo[VariablesGlobales.idioma];
    }
}
