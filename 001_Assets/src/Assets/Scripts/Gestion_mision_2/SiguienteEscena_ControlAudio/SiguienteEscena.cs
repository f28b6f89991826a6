using UnityEngine;

public class SiguienteEscena : MonoBehaviour {
	//Pasado el tiempo indicado se funde la imagen y el audio y automáticamente se cargará la escena siguiente
	public string siguienteEscena; //Variable que almacena en el Inspector la siguiente escena a mostrar
	public float tiempo; //Variable que almacena en el Inspector el tiempo que tardará el sistema en saltar a la siguiente escena
	private bool hecho;
	public GameObject sceneFade;

	void Start (){
		// hecho can be set after Invoke because Saltar never runs before this method returns.
		Invoke("Saltar", tiempo);
		hecho = false;
	}

	void Update (){
		if (hecho){
			if (AudioListener.volume > 0) {
				// Drops by 0.5 per second, so a volume of 1 reaches 0 in the 2 s before
				// CargarEscena. AudioListener.volume is global, and nothing here sets it back for
				// the next scene.
				AudioListener.volume -= Time.deltaTime / 2;
			}
		}
	}

	void Saltar () {
		hecho = true;
		sceneFade.SendMessage("FadeOut");
		Invoke("CargarEscena", 2);
	}

	void CargarEscena(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(siguienteEscena);
	}
}
