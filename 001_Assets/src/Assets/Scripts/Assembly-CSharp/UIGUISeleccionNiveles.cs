/*
 * Runs the level-selection screen. Update maps B to going back and Start to loading scene 1, while
 * FixedUpdate shows or hides gamepad hints and applies the language sprites once per visit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIGUISeleccionNiveles : MonoBehaviour {
	public UnityEngine.UI.Image definicionZonas;
	public Sprite[] spriteDZ;
	public UnityEngine.UI.Image tituloMapa;
	public Sprite[] spriteTM;
	public UnityEngine.UI.Image mapaDesarrollo;
	public Sprite[] spriteMD;
	
	public UnityEngine.UI.Button volver;
	public UnityEngine.UI.Image volverImage;
	public Sprite[] spriteV;
	public Sprite[] spriteVPressed;
	public UnityEngine.UI.Button jugar;
	public UnityEngine.UI.Image jugarImage;
	public Sprite[] spriteJ;
	public Sprite[] spriteJPressed;
	
	public GameObject sceneFade;
	
	public GameObject canvasFondoManager;
	
	bool hecho;
	
	GameObject camara;
	
	public GameObject[] gamepadButton;
	
	void Awake(){
		camara = GameObject.FindWithTag("MainCamera");
	
		hecho = false;
	}

	void Update () {
		if(Input.GetButtonDown("360_BButton")){
			Volver();
		}
		if(Input.GetButtonDown("360_Button7")){
			Jugar();
		}
	}
		
	
	void FixedUpdate(){
		if(DetectJoystickPC.mandoDetectado){
			for(int i = 0; i < gamepadButton.Length; i++){
				gamepadButton[i].SetActive(true);
			}
			// Sent every physics step while a controller is present. Volver sends the matching
			// BotonesXboxOn.
			camara.SendMessage("BotonesXboxOff");
		}else if(!DetectJoystickPC.mandoDetectado){
			for(int i = 0; i < gamepadButton.Length; i++){
				gamepadButton[i].SetActive(false);
			}
		}
		
		// hecho limits the sprite and button-state setup to one pass. Volver clears it, so the
		// next visit reapplies the current language.
		if(!hecho){
			if(VariablesGlobales.idioma == 0){
				definicionZonas.sprite = spriteDZ[0];
				tituloMapa.sprite = spriteTM[0];
				mapaDesarrollo.sprite = spriteMD[0];
				volverImage.sprite = spriteV[0];
				jugarImage.sprite = spriteJ[0];
				
				UnityEngine.UI.SpriteState volverStateSP;
				volverStateSP = new UnityEngine.UI.SpriteState();
				volverStateSP.highlightedSprite = spriteVPressed[0];
				volver.spriteState = volverStateSP;
				UnityEngine.UI.SpriteState jugarStateSP;
				jugarStateSP = new UnityEngine.UI.SpriteState();
				jugarStateSP.highlightedSprite = spriteJPressed[0];
				jugar.spriteState = jugarStateSP;
			}else{
				definicionZonas.sprite = spriteDZ[1];
				tituloMapa.sprite = spriteTM[1];
				mapaDesarrollo.sprite = spriteMD[1];
				volverImage.sprite = spriteV[1];
				jugarImage.sprite = spriteJ[1];
				
				UnityEngine.UI.SpriteState volverStateEN;
				volverStateEN = new UnityEngine.UI.SpriteState();
				volverStateEN.highlightedSprite = spriteVPressed[1];
				volver.spriteState = volverStateEN;
				UnityEngine.UI.SpriteState jugarStateEN;
				jugarStateEN = new UnityEngine.UI.SpriteState();
				jugarStateEN.highlightedSprite = spriteJPressed[1];
				jugar.spriteState = jugarStateEN;
			}
			hecho = true;
		}
	}
	
	/// <summary>
	/// Each call starts a new two-second fade and schedules its own JugarOn.
	/// </summary>
	void Jugar(){
		sceneFade.SendMessage("FadeOut", 2f);
		Invoke("JugarOn", 2f);
	}
	
	void JugarOn(){
		// IsInvoking() with no name checks every pending Invoke on this component. Pressing at 0 s
		// and again at 0.5 s therefore skips the load at 2 s, because a call is still pending, and
		// loads at 2.5 s.
		if(!IsInvoking()){
			SceneManager.LoadScene(1);
		}
	}
	
	void Volver(){
		canvasFondoManager.SetActive(true);
		hecho = false;
		camara.SendMessage("BotonesXboxOn");
		gameObject.SetActive(false);
	}
}
