/*
 * Drives Mambo's speech sprite and animator through a fixed timeline that starts in Awake: four
 * lines, each shown for 3 to 4 seconds with pauses between them. After the first line it sends
 * Bocadillo1 to every object in bocadillo, which starts their own reply sequences. About 35
 * seconds in (2+4+6+3+6+3+6+3+2), it sends FinPoblado to the parent object.
 */
using UnityEngine;
using System.Collections;

public class BocadilloManagerMambo : MonoBehaviour {
//gestiona la comunicación entre Mambo y los demás bocadillos del poblado

	public Sprite[] bocadilloSpriteSP;
	public Sprite[] bocadilloSpriteIN;
	public SpriteRenderer SPR;
	public Sprite[] bocadilloSprite;
	private Animator animador;
	public GameObject[] bocadillo;

	void Awake () {
		animador = GetComponent<Animator>();
		// The copy length comes from the Spanish array, so the English array must be at least as
		// long, and both need at least four sprites because indices 0 to 3 are read below.
		bocadilloSprite = new Sprite[bocadilloSpriteSP.Length];
		if (VariablesGlobales.idioma == 0){
			for (int n = 0; n < bocadilloSprite.Length; n++){
				bocadilloSprite[n] = bocadilloSpriteSP[n];
			}
		} else {
			for (int n = 0; n < bocadilloSprite.Length; n++){
				bocadilloSprite[n] = bocadilloSpriteIN[n];
			}
		}
		StartCoroutine(Conversacion());
	}

	/// <summary>
	/// Runs between lines: it hides the bubble and switches the animator from conversation back to
	/// idle.
	/// </summary>
	void LimpiarSprite(){
		SPR.sprite = null;
		animador.SetBool("conversacion", false);
		animador.SetBool("idle", true);
	}

	IEnumerator Conversacion () {
		yield return new WaitForSeconds(2f);
		animador.SetBool("idle", false);
		SPR.sprite = bocadilloSprite[0];
		animador.SetBool("conversacion", true);
		yield return new WaitForSeconds(4f);
		for (int n = 0; n < bocadillo.Length; n++){
			bocadillo[n].SendMessage("Bocadillo1");
		}
		LimpiarSprite();
		yield return new WaitForSeconds(6f);
		animador.SetBool("idle", false);
		animador.SetBool("conversacion", true);
		SPR.sprite = bocadilloSprite[1];
		yield return new WaitForSeconds (3f);
		LimpiarSprite();
		yield return new WaitForSeconds(6f);
		animador.SetBool("idle", false);
		animador.SetBool("conversacion", true);
		SPR.sprite = bocadilloSprite[2];
		yield return new WaitForSeconds (3f);
		LimpiarSprite();
		yield return new WaitForSeconds(6f);
		animador.SetBool("idle", false);
		animador.SetBool("sorprendido", true);
		SPR.sprite = bocadilloSprite[3];
		yield return new WaitForSeconds (3f);
		LimpiarSprite();
		yield return new WaitForSeconds(2f);
		transform.parent.SendMessage("FinPoblado");
	}
}
