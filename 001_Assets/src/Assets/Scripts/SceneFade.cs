/*
 * Draws a texture over the whole screen with immediate-mode GUI and moves its alpha and brightness
 * together: down toward 0 while fading in, up toward 1 while fading out. FadeIn and FadeOut, which
 * can be reached by SendMessage, only flip the direction. The overlay keeps drawing in both
 * states, and startFadeIn picks the starting direction.
 */
using UnityEngine;

public class SceneFade : MonoBehaviour {

    /// <summary>
    /// Starts fully opaque, so a fade-in reveals the scene from behind the overlay.
    /// </summary>
    private float alphaFadeValue = 1.0f; 

    public float native_width = 1920; 
    public float native_height = 1080;

    public Texture2D fadeTexture; // Texture that will overlay the screen. This can be a black image or a loading graphic. 
	
	public bool startFadeIn=true;

	private void Start () {
        if (startFadeIn)
        {
            fadeIn = true; 
        }
        else
        {
            fadeIn = false;
        }
    }
    private bool fadeIn = false; 
  
    private void OnGUI() { 
        // The GUI matrix scales the fixed 1920×1080 rect to the real screen: on 1280×720 both
        // factors are 0.667.
        float sWidth = Screen.width / native_width; 
        float sHeight = Screen.height / native_height; 
        GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(sWidth, sHeight, 1f));

        if (fadeIn)
        { 
            if (alphaFadeValue > 0)
            {
                // Each pass moves alpha by a quarter of the frame time. OnGUI can run more than
                // once per frame, so the fade may finish sooner than four seconds.
                alphaFadeValue -= Mathf.Clamp01(Time.deltaTime / 4);
            }

            GUI.color = new Color(alphaFadeValue, alphaFadeValue, alphaFadeValue, alphaFadeValue); 
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), fadeTexture);
	    } 
        else if (!fadeIn)
        {
            if (alphaFadeValue < 1)
            {
                alphaFadeValue += Mathf.Clamp01(Time.deltaTime / 4);
            }
            
   		    GUI.color = new Color (alphaFadeValue,alphaFadeValue,alphaFadeValue,alphaFadeValue);
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), fadeTexture);
        } 
    } 
    void FadeIn()
    {
        fadeIn=true;
    
    }
     
    void FadeOut()
    {
	  fadeIn=false;
    }
}
