/*
 * Runs the main menu. It shows the Spanish or English play, credits and exit entries, switches to
 * a difficulty panel when play is chosen, and hands over to the level-selection canvas once a
 * difficulty is picked. Update polls controller buttons whose meaning depends on the dificultad
 * flag, refreshes sprites by language and controller state, and fades the global volume while
 * cargarnivel_ is set. Link openings and quitting are delayed by a fraction of a second.
 */
using UnityEngine;
using System.Collections;

public class UIGUIMenu : MonoBehaviour {
	
	GameObject jugarSP;
	GameObject jugarEN;
	
	GameObject creditosSP;
	GameObject creditosEN;
	
	GameObject salirSP;
	GameObject salirEN;
	
	bool cargarnivel_;
	
	bool dificultad;
	
	bool textDemo;
	
	GameObject camara;
	
	public GameObject panelDificultad;
	public UnityEngine.UI.Image easy;
	public UnityEngine.UI.Image hard;
	public Sprite[] easySprite;
	public Sprite[] hardSprite;
	public UnityEngine.UI.Button easyButton;
	public Sprite[] easyHighlightedSprite;
	public UnityEngine.UI.Button hardButton;
	public Sprite[] hardHighlightedSprite;
	public UnityEngine.UI.Image DificultadImage;
	public Sprite[] DificultadSprite;
	
	public Sprite[] controlesSprite;
	public UnityEngine.UI.Image controlesImage;
	
	public Sprite[] newsSprite;
	public UnityEngine.UI.Image newsImage;
	
	public GameObject testerNewSP;
	public GameObject testerNewEN;
	
	public GameObject canvasSeleccionNiveles;
	public GameObject canvasTesterZone;
	
	public AudioSource botonAudio;
	
	void Awake(){
		// Children are looked up by exact name. A missing child makes FindChild return null, and
		// .gameObject then throws.
		jugarSP = transform.FindChild("Jugar (SP)").gameObject;
		jugarEN = transform.FindChild("Jugar (EN)").gameObject;
		
		creditosSP = transform.FindChild("Creditos (SP)").gameObject;
		creditosEN = transform.FindChild("Creditos (EN)").gameObject;
		
		salirSP = transform.FindChild("Salir (SP)").gameObject;
		salirEN = transform.FindChild("Salir (EN)").gameObject;
		
		camara = GameObject.FindWithTag("MainCamera");
		// This replaces any inspector value of panelDificultad with the child found here.
		panelDificultad = transform.FindChild("Panel Dificultad").gameObject;
		
		Cursor.visible = true;
		
		cargarnivel_ = false;
		
		textDemo = false;
		InvokeRepeating("AnimationTextDemoVersion", 0.1f, 1f);
	}
	
	void TesterZone(){
		canvasTesterZone.SetActive(true);
		gameObject.SetActive(false);
	}
	
	void AnimationTextDemoVersion(){
		textDemo = !textDemo;
		if(textDemo){
		 testerNewSP.SetActive(true);
		 testerNewEN.SetActive(true);
		}else{
		 testerNewSP.SetActive(false);
		 testerNewEN.SetActive(false);
		}
	}
		
	void Update(){
		if(cargarnivel_){
			// Volume drops by one unit per second, so from 1 it reaches 0 in about a second.
			if(AudioListener.volume > 0){
				AudioListener.volume -= Time.deltaTime;
			}
		}
		// With a controller, the controls image uses entries 0/1. Without one it uses entries 2/3,
		// also sets the difficulty sprites, and calls Idioma every frame.
		if(DetectJoystickPC.mandoDetectado){
			if(VariablesGlobales.idioma == 0){
				controlesImage.sprite = controlesSprite[0];
				newsImage.sprite = newsSprite[0];
			}else{
				controlesImage.sprite = controlesSprite[1];
				newsImage.sprite = newsSprite[1];
			}
		}else if(!DetectJoystickPC.mandoDetectado){
			if(VariablesGlobales.idioma == 0){
				controlesImage.sprite = controlesSprite[2];
				newsImage.sprite = newsSprite[0];
				easy.sprite = easySprite[0];
				hard.sprite = hardSprite[0];
			}else{
				controlesImage.sprite = controlesSprite[3];
				newsImage.sprite = newsSprite[1];
				easy.sprite = easySprite[1];
				hard.sprite = hardSprite[1];
			}
			Idioma();
		}
		
		// Start (Button7) and B act only on the main list. Y and X act only while the difficulty
		// panel is up.
		if(Input.GetButtonDown("360_Button7") && !dificultad){
			Jugar();
		}
		if(Input.GetButtonDown("360_BButton") && !dificultad){
			StartCoroutine(salirJuego());
		}
		
		if(Input.GetButtonDown("360_YButton") && dificultad){
			YButton();
		}
		if(Input.GetButtonDown("360_XButton") && dificultad){
			XButton();
		}
	}
	
	void RalrarixGames(){
		Invoke("InvokeLinkRalrarixGames", 0.2f);
	}
	void InvokeLinkRalrarixGames(){
		Application.OpenURL("http://studio.example/");
	}
	
	void Jallato(){
		Invoke("InvokeLinkJallato", 0.2f);
	}
	void InvokeLinkJallato(){
		Application.OpenURL("http://artist.example/");
	}
	
	void Twitter(){
		Invoke("InvokeTwitter", 0.2f);
	}
	void InvokeTwitter(){
		Application.OpenURL("https://twitter.com/example_studio/");
	}
	
	void Faceboock(){
		Invoke("InvokeFaceboock", 0.2f);
	}
	void InvokeFaceboock(){
		Application.OpenURL("https://www.facebook.com/example.studio");
	}
	
	/// <summary>
	/// Y picks easy and X picks hard, and both end in cargarNivel.
	/// </summary>
	void YButton(){
		botonAudio.Play();
		VariablesGlobales.easy = true;
		cargarNivel();
	}
	void XButton(){
		botonAudio.Play();
		VariablesGlobales.easy = false;
		cargarNivel();
	}
	
	/// <summary>
	/// idioma 0 is Spanish and 1 is English; any other value changes nothing. In the difficulty
	/// panel, each button gets a fresh SpriteState holding only a highlighted sprite, which
	/// replaces its whole previous state. Otherwise one language's entries are shown and the
	/// other's are hidden.
	/// </summary>
	void Idioma(){
		switch (VariablesGlobales.idioma) {
			case 0:
				if(dificultad){
					easy.sprite = easySprite[VariablesGlobales.idioma];
					hard.sprite = hardSprite[VariablesGlobales.idioma];
					DificultadImage.sprite = DificultadSprite[VariablesGlobales.idioma];
					UnityEngine.UI.SpriteState easyStateSP;
					easyStateSP = new UnityEngine.UI.SpriteState();
					easyStateSP.highlightedSprite = easyHighlightedSprite[VariablesGlobales.idioma];
					easyButton.spriteState = easyStateSP;
					UnityEngine.UI.SpriteState hardStateSP;
					hardStateSP = new UnityEngine.UI.SpriteState();
					hardStateSP.highlightedSprite = hardHighlightedSprite[VariablesGlobales.idioma];
					hardButton.spriteState = hardStateSP;
				}else{
					jugarSP.SetActive(true);
					creditosSP.SetActive(true);
					salirSP.SetActive(true);
				
					jugarEN.SetActive(false);
					creditosEN.SetActive(false);
					salirEN.SetActive(false);
				}
				break;
			case 1:
				if(dificultad){
					easy.sprite = easySprite[VariablesGlobales.idioma];
					hard.sprite = hardSprite[VariablesGlobales.idioma];
					DificultadImage.sprite = DificultadSprite[VariablesGlobales.idioma];
					UnityEngine.UI.SpriteState easyStateEN;
					easyStateEN = new UnityEngine.UI.SpriteState();
					easyStateEN.highlightedSprite = easyHighlightedSprite[VariablesGlobales.idioma];
					easyButton.spriteState = easyStateEN;
					UnityEngine.UI.SpriteState hardStateEN;
					hardStateEN = new UnityEngine.UI.SpriteState();
					hardStateEN.highlightedSprite = hardHighlightedSprite[VariablesGlobales.idioma];
					hardButton.spriteState = hardStateEN;
				}else{
					jugarEN.SetActive(true);	
					creditosEN.SetActive(true);
					salirEN.SetActive(true);
					
					jugarSP.SetActive(false);
					creditosSP.SetActive(false);
					salirSP.SetActive(false);
				}
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Hides both play entries and raises dificultad so the controller buttons change meaning. It
	/// sends MenuDificultad to the camera object and applies the panel's language sprites at once.
	/// </summary>
	void Jugar(){
		jugarEN.SetActive(false);
		jugarSP.SetActive(false);
		dificultad = true;
		camara.SendMessage("MenuDificultad");
		panelDificultad.SetActive(true);
		Idioma();
	}
	
	void Creditos(){
		Debug.Log("Creditos");
	}
	
	void Salir(){
		StartCoroutine(salirJuego());
	}
	
	
	void DificultadEasy(){
		VariablesGlobales.easy = true;
		cargarNivel();
	}
	
	void DificultadHard(){
		VariablesGlobales.easy = false;
		cargarNivel();
	}
	
	/// <summary>
	/// Sets the volume-fade flag, plays the click, and swaps to the level-selection canvas,
	/// deactivating this menu.
	/// </summary>
	void cargarNivel(){
		cargarnivel_ = true;
		botonAudio.Play();
		canvasSeleccionNiveles.SetActive(true);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Waits 0.2 s after the click starts so it can be heard. Application.Quit has no effect in the
	/// editor.
	/// </summary>
	IEnumerator salirJuego(){
		botonAudio.Play();
		yield return new WaitForSeconds(0.2f);
		Application.Quit();
	}
}
