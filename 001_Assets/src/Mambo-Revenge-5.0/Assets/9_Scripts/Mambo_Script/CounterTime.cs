using UnityEngine;
using UnityEngine.UI;

public class CounterTime : MonoBehaviour
{
	//Medallas por tiempo, con las franjas de estrellas de CanvasPantallaTiempoFade.ComprobarEstrellasNivel:
	//Oro    = menos de 3:30 (6 y 5 estrellas) -> puntos x3
	//Plata  = de 3:30 a 4:29 (4 y 3 estrellas) -> puntos x2
	//Bronce = de 4:30 a 5:29 (2 y 1 estrella) -> puntos x1
	//Desde 5:30 (0 estrellas) no hay medalla y los enemigos ya no puntuan
	public static bool oroPoints;
	public static bool plataPoints;
	public static bool broncePoints;

	Text texto;
	GameObject canvasPantallaTime;
	float contador;

	void Awake()
	{
		texto = GetComponent<Text>();
	}

	void Update()
	{
		//Nivel ganado: el reloj se para, el tiempo del nivel es el del final (no el del baile)
		if (VariablesGlobales.FinNivel)
		{
			return;
		}
		contador += Time.deltaTime;
		if (contador >= 1)
		{
			contador -= 1;
			VariablesGlobales.segundosNivelActual++;
			if (VariablesGlobales.segundosNivelActual == 60)
			{
				VariablesGlobales.segundosNivelActual = 0;
				VariablesGlobales.minutosNivelActual++;
			}
		}

		int tiempo = VariablesGlobales.minutosNivelActual * 60 + VariablesGlobales.segundosNivelActual;
		oroPoints = tiempo < 210;
		plataPoints = tiempo >= 210 && tiempo < 270;
		broncePoints = tiempo >= 270 && tiempo < 330;

		if (VariablesGlobales.segundosNivelActual < 10)
		{
			texto.text = VariablesGlobales.minutosNivelActual + ":0" + VariablesGlobales.segundosNivelActual;
		}
		else
		{
			texto.text = VariablesGlobales.minutosNivelActual + ":" + VariablesGlobales.segundosNivelActual;
		}
	}

	//Desde PlayerPcAnimationManager: la Canvas Pantalla Time de la escena
	void PantallaTimeGameObject(GameObject pantalla)
	{
		canvasPantallaTime = pantalla;
	}

	void ResetTime()
	{
		VariablesGlobales.minutosNivelActual = 0;
		VariablesGlobales.segundosNivelActual = 0;
		contador = 0;
	}

	//Fin de nivel: pasamos el tiempo a la pantalla de tiempo (CanvasPantallaTiempoFade lo muestra y lo graba)
	void ActivarTextoCounterTime()
	{
		VariablesGlobales.misionTimeMinutos = VariablesGlobales.minutosNivelActual;
		VariablesGlobales.misionTimeSegundos = VariablesGlobales.segundosNivelActual;
		canvasPantallaTime.SendMessage("TiempoNivel");
	}
}
