/*
 * Picks a random whole number from 0 to 3 on wake, passes it to the animator's rotacion after 0.1
 * s, then sends FadeOn.
 */
using UnityEngine;

public class SangreEnemy : MonoBehaviour {

    public Animator animador;
    float rotacion;

	// Use this for initialization
	void Awake () {
        int rand = Random.Range(0, 4);
        rotacion = rand;
        Invoke("Rotacion", 0.1f);
        }

    void Rotacion()
    {
        animador.SetFloat("rotacion", rotacion);
        SendMessage("FadeOn");
    }
}
