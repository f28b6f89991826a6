using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows VariablesGlobales.score, checking it every physics step. Each change rewrites the text and
/// starts colorLerp for 0.6 seconds. Changes within that window restart the timer without playing
/// the score sound again. When the timer ends, the text turns red.
/// </summary>
public class GuiScore : MonoBehaviour {

	private Text textoScore;
	public MonoBehaviour colorLerp;
	private int almacen;


	private void Awake(){
		textoScore = GetComponent<Text> ();
	
	}

	private void FixedUpdate(){
	
		// almacen starts at 0, so a score of 0 leaves the text as set in the scene.
		if (almacen != VariablesGlobales.score) {
			almacen = VariablesGlobales.score;
			textoScore.text = almacen.ToString ();
			colorLerp.enabled = true;
			if (IsInvoking ("ColorLerpFalse")) {
				CancelInvoke ("ColorLerpFalse");
				Invoke ("ColorLerpFalse", 0.6f);
			} else {
				Invoke ("ColorLerpFalse", 0.6f);
				Camera.main.SendMessage ("PlayScore");

			}
		}

	}
	void ColorLerpFalse(){
		colorLerp.enabled =false;
		textoScore.color = Color.red;
	}
}
