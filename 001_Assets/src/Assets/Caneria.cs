/*
 * On ExplosionPuerta, raises the pipe's sprite to sorting order 115 and waits animationTime. It
 * then starts the explosion animation, disables the collider, moves the sprite to order 210 and
 * stops the Animator 3 s later.
 */
using UnityEngine;
using System.Collections;

public class Caneria : MonoBehaviour {
	
	private Animator animador;
	private Collider2D _collider;
	public float animationTime = 0f;
	private SpriteRenderer spriteRenderer;
	
	void Awake(){
		spriteRenderer = GetComponent<SpriteRenderer>();
		_collider = GetComponent<Collider2D>();
		animador = GetComponent<Animator>();
	}
	
	void ExplosionPuerta(){
		StartCoroutine(_ExplosionPuerta());
	}
	
	IEnumerator _ExplosionPuerta(){
		spriteRenderer.sortingOrder = 115;
		yield return new WaitForSeconds(animationTime);
		animador.SetBool("explosion", true);
		_collider.enabled = false;
		Invoke("PararAnimador", 3.0f);
		spriteRenderer.sortingOrder = 210;
	}
	
	void PararAnimador(){
		animador.enabled = false;
	}
}
