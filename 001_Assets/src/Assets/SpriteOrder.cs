using UnityEngine;

public class SpriteOrder : MonoBehaviour {
	SpriteRenderer SPR;
	// Use this for initialization
	void Awake () {

		SPR = GetComponent<SpriteRenderer> ();
		Invoke ("DesactivarScript", 1.5f);
	}
	
	// Update is called once per frame
	void Update () {


		// For the first 1.5 s, while the player lives, the order is forced to 8 every frame. After
		// that the script disables itself.
		if (PlayerPcAnimationManager._muerte == false) {
			SPR.sortingOrder = 8;
		}
	}
    void DesactivarScript()
    {
        GetComponent<SpriteOrder>().enabled = false;
    }
}
