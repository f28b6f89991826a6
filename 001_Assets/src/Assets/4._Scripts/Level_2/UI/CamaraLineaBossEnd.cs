/*
 * Activates the end-of-boss sign 1.2 s after this object wakes.
 */
using UnityEngine;

public class CamaraLineaBossEnd : MonoBehaviour {
    
    public GameObject endBossCartel;

	void Awake () {
        Invoke("EndBossOn",1.2f);
	}

    void EndBossOn()
    {
        endBossCartel.SetActive(true);
    }
}
