/*
 * Grenade warning marker. After tiempo seconds it hides its sprite and spawns the explosion prefab
 * altura units above itself. 0.6 seconds later it stops its own animator, shows spriteImage as
 * ashes and moves up by altura to sit where the explosion was.
 */
using UnityEngine;

public class GranadaAlerta : MonoBehaviour {
	public Animator explosionPrefabs;
	public Sprite spriteImage;

	public float altura;
	public float tiempo;
	// Use this for initialization
	void Awake () {
	Invoke ("instanciarExplosion",tiempo);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void instanciarExplosion(){
		GetComponent<SpriteRenderer>().enabled = false;
		Instantiate (explosionPrefabs,new Vector3(transform.position.x,transform.position.y + altura,0) , Quaternion.identity); 
		Invoke ("spriteCenizas", 0.6f);
	}

	void spriteCenizas(){
		GetComponent<Animator>().enabled=false;
		GetComponent<SpriteRenderer>().enabled=true;
		GetComponent<SpriteRenderer> ().sprite = spriteImage;
		transform.position = new Vector3 (transform.position.x, transform.position.y + altura, 0);
	}
}
