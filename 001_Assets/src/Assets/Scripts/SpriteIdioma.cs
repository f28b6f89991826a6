/*
 * Shows one of two language sprites, on a UI Image or a SpriteRenderer depending on _Image. Index
 * 0 is used when VariablesGlobales.idioma is 0, and index 1 for any other value. With
 * _intermitente set, visibility toggles every 1.5 s starting visible; otherwise a single toggle
 * just makes it visible. ApagarObjeto and ApagarEsteObjeto stop the blinking and deactivate the
 * parent or this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteIdioma : MonoBehaviour {

	private Image imagen;
	private SpriteRenderer SPR;

	public Sprite[]rotuloSprite;
	public bool _intermitente;

	bool intermitente;

	public bool _Image=true;

	// Use this for initialization
	void Start () {

		if (_Image) {
			imagen = GetComponent<Image>();

		} else {

			SPR = GetComponent<SpriteRenderer> ();
		}

		// Reset before the first toggle so that toggle turns the renderer on.
		intermitente = false;

        if (VariablesGlobales.idioma == 0)
			{
			if (_Image) {
				imagen.sprite = rotuloSprite [0];
			} else {
				SPR.sprite = rotuloSprite [0];
			}
			} 
			else {
			if (_Image) {
				imagen.sprite = rotuloSprite [1];
			} else {
				SPR.sprite = rotuloSprite [1];
			}

			}

		

		if(_intermitente)
			InvokeRepeating ("ImagenIntermitente", 0.0f, 1.5f);
		else
			ImagenIntermitente();



    }


	void ImagenIntermitente()
	{
		intermitente = !intermitente;

		if (intermitente)
		{ 
			if (_Image) {
				imagen.enabled = true;
			} else {
				SPR.enabled = true;
			}
		}
		else
		{
			if (_Image) {
				imagen.enabled = false;
			} else {
				SPR.enabled = false;
			}
		}
	
	}

	void ApagarObjeto(){
		CancelInvoke ("ImagenIntermitente");
		intermitente = false;
		transform.parent.gameObject.SetActive(false); 
	}

    void ApagarEsteObjeto()
    {
        CancelInvoke("ImagenIntermitente");
        intermitente = false;
        gameObject.SetActive(false);
    }
}
