/*
 * Once HechoTrue is called, Update sets the sprite to black with an alpha equal to the accumulated
 * time, so it goes from transparent to opaque over about one second. Meanwhile, 0.4 seconds after
 * the call, every gameOver object is activated and the animator's gameOver flag is set.
 */
using UnityEngine;

public class ActorMuerteCamara : MonoBehaviour {
	public GameObject[] gameOver;
	private SpriteRenderer SPR;
	private Animator animador;
	private float tiempo;
	private bool hecho;
	
	void OnEnable () {
		SPR = GetComponent<SpriteRenderer>();
		animador = GetComponent<Animator>();
		hecho = false;
	}

	void HechoTrue(){
		hecho = true;
		Invoke("ActivarGameOver",0.4f);
	}

	void ActivarGameOver(){
		for (int n = 0; n < gameOver.Length;n++){
			gameOver[n].SetActive(true);
		}
		animador.SetBool("gameOver", true);
	}

	void Update () {
		if (hecho){
			if (SPR.color.a < 1){
				tiempo = tiempo + Time.deltaTime;
				SPR.color = new Color(0,0,0,tiempo);
			}
		}
	}
}
