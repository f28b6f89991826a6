using UnityEngine;

public class HardLevel : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// This object exists only in hard mode. It is switched off in Awake when easy is set.
		if (VariablesGlobales.easy) {
			this.gameObject.SetActive (false);
		}
	}
}
