/*
 * Shows a damage overlay for one second whenever IniciarIntermitente runs, after which
 * CancelarIntermitente hides it. With _borde it uses sprite 0, and Update SmoothSteps alpha from 1
 * to 0 over 0.5 s. With _fade it uses sprite 1 and drains alpha by frame time, starting from 0.4.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImagenDaño : MonoBehaviour
{
	bool fade;
	public Image imagen;
	public Sprite[] spriteImagen;
	float t;
	float startTime;
	public bool _borde;
	public bool _fade;

	void Start ()
	{
		if (_borde) {
			imagen.sprite = spriteImagen [0];
		} else if (_fade) {
			imagen.sprite = spriteImagen [1];
		}

	

	} //fin Start
	
	void Awake()
	{
		fade = false;
	} //fin Awake

	void IniciarIntermitente(){

		if (_borde) {
			t = 2;

		} else if (_fade) {
			t = 0.4f;

		}
	
		imagen.color = new Color (1f, 1f, 1f, 1f);
	
		startTime = Time.time;


		imagen.enabled = true;
		fade = true;


		Invoke ("CancelarIntermitente", 1f);
	
	} //fin IniciarIntermitente


	void Update ()
	{

		if (fade) {
			if (_borde) {


				// This local t is the 0-1 progress over 0.5 s; for example, 0.25 s elapsed gives
				// 0.5 and an alpha of 0.5.
				float t = (Time.time - startTime) / 0.5f;

				imagen.color = new Color (1f, 1f, 1f, Mathf.SmoothStep (1f, 0f, t));
			} else if (_fade) {

				if (imagen.color.a != 0) {

					// Alpha starts from the field t (0.4) and falls one unit per second of frame
					// time.
					t -= Time.deltaTime;
					imagen.color = new Color (1f, 1f, 1f, t);
				}
			}



		} 


	} // fin Update



	void CancelarIntermitente(){

		imagen.enabled = false;
		fade = false;
	
	} //fin CancelarIntermitente
	
}
