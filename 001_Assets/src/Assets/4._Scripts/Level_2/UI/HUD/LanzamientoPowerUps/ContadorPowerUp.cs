/*
 * Each time the object is enabled, resets a countdown to 10 and displays it. Contador lowers the
 * count once per second, and Update copies the latest string into the Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContadorPowerUp : MonoBehaviour {

	public Text texto;
	private int contador;
	private string numeroTexto;

	void OnEnable()
	{
		contador = 10;
		string contadorTexto = contador.ToString();
		numeroTexto = contadorTexto;
		texto.text = contadorTexto;
		InvokeRepeating("Contador", 0f, 1f);
		// Ticks fire at 0, 1, …, 9 s, so the count falls from 10 to 0 by second 9. The repeat is
		// cancelled at 10 s, and the > 0 check keeps it from going negative.
		Invoke("CancelMetodo", 10f);
	}

	void Update () {
		texto.text = numeroTexto;

	}

	void Contador()
	{
		if (contador > 0)
		{
			contador--;
			numeroTexto = contador.ToString();
		}
	}

	void CancelMetodo()
	{
		CancelInvoke("Contador");
	}
}
