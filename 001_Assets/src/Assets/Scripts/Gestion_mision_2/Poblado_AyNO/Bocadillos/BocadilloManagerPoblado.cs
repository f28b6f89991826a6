/*
 * Controls one villager's speech bubble. After Awake it blinks the first sprite on and off at a
 * random rate until Bocadillo1 arrives. Bocadillo1 stops the blinking and starts a timed sequence
 * of randomly chosen lines. During that sequence the villager sends Depre and later Desesperada to
 * its parent object, so the parent reacts in step with the dialogue.
 */
using UnityEngine;
using System.Collections;

public class BocadilloManagerPoblado : MonoBehaviour {
//gestiona el estado de los bocadillos de los personajes y la comunicación con los muelles
	public Sprite[] bocadilloSpriteSP;
	public Sprite[] bocadilloSpriteIN;

	private SpriteRenderer SPR;
	public Sprite[] bocadilloSprite;
	private bool interruptor;
	private float intervalo;
	private GameObject padre;

	void Awake () {
		bocadilloSprite = new Sprite[bocadilloSpriteSP.Length];
		SPR = GetComponent<SpriteRenderer>();
		padre = transform.parent.gameObject;
		if (VariablesGlobales.idioma == 0){
			for (int n = 0; n < bocadilloSprite.Length; n++){
				bocadilloSprite[n] = bocadilloSpriteSP[n];
			}
		} else {
			for (int n = 0; n < bocadilloSprite.Length; n++){
				bocadilloSprite[n] = bocadilloSpriteIN[n];
			}
		}
		// The interval is chosen once per object, between 1 and 2.5 seconds, so villagers blink
		// out of step with each other; the first toggle comes after 1 second.
		intervalo = Random.Range(1f, 2.5f);
		interruptor = false;
		Bocadillo0();
		InvokeRepeating("ParpadeoBocadillo", 1f, intervalo);
	}

	void ParpadeoBocadillo () {
		interruptor = !interruptor;
		if (interruptor){
			SPR.enabled = true;
		} else {
			SPR.enabled = false;
		}
	}

	void LimpiarSprite(){
		SPR.sprite = null;
	}

	void Bocadillo0(){
		SPR.sprite = bocadilloSprite[0];
	}

	void Bocadillo1(){
		CancelInvoke("ParpadeoBocadillo");
		StartCoroutine(Conversacion());
	}

	IEnumerator Conversacion () {
		SPR.enabled = true;
		LimpiarSprite();
		yield return new WaitForSeconds(3f);
		// Integer Random.Range excludes its upper bound, giving 1 to 6 here, and 7 or 8 and 10 or
		// 11 below. With fixed index 9 for "Bocadillos Poblado 1", the sprite array needs at least
		// 12 entries.
		int opcion = Random.Range(1, 7);
		SPR.sprite = bocadilloSprite[opcion];
		padre.SendMessage("Depre");
		yield return new WaitForSeconds(4f);
		LimpiarSprite();
		yield return new WaitForSeconds(4f);
		if (gameObject.name == "Bocadillos Poblado 1"){
			SPR.sprite = bocadilloSprite[9];
		} else {
			int opcion2 = Random.Range(7, 9);
			SPR.sprite = bocadilloSprite[opcion2];
		}
		yield return new WaitForSeconds(3f);
		LimpiarSprite();
		yield return new WaitForSeconds(6f);
		int opcion3 = Random.Range(10, 12);
		SPR.sprite = bocadilloSprite[opcion3];
		padre.SendMessage("Desesperada");
		yield return new WaitForSeconds(3f);
		LimpiarSprite();
	}
}
