/*
 * Any key press fades the scene out and loads levelName two seconds later; master volume is muted
 * at Start when audio is off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InterrumpirScena : MonoBehaviour {

	public string levelName;
	public GameObject sceneFade;
	private bool hecho;


	void Start(){
		if (VariablesGlobales.audioIn == false) {
			AudioListener.volume = 0F;
		}		

	}//void-[CERRADA]


	void Awake(){
		hecho = false;
	}


	void Update(){

		if(Input.anyKey && !hecho){
			sceneFade.SendMessage ("FadeOut", 2F);
			Invoke ("CargarNivel", 2F);
			hecho = true;
		}

		// From full volume 1, subtracting deltaTime/2 each frame reaches 0 after about two
		// seconds, in step with the load.
		if (hecho && AudioListener.volume > 0F)
			AudioListener.volume -= Time.deltaTime / 2F;

	}

	void CargarNivel(){


		SceneManager.LoadScene (levelName);

	}//void-[CERRADA]

}//[CERRADA]
