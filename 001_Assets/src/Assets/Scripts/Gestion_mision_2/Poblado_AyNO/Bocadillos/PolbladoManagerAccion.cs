/*
 * Runs the village scene's remaining bubbles and Mambo's scripted exchange. Before the scene
 * starts, each bubble blinks and plays a random cry on its own timer. A shot pauses this for 4
 * seconds and shows a random caption on the bubble mapped to the shot person. Accion cancels the
 * timers and starts AccionOn, a 35-second timeline that any key can cut short once 3 seconds have
 * passed. FinPoblado, Depre and Desesperada are sent with SendMessage to this same object, so
 * another component on it must handle them.
 */
using UnityEngine;
using System.Collections;

public class PolbladoManagerAccion : MonoBehaviour {
//gestiona el resto de las animaciones de el poblado

	public GameObject[] bocadillo;
	public SpriteRenderer[] SPRBocadillo;
	private float intervalo;
	private bool accion;
	private bool intermitente0;
	private bool intermitente1;
	private bool intermitente2;
	/// <summary>
	/// While this is true, the blink methods do nothing. A shot sets it for 4 seconds, and once
	/// hecho is true DisparoRecibidoOff no longer clears it.
	/// </summary>
	private bool bocadilloOffPorTiro;
	public Sprite[] globosSP;
	public Sprite[] globosIN;
	public Sprite[] globos;
	public Animator actorMamboAnimator;
	public SpriteRenderer SPRBocadiiloMambo;
	public AudioSource cabezazoAudio;
	public AudioSource auxilioAudioBocadillo1;
	public AudioSource auxilioAudioBocadillo2;
	public AudioSource auxilioAudioBocadillo3;
	public AudioClip[] auxilioGrito;
	public GameObject sangrePozo;
	public Sprite[] imagenTiroES;
	public Sprite[] imagenTiroIN;
	public Sprite[] imagenTiro;
	public Sprite imagenAuxilio;
	public float repeat = 0.5f;
	private GameObject camara;

	public GameObject saltarAnimation;
	/// <summary>
	/// True while a key press may skip the scene: from 3 seconds into AccionOn until the timeline
	/// ends or is skipped.
	/// </summary>
	private bool _saltarAnimation;
	/// <summary>
	/// Set once the scene is over, either by the skip or by the last step of AccionOn; every later
	/// step of AccionOn checks it and then changes nothing.
	/// </summary>
	private bool hecho;

	void Awake () {
		if(VariablesGlobales.idioma == 0){
			globos = globosSP;
			imagenTiro = imagenTiroES;
		} else {
			globos = globosIN;
			imagenTiro = imagenTiroIN;
		}
		accion = false;
		hecho = false;
		_saltarAnimation = false;
		// Method names are built from the index and only BocadilloIntermitente0 to 2 exist, so
		// bocadillo is expected to hold three entries. Each entry gets its own random interval
		// between 2.5 and 3.6 seconds.
		if (!accion){
			for (int n = 0; n < bocadillo.Length; n++){
				intervalo = Random.Range (2.5f, 3.6f);
				InvokeRepeating("BocadilloIntermitente" + n, 0.2f, intervalo);
			}
		}
		bocadilloOffPorTiro = false;
		camara = GameObject.FindWithTag("MainCamera");
	}

	void Update (){
		if (_saltarAnimation){
			// Input.anyKey also counts mouse buttons, so a click skips the scene too.
			if(Input.anyKey){
				actorMamboAnimator.SetBool("conversacion", false);
				actorMamboAnimator.SetBool("idle", true);
				SPRBocadiiloMambo.sprite = null;
				CancelInvoke("CabezazoAudio");
				Rifle2D._clickDisparoActive = true;
				cabezazoAudio.loop = false;
				cabezazoAudio.Stop();
				SendMessage("FinPoblado");
				camara.SendMessage("MostrarPuntero");
				if (saltarAnimation.activeInHierarchy){
					saltarAnimation.SetActive(false);
				}
				for (int n = 0; n < bocadillo.Length; n++){
					intervalo = Random.Range (2.5f, 3.6f);
					bocadilloOffPorTiro = true;
					CancelInvoke("BocadilloIntermitente" + n);
					bocadillo[n].GetComponent<SpriteRenderer>().sprite = null;
				}
				GetComponent<BoxCollider2D>().enabled = false;
				_saltarAnimation = false;
				hecho = true;
			}
		}
	}

	void BocadilloIntermitente0 () {
		if (!bocadilloOffPorTiro){
			if (gameObject.activeInHierarchy){
				// Any clip from 0 to Length-1 can be picked, and a clip plays on every tick, while
				// the bubble itself alternates between visible and hidden.
				int n = Random.Range (0, auxilioGrito.Length);
				auxilioAudioBocadillo1.clip = auxilioGrito[n];
				auxilioAudioBocadillo1.Play();
				intermitente0 = !intermitente0;
				if (intermitente0){
					bocadillo[0].SetActive(true);
				} else {
					bocadillo[0].SetActive(false);
				}
			}
		}
	}

	void BocadilloIntermitente1 () {
		if (!bocadilloOffPorTiro){
			if (gameObject.activeInHierarchy){
				int n = Random.Range (0, auxilioGrito.Length);
				auxilioAudioBocadillo2.clip = auxilioGrito[n];
				auxilioAudioBocadillo2.Play();
				intermitente1 = !intermitente1;
				if (intermitente1){
					bocadillo[1].SetActive(true);
				} else {
					bocadillo[1].SetActive(false);
				}
			}
		}
	}

	void BocadilloIntermitente2 () {
		if (!bocadilloOffPorTiro){
			if (gameObject.activeInHierarchy){
				int n = Random.Range (0, auxilioGrito.Length);
				auxilioAudioBocadillo3.clip = auxilioGrito[n];
				auxilioAudioBocadillo3.Play();
				intermitente2 = !intermitente2;
				if (intermitente2){
					bocadillo[2].SetActive(true);
				} else {
					bocadillo[2].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Pauses the blink cycle for 4 seconds; DisparoRecibidoOff then restores it.
	/// </summary>
	void DisparoRecibidoOn () {
		bocadilloOffPorTiro = true;
		Invoke ("DisparoRecibidoOff", 4f);
	}

	/// <summary>
	/// Hides every bubble and resets its sprite to the help image for the next blink, so
	/// SPRBocadillo must be at least as long as bocadillo. Blinking resumes only if the scene has
	/// not ended.
	/// </summary>
	void DisparoRecibidoOff () {
		for (int n = 0; n < bocadillo.Length; n++){
			SPRBocadillo[n].sprite = imagenAuxilio;
			bocadillo[n].SetActive(false);
		}
		if (!hecho){
			bocadilloOffPorTiro = false;
		}
	}

	/// <summary>
	/// Maps the person number to a bubble: 5 and 1 use bubble 0, 2 uses bubble 1, and 3 and 4 use
	/// bubble 2; any other value does nothing. For example, 3 calls BocadilloTiroAccion(2).
	/// </summary>
	void BocadilloTiro (int persona){
		switch (persona){
			case 5:
				BocadilloTiroAccion(0);
				break;
			case 1:
				BocadilloTiroAccion(0);
				break;
			case 2:
				BocadilloTiroAccion(1);
				break;
			case 3:
				BocadilloTiroAccion(2);
				break;
			case 4:
				BocadilloTiroAccion(2);
				break;
			default:
				break;
		}
	}

	void BocadilloTiroAccion (int numero){
		int n = Random.Range(0, imagenTiro.Length);
		bocadillo[numero].SetActive(true);
		SPRBocadillo[numero].sprite = imagenTiro[n];
	}

	void Accion () {
		// With no argument, CancelInvoke stops every pending Invoke on this component, which
		// includes the three blink timers and any pending DisparoRecibidoOff.
		CancelInvoke();
		accion = true;
		StartCoroutine(AccionOn());
		for (int n = 0; n < bocadillo.Length; n++){
			SPRBocadillo[n].sprite = null;
			bocadillo[n].SetActive(true);
		}
		camara.SendMessage("OcultarPuntero");
	}

	void CabezazoAudio () {
		cabezazoAudio.Play();
	}

	IEnumerator AccionOn () {
		// Every step below checks hecho, so after a skip the coroutine keeps waiting but changes
		// nothing. Steps run at 3, 4.5, 6.5, 8.5, 10 and 13 seconds and so on, ending at 35
		// seconds.
		yield return new WaitForSeconds (3f);
		if (!hecho){
			// From here on, shooting is turned off and the skip prompt is shown.
			Rifle2D._clickDisparoActive = false;
			saltarAnimation.SetActive(true);
			_saltarAnimation = true;
			SPRBocadiiloMambo.sprite = null;
			actorMamboAnimator.SetBool("grito", false);
			actorMamboAnimator.SetBool("idle", true);
		}
		yield return new WaitForSeconds (1.5f);
		if (!hecho){
			SendMessage("Depre");
			SPRBocadillo[0].sprite = globos[0];
			SPRBocadillo[1].sprite = globos[1];
		}
		yield return new WaitForSeconds (2f);
		if (!hecho){
			actorMamboAnimator.SetBool("idle", false);
			actorMamboAnimator.SetBool("sorprendido", true);
			for (int n = 0; n < bocadillo.Length; n++){
				SPRBocadillo[n].sprite = null;
			}
			SPRBocadillo[2].sprite = globos[2];
		}
		yield return new WaitForSeconds (2f);
		if (!hecho){
			SPRBocadillo[2].sprite = null;
		}
		yield return new WaitForSeconds (1.5f);
		if (!hecho){
			// Starts at once and repeats every "repeat" seconds (0.5 by default) until the scene
			// is skipped or reaches its last step.
			InvokeRepeating("CabezazoAudio",0,repeat);
			sangrePozo.SetActive(true);
			actorMamboAnimator.SetBool("sorprendido", false);
			actorMamboAnimator.SetBool("idle", true);
			actorMamboAnimator.SetBool("conversacion", true);
			actorMamboAnimator.SetBool("idle", false);
			SPRBocadiiloMambo.sprite = globos[3];
			SendMessage("Desesperada");
		}
		yield return new WaitForSeconds (3f);
		if (!hecho){
			actorMamboAnimator.SetBool("conversacion", false);
			actorMamboAnimator.SetBool("idle", true);
			SPRBocadiiloMambo.sprite = null;
		}
		yield return new WaitForSeconds (1.5f);
		if (!hecho){
			SPRBocadillo[1].sprite = globos[4];
		}
		yield return new WaitForSeconds (2f);
		if (!hecho){
			SPRBocadillo[1].sprite = null;
		}
		yield return new WaitForSeconds (1.5f);
		if (!hecho){
			actorMamboAnimator.SetBool("idle", false);
			actorMamboAnimator.SetBool("conversacion", true);
			SPRBocadiiloMambo.sprite = globos[5];
		}
		yield return new WaitForSeconds (3f);
		if (!hecho){
			actorMamboAnimator.SetBool("conversacion", false);
			actorMamboAnimator.SetBool("idle", true);
			SPRBocadiiloMambo.sprite = null;
		}
		yield return new WaitForSeconds (1.5f);
		if (!hecho){
			SPRBocadillo[1].sprite = globos[6];
		}
		yield return new WaitForSeconds (2f);
		if (!hecho){
			SPRBocadillo[1].sprite = null;
		}
		yield return new WaitForSeconds (1.5f);
		if (!hecho){
			actorMamboAnimator.SetBool("idle", false);
			actorMamboAnimator.SetBool("conversacion", true);
			SPRBocadiiloMambo.sprite = globos[7];
		}
		
		yield return new WaitForSeconds (3f);
		if (!hecho){
			actorMamboAnimator.SetBool("conversacion", false);
			actorMamboAnimator.SetBool("idle", true);
			SPRBocadiiloMambo.sprite = null;
			SPRBocadillo[1].sprite = globos[8];
		}
		yield return new WaitForSeconds (1.5f);
		if (!hecho){
			SPRBocadillo[1].sprite = null;
		}
		yield return new WaitForSeconds (1.5f);
		if (!hecho){
			actorMamboAnimator.SetBool("idle", false);
			actorMamboAnimator.SetBool("conversacion", true);
			// globos is read up to index 9, so it needs at least ten sprites.
			SPRBocadiiloMambo.sprite = globos[9];
		}
		yield return new WaitForSeconds (3f);
		if (!hecho){
			actorMamboAnimator.SetBool("conversacion", false);
			actorMamboAnimator.SetBool("idle", true);
			SPRBocadiiloMambo.sprite = null;
			// Final step, 35 seconds after Accion: it stops the repeating sound, returns control
			// through FinPoblado, shows the pointer and turns shooting back on.
			CancelInvoke("CabezazoAudio");
			cabezazoAudio.enabled = false;
			SendMessage("FinPoblado");
			camara.SendMessage("MostrarPuntero");
			if (saltarAnimation.activeInHierarchy){
				saltarAnimation.SetActive(false);
			}
			_saltarAnimation = false;
			Rifle2D._clickDisparoActive = true;
			hecho = true;
		}
	}
}
