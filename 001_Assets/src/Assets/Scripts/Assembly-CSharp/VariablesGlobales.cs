/*
 * Holds the program-wide static state that other scripts read, such as language, lives,
 * difficulty, respawn and level flags, and resets it when the object wakes. Awake also settles the
 * saved mission string from inspector flags and checks network access. Start resolves the language
 * from saved preferences or the system language. The remaining methods answer messages for menu
 * audio and controller button hints.
 */
using UnityEngine;
using System.Net;
using System.IO;

public class VariablesGlobales : MonoBehaviour {
	public AudioSource audioMenu;
	public AudioSource audioMenuExplosion;
	public GameObject[] botonesXbox;
	
	public bool deleteAll;
	
	public bool nivel1;
	public bool nivel2;
	public bool nivel3;
	public bool nivel4;
	
	public int numeroVidas = 3;
	
	public static bool vidas_two;
	public static bool audioIn = true;
	
	public static int vidas;
	public static int vidas2;
	
	public static bool respawnNivel1;
	public static bool respawnFinal;
	public static bool respawnNivel2;
	public static bool respawnFinal2;
	public static bool respawnNivel3;
	public static bool respawnFinal3;
	
	public static bool easy;
	
	public static int idioma;
	
	public static bool[] cajonVidaCogidoNivel;
	
	public static bool pisada;
	public static bool pisada2;
	
	public static bool internet;
	
	public static bool bossNivel;
	
	public static bool FinNivel;
	public static string nombreNivel;
	
	public bool demo;
	public static bool _demo;
	
	public static bool pausa;
	
	public static bool susurroOn;
    
	public static bool sonidoDisparos;
	
  	public static float __music; 
  	public static float __fx;
	
	public static bool invulnerable;
	
	public static bool ratio;
	public static bool speed;
	public static bool cooperativo;

	
	public static bool _golpeEspecial;
	
	public static int misionTimeMinutos;
	public static int misionTimeSegundos;
	
	public static int minutosNivelActual;
	public static int segundosNivelActual;
	
	public static int score;
	
	public static bool cocodrilo;
	
	public static bool scoreParcial1;
	
	public static bool scoreParcial2;
	
	
	void Start(){
		PlayerPcAnimationManager._muerte = false;
		//Establecer Idioma
		if(!PlayerPrefs.HasKey("idioma")){
			SystemLanguage systemLanguage = Application.systemLanguage;
			switch (systemLanguage) {
				case SystemLanguage.Spanish:
					idioma = 0;
					break;
				default:
					idioma = 1;
					break;
			}
			susurroOn = false;
			
			PlayerPrefs.SetInt("idioma", idioma);
		}else{
			idioma = PlayerPrefs.GetInt("idioma");
		}
	}
	
	void Awake(){
			
		if(deleteAll){
			PlayerPrefs.DeleteAll();
		}
		
		_demo = demo;
		
		if(!internet){
			// The result is static, so after one success later Awake calls skip the check, while a
			// failed check is retried.
			internet = conexionOn();
		}
		
		if(demo){
			PlayerPrefs.DeleteKey("mision");
		}
		
		// A missing key reads back empty, so a fresh or demo save starts at "nivel0".
		if(PlayerPrefs.GetString("mision") == string.Empty){
			PlayerPrefs.SetString("mision", "nivel0");
		}
		
        // Later flags overwrite earlier ones: with nivel2 and nivel4 both set, the mission becomes
        // "nivel4". nivel1 is ignored in demo builds.
        if(nivel1 && !demo){
			PlayerPrefs.SetString("mision", "nivel1");
		}
		if(nivel2){
			PlayerPrefs.SetString("mision", "nivel2");
		}
		if(nivel3){
			PlayerPrefs.SetString("mision", "nivel3");
		}
		if(nivel4){
			PlayerPrefs.SetString("mision", "nivel4");
		}
		
		pisada = true;
		
		cajonVidaCogidoNivel = new bool[1];
		cajonVidaCogidoNivel[0] = false;
		
		// Both players start with numeroVidas lives, which is 3 by default.
		vidas = numeroVidas;
		vidas2 = numeroVidas;
		
		respawnNivel1 = false;
		respawnNivel2 = false;
		respawnNivel3 = false;
		
		respawnFinal = false;
		respawnFinal2 = false;
		
		easy = true;
		
		bossNivel = false;
		
		FinNivel = false;
		
		sonidoDisparos = true;
		
		invulnerable = false;
		
		ratio = false;
		speed = false;
		
		_golpeEspecial = false;
		
		nombreNivel = "Nivel 1 Intro2";
	}

	
	/// <summary>
	/// Returns true as soon as a stream to a public web address opens, and false on any exception,
	/// such as no network. The call blocks until it either succeeds or fails.
	/// </summary>
	public static bool conexionOn(){
		   try{
			WebClient client = new WebClient();
			Stream stream = client.OpenRead("http://www.google.com");
			Debug.Log(stream);
			return true;
			}catch{
			   return false;
		   }
		}
	
	void AudioMenu(){
		// Playing only when idle keeps repeated messages from restarting the clip.
		if(!audioMenu.isPlaying){
			audioMenu.Play();
		}
	}
	
	void AudioMenuExplosion(){
		if(!audioMenuExplosion.isPlaying){
			audioMenuExplosion.Play();
		}
	}
	
	void MenuDificultad(){
		AudioMenu();
	}
	
	void BotonesXboxOff(){
		for(int i = 0; i < botonesXbox.Length; i++){
			botonesXbox[i].SetActive(false);
		}
	}
	
	void BotonesXboxOn(){
		for(int i = 0; i < botonesXbox.Length; i++){
			botonesXbox[i].SetActive(true);
		}
	}
}
