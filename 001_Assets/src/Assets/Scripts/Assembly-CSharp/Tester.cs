/*
 * Drives a small test-zone menu. Each physics step it shows the idioma-0 sprites or the other set
 * on every image, and its handlers either start a scene load or return to the background canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tester : MonoBehaviour {
	
	public GameObject canvasFondoManager;
	
	public Sprite[] turretSprite;
	public UnityEngine.UI.Image turretImage;
	public Sprite[] granadaTntSprite;
	public UnityEngine.UI.Image granadaTntImage;
	public Sprite[] volverSprite;
	public UnityEngine.UI.Image volverImage;
	
	GameObject sceneFade;
	
	void Awake(){
		sceneFade = GameObject.Find("Scene Fade");
	}
	
	void FixedUpdate(){
		if(VariablesGlobales.idioma == 0){
			turretImage.sprite = turretSprite[0];
			granadaTntImage.sprite = granadaTntSprite[0];
			volverImage.sprite = volverSprite[0];
		}else{
			turretImage.sprite = turretSprite[1];
			granadaTntImage.sprite = granadaTntSprite[1];
			volverImage.sprite = volverSprite[1];
		}
	}
	
	/// <summary>
	/// Plays the click and starts a two-second fade on the "Scene Fade" object. The scene is loaded
	/// after the same two seconds.
	/// </summary>
	void Turret(){
		GetComponent<AudioSource>().Play();
		sceneFade.SendMessage("FadeOut", 2f);
		Invoke("TurretLoad", 2f);
	}
	
	void TurretLoad(){
		SceneManager.LoadScene("Mini Nivel Turret");
	}
	
	void GranadaTnt(){
		sceneFade.SendMessage("FadeOut", 2f);
		GetComponent<AudioSource>().Play();
		Invoke("GranadaTntLoad", 2f);
	}
	
	void GranadaTntLoad(){
		SceneManager.LoadScene("Mini Nivel Granada TnT");
	}
	
	/// <summary>
	/// Shows the background canvas again and hides this menu.
	/// </summary>
	void Volver(){
		canvasFondoManager.SetActive(true);
		gameObject.SetActive(false);
	}
}
