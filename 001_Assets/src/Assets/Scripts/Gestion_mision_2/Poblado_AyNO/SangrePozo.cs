using UnityEngine;

public class SangrePozo : MonoBehaviour {
//gestiona los sprites y las animaciones de la sangre

	private SpriteRenderer SPR;

	private int n;

	public Sprite[] frames;

	void Start () {
		SPR = GetComponent <SpriteRenderer> ();
		InvokeRepeating("Accion", 0f, 5f);
	}

	/// <summary>
	/// Shows one frame every 5 s, starting at once, and then holds the last one. With 4 frames, the
	/// last appears at 15 s.
	/// </summary>
	void Accion () {
		if (n < frames.Length){
			SPR.sprite = frames[n];
			n++;
		}
	}
}
