/*
 * Awake starts two independent timers: after tiempo seconds the assigned script is disabled, and
 * after tiempoInvertido the Animator's invertido bool is set.
 */
using UnityEngine;

public class ApagarComponente : MonoBehaviour
{
	public MonoBehaviour script;
	Animator animador;
	public float tiempo;
	public float tiempoInvertido;

	public void Awake ()
	{
		animador = GetComponent<Animator> ();
		Invoke ("Apagar", tiempo);
		Invoke ("InvertirAnimacion", tiempoInvertido);
	}

	void Apagar ()
	{
		script.enabled = false;
	}

	void InvertirAnimacion ()
	{
		animador.SetBool ("invertido", true);
	}
}
