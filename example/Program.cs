using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: does what Unity does when the game starts. It registers the scenes that this run passes through,
// loads the menu and runs frames, feeding the input a player would give, and prints the engine's log and one
// line for what each step changed.
public static class Program {
	static string antes = "";

	public static void Main () {
		EngineHost.RegisterScene ("Menu", EscenaMenu.Construir);
		EngineHost.RegisterScene ("Nivel 1 Intro2", () => {
			CargarNivel2 cargar = new GameObject ("Cargar Nivel").AddComponent<CargarNivel2> ();
			cargar.levelName = "Nivel 1";
			cargar.cargarScena = true;
		});
		EngineHost.RegisterScene ("Nivel 1", EscenaNivel1.Construir);
		Input.SetJoystickNames ("Xbox 360 Controller");

		EngineHost.LoadScene ("Menu");
		Paso ("the menu is loaded", 1f);
		Pulsar ("Jugar");
		Paso ("Jugar shows the difficulties", 0.5f);
		Pulsar ("Dificultad Easy");
		Paso ("Easy chosen: after the fade the level select opens", 2.5f);
		Pulsar ("Mambo Ficha 1");
		Paso ("level 1 picked", 0.5f);
		Pulsar ("Seleccion");
		Paso ("Seleccion: the level's intro loads, then the level", 3f);
		EscenaNivel1.Jugar (Paso);
	}

	// Moves the gamepad pointer onto the named button with the pointer axes, then presses "Fire".
	static void Pulsar (string boton) {
		Transform puntero = GameObject.FindWithTag ("Puntero").transform;
		Vector3 destino = GameObject.Find (boton).transform.position;
		while (Vector2.Distance (puntero.position, destino) > 0.1f) {
			Vector3 direccion = (destino - puntero.position).normalized;
			Input.SetAxis ("Puntero H", direccion.x);
			Input.SetAxis ("Puntero V", direccion.y);
			EngineHost.Frame ();
		}
		Input.SetAxis ("Puntero H", 0);
		Input.SetAxis ("Puntero V", 0);
		EngineHost.Frame ();
		Input.SetButton ("Fire", true);
		EngineHost.Frame ();
		Input.SetButton ("Fire", false);
		Console.WriteLine ("> pointer on '" + boton + "', Fire pressed");
	}

	// Runs the frames of one step and prints what it changed.
	public static void Paso (string paso, float segundos) {
		EngineHost.RunSeconds (segundos);
		string ahora = Estado ();
		Console.WriteLine ("== " + paso + ": " + (ahora == antes ? "no change" : ahora));
		antes = ahora;
	}

	static string Estado () {
		return "scene " + SceneManager.GetActiveScene ().name + ", mision " + PlayerPrefs.GetString ("mision") + ", easy " + VariablesGlobales.easy
			+ ", level " + VariablesGlobales.nombreNivel + ", score " + VariablesGlobales.score + ", lives " + VariablesGlobales.vidas
			+ ", main menu " + Activo ("Canvas Menu") + ", level select " + Activo ("Canvas Niveles") + ", timeScale " + Time.timeScale + EscenaNivel1.Estado ();
	}

	static string Activo (string nombre) {
		return GameObject.Find (nombre) != null ? "shown" : "hidden";
	}
}
