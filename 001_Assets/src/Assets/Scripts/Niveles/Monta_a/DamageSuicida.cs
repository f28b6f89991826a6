using UnityEngine;

/// <summary>
/// Damage trigger on a child of the suicide enemy; it kills the player only while Activo(true) is
/// in effect.
/// </summary>
public class DamageSuicida : MonoBehaviour {

	GameObject suicida;
	SpriteRenderer SPRSuicida;
	GameObject player;
	bool activo;
	// Use this for initialization
	void Start () {
		suicida = transform.parent.gameObject;
		SPRSuicida = suicida.GetComponent<SpriteRenderer> ();
		player = GameObject.FindWithTag ("Player");

	}
	

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player"&& activo) {
			player.SendMessage ("muertePlayer");
			Invoke ("ComprobarPlayerDead", 0.3f);
		}
	}

	//comprobacion playerdead por si es inmortal y dejar de pulsar el boton
	void ComprobarPlayerDead(){
		// If the player really died, the suicide is drawn above him at order 112.
		if (PlayerPcAnimationManager._muerte)
			SPRSuicida.sortingOrder = 112;//incrementa el sorting layer del suicida sobre el player
	}

	void Activo(bool result){
		activo = result;
	}
}
