/*
 * Draws weapon icons with the immediate-mode GUI, laid out for a 1920×1080 screen and scaled to
 * the real one. Each icon is drawn only while its ManagerWeapon flag is set, using texture index 1
 * when the mouse is over its rectangle and 0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIInterfaz : MonoBehaviour 
{
	public Texture2D[] background;
	public float xPos1;
	public float yPos1;
	public float xAncho1;
	public float yAlto1;

	public Texture2D[] bTexture;
	public float xPos2;
	public float yPos2;
	public float xAncho2;
	public float yAlto2;

    public static bool _metralleta, _granada;

    private int n, i;

	public float native_width = 1920;
	public float native_height = 1080;

	void OnGUI() 
	{
		
		// Scales each axis separately, so the aspect ratio is not kept: at 1280×720 both factors
		// are 0.667, while at 1280×1024 rx is 0.667 and ry is 0.948.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3(0,0,0), Quaternion.identity, new Vector3 (rx, ry, 1));

        if (ManagerWeapon._granada) {
            if (new Rect(xPos1, yPos1, xAncho1, yAlto1).Contains(Event.current.mousePosition))
            {
                n = 1;
            }
            else {
                n = 0;
            }

            GUI.DrawTexture(new Rect(xPos1, yPos1, xAncho1, yAlto1), background[n], ScaleMode.StretchToFill, true, 11);
        }

        if (ManagerWeapon._ak47) {
            if (new Rect(xPos2, yPos2, xAncho2, yAlto2).Contains(Event.current.mousePosition))
            {
                i = 1;
            }
            else
            {
                i = 0;
            }

            GUI.DrawTexture(new Rect(xPos2, yPos2, xAncho2, yAlto2), bTexture[i], ScaleMode.StretchToFill, true, 11);
        }
	}

}
