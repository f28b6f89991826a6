using UnityEngine;

public class IntroManager : MonoBehaviour {
	public Transform camara;
	public Transform barca;
	public float speed = 1f;
	public float speedBarca = 3f;
	public GameObject olas1;
	public GameObject olas2;
	bool camaraStop;
	bool olas;

	public GameObject logo;
	public GameObject tituloMambo;

	public GameObject[] rotulo1;
	public GameObject[] rotulo2;
	public Animator desplazarTituloAnimator;

	float contador;

	public AudioSource lanchaAudio;

	void Awake () {
		contador = 0;
		camaraStop = false;
		olas = false;
		// Alternates the two wave objects every 0.5 s.
		InvokeRepeating ("Olas", 0.5f, 0.5f);

		//Si el audio está desactivado inicia el Nivel con audio en 0
		if (!VariablesGlobales.audioIn) {
			AudioListener.volume = 0;
		} 

		Invoke ("Lancha", 7.2f);
	}
	void Lancha () {
		lanchaAudio.Play ();
	}
	void Olas () {
		olas = olas ? false : true;

		if (olas) {
			olas1.SetActive (true);
			olas2.SetActive (false);
		} else {
			olas1.SetActive (false);
			olas2.SetActive (true);
		}
	}
	//Movimiento vertical de la camara y la barca, logo, título y rótulos según el tiempo
	void Update () {
		contador += Time.deltaTime;

		if (!camaraStop) {
			camara.Translate (Vector2.up * Time.deltaTime * speed);
		}
		// The boat keeps moving after the camera stops.
		barca.Translate (Vector2.up * Time.deltaTime * speedBarca);

		//Logo
		if (contador > 1f && contador < 2.5) {
			if(logo) logo.SetActive (true);
		} else {
			if(logo) logo.SetActive (false);
		}

		//Rótulo 1
		if (contador > 3.5f && contador < 5.5) {
			// rotulo1 and rotulo2 need one entry for each idioma value.
			if(rotulo1[VariablesGlobales.idioma]) rotulo1[VariablesGlobales.idioma].SetActive (true);
		} else {
			if(rotulo1[VariablesGlobales.idioma]) rotulo1[VariablesGlobales.idioma].SetActive (false);
		}

		//Título
		if (contador > 6.50f) {
			tituloMambo.SetActive (true);
			Invoke ("Rotulo2", 1);
		}
	}
	void Rotulo2 () {
		rotulo2[VariablesGlobales.idioma].SetActive (true);
		Invoke ("SoltarRotulo", 1f);
	}
	void SoltarRotulo () {
		desplazarTituloAnimator.SetBool ("desplazar", true);
	}
	//Cuando la barca entra en el trigger se para la camara
	void OnTriggerEnter2D (Collider2D other) {
		// A 2D trigger tagged "Caida" stops the camera.
		if (other.tag == "Caida") {
			camaraStop = true;
		}
	}
}
