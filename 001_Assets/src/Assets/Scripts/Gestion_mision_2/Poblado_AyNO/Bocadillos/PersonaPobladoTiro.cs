using UnityEngine;

public class PersonaPobladoTiro : MonoBehaviour {
//contiene las animaciones y sprites de los personajes del momento de disparar
	private Animator pobladoAnimator;
	private GameObject pobladoManager;
	private bool hecho;
	private bool capado;

	void Awake(){
//estado inicial de las variables y componentes
		pobladoManager = transform.parent.gameObject;
		pobladoAnimator = pobladoManager.GetComponent<Animator>();
		hecho = false;
		capado = false;
	}
//cuando recibe un disparo, detecta de cual de los 5 puntos de contacto disponibles viene y le manda la señal al PobladoManager para activar el disparo y
 	//la reacción de los demás personajes
	void OnTriggerEnter2D(Collider2D other){
		// The bullet is destroyed only when a hit is accepted. While hecho is set, bullets pass
		// through.
		if (other.tag == "Bullet"){
			if(!hecho){
				Destroy(other.gameObject);
				hecho = true;
				Accion();
			}
		}
	}
	/// <summary>
	/// Once capado is set, a hit still sets hecho but does nothing else. HechoFalse is never
	/// scheduled in that case, so this person ignores every later bullet.
	/// </summary>
	void Accion(){
		if (!capado){
			pobladoManager.SendMessage("DisparoRecibidoOn");
			// The name must match exactly. Any other name still pauses the bubbles and pulses
			// "tiro", but sets no animation and no bubble. Persona 0 sends 5, which BocadilloTiro
			// maps to bubble 0.
			switch (gameObject.name){
				case "Persona 0":
					pobladoAnimator.SetFloat("animacion", 0);
					pobladoManager.SendMessage("BocadilloTiro", 5);
					break;
				case "Persona 1":
					pobladoAnimator.SetFloat("animacion", 1);
					pobladoManager.SendMessage("BocadilloTiro", 1);
					break;
				case "Persona 2":
					pobladoAnimator.SetFloat("animacion", 2);
					pobladoManager.SendMessage("BocadilloTiro", 2);
					break;
				case "Persona 3":
					pobladoAnimator.SetFloat("animacion", 3);
					pobladoManager.SendMessage("BocadilloTiro", 3);
					break;
				case "Persona 4":
					pobladoAnimator.SetFloat("animacion", 4);
					pobladoManager.SendMessage("BocadilloTiro", 4);
					break;
				default:
					break;
			}
			pobladoAnimator.SetBool("tiro", true);
			// Setting "tiro" true and clearing it 0.1 s later gives a single trigger pulse. The
			// same person can be hit again after 5 s.
			Invoke("TiroFalse", 0.1f);
			Invoke("HechoFalse", 5);
		}
//carga una animación de los poseibles y un sprite corespondiente a una especie de bocadillo de ayuda
		
	}

	void TiroFalse () {
		pobladoAnimator.SetBool("tiro", false);
	}

	void HechoFalse () {
		hecho = false;
	}

	void CaparAccion(){
		capado = true;
	}
}
