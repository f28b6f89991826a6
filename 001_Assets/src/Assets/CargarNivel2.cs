/*
 * Resets level-wide static state in VariablesGlobales and the respawn scores, then after 0.1 s
 * loads levelName if cargarScena is set. Start also zeroes the level timer and score and sets the
 * global volume from audioIn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CargarNivel2 : MonoBehaviour {


	public string levelName;
	public int numeroVidasExtrasNivel = 0;
	public bool cargarScena;

	void Start(){
		VariablesGlobales.minutosNivelActual = 0;
		VariablesGlobales.segundosNivelActual = 0;
		VariablesGlobales.score = 0;

		if(VariablesGlobales.audioIn){
			AudioListener.volume = 1f;
		}else{
			AudioListener.volume = 0;
		}
		
	}
	
	void Awake(){

		// A fresh array sized by numeroVidasExtrasNivel. CajonesVida reads it by crate index, so
		// this count must cover every crate in the scene.
		VariablesGlobales.cajonVidaCogidoNivel = new bool[numeroVidasExtrasNivel];
		
		for (int i=0; i < numeroVidasExtrasNivel; i = i + 1){
			
			VariablesGlobales.cajonVidaCogidoNivel[i] = false;
		}
		VariablesGlobales.FinNivel = false;
		PlayerPcAnimationManager._muerte = false;

		VariablesGlobales.respawnNivel1 = false;
		VariablesGlobales.respawnFinal = false;
		VariablesGlobales.bossNivel = false;
		
		VariablesGlobales.respawnNivel2 = false;
		VariablesGlobales.respawnFinal2 = false;
		
		VariablesGlobales.respawnNivel3 = false;
		
		
		// Loading waits 0.1 s, so Start's resets also run before the next scene loads.
		Invoke ("CargarNivelSiguiente", 0.1f);
		
		PlayerRespawn.respawnScore = 0;
		PlayerRespawnFinal.respawnScoreFinal = 0;
		
		VariablesGlobales.scoreParcial1 = false;
		VariablesGlobales.scoreParcial2 = false;
	}
	
	void CargarNivelSiguiente(){
		if(cargarScena){
			SceneManager.LoadScene(levelName);
		}
	}
}
