/*
 * Plays a bridge's explosion when Explosion is called: sound and animation start, the bullet
 * collider and this collider switch on, listed enemies are rerouted, and the visible objects
 * change. One second later the sprite's sorting order drops.
 */
using UnityEngine;

public class PuenteTramo5 : MonoBehaviour {

	Animator animadorPuente;
	Collider2D colider;
	public GameObject[] objeto;
	public GameObject[] enemysAltWay;
	public GameObject coliderBullet;
	public float timeAnimation = 1.2f;
	SpriteRenderer SPR;

	void Awake()
	{
		animadorPuente = GetComponent<Animator> ();
		colider = GetComponent<Collider2D> ();
		SPR = GetComponent <SpriteRenderer> ();
	}

	void Explosion()
	{
		GetComponent<AudioSource> ().Play ();

		animadorPuente.SetBool ("explosion", true);

		coliderBullet.SetActive (true);

		colider.enabled = true;

		for (int i = 0; i < enemysAltWay.Length; i++) {

			enemysAltWay [i].SendMessage ("AlternativoWaypoint");
		}

		// The first three entries are hidden and all later ones shown; with five objects, indexes
		// 0 to 2 go off and 3 to 4 come on.
		for (int i = 0; i < objeto.Length; i++) {

			if (i < 3) {

				objeto [i].SetActive (false);
			} else {

				objeto [i].SetActive (true);
			}
		}

		Invoke ("BajarCapa", 1f);
	}

	void BajarCapa()
	{

		SPR.sortingOrder = 12;
	}
}
