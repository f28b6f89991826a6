/*
 * Keeps a growing array of transforms that survives scene loads: RipMambo appends one by resizing
 * the array by one, and DestruirLapidas destroys the newest entry's GameObject without removing it
 * from the array.
 */
using UnityEngine;

public class RipManager : MonoBehaviour {
    public Transform[] ripMambo;

	// Use this for initialization
	void Start () {
        ripMambo = new Transform[0];
        DontDestroyOnLoad(this);
	}

    void DestruirLapidas()
    {
        if (ripMambo.Length > 0)
        {
            Destroy(ripMambo[ripMambo.Length - 1].gameObject);
        }
    }

    void RipMambo(Transform lapida)
    {
        System.Array.Resize(ref ripMambo, ripMambo.Length+1);
        ripMambo[ripMambo.Length - 1] = lapida;
    }
}
