/*
 * Checks three start-up jobs of the game through EngineHost: the first boot of the Menu scene
 * stores the starting mission, three lives and a language index, and a later boot keeps both the
 * saved language and the saved mission; a changed version name clears the saved PlayerPrefs; and a
 * level's intro scene zeroes the per-level statics before it switches to the level. Each test
 * registers a scene builder, loads the scene, steps frames, and then reads the statics and
 * PlayerPrefs that the scripts wrote.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 1: boot, saved progress and the level-start reset.
public class BootTests : EngineTest {
	/// <summary>
	/// Registers a Menu scene whose builder adds VariablesGlobales, loads it and runs one frame
	/// before returning the component. It returns null if the builder never ran.
	/// </summary>
	static VariablesGlobales Boot () {
		VariablesGlobales globales = null;
		EngineHost.RegisterScene ("Menu", () => globales = new GameObject ("VariablesGlobales").AddComponent<VariablesGlobales> ());
		EngineHost.LoadScene ("Menu");
		EngineHost.Frame ();
		return globales;
	}

	[Fact]
	public void FirstRunSavesMissionLivesAndSystemLanguageAndASecondRunKeepsTheLanguage () {
		// Under es-ES the first boot is expected to save language index 0.
		CultureInfo.CurrentUICulture = new CultureInfo ("es-ES");
		VariablesGlobales.vidas = 0;
		Boot ();
		Assert.Equal ("nivel0", PlayerPrefs.GetString ("mision"));
		Assert.Equal (3, VariablesGlobales.vidas);
		Assert.Equal (3, VariablesGlobales.vidas2);
		Assert.Equal (0, PlayerPrefs.GetInt ("idioma"));
		Assert.Equal (0, VariablesGlobales.idioma);

		// The culture is switched to en-US and the mission is preset to nivel2. The second boot
		// must still give index 0 and must not overwrite the mission with nivel0.
		CultureInfo.CurrentUICulture = new CultureInfo ("en-US");
		PlayerPrefs.SetString ("mision", "nivel2");
		Boot ();
		Assert.Equal (0, VariablesGlobales.idioma);
		Assert.Equal ("nivel2", PlayerPrefs.GetString ("mision"));
	}

	[Fact]
	public void ANewVersionWipesTheSavedPrefs () {
		PlayerPrefs.SetString ("version", "1.0");
		PlayerPrefs.SetString ("mision", "nivel3");
		// The saved version is 1.0 and the new name is 1.1. Two frames later the key holds 1.1 and
		// the old mission key is gone.
		EngineHost.RegisterScene ("Menu", () => new GameObject ("Version").AddComponent<JohnMamboVersion> ().nombreVersion = "1.1");
		EngineHost.LoadScene ("Menu");
		Frames (2);
		Assert.Equal ("1.1", PlayerPrefs.GetString ("version"));
		Assert.False (PlayerPrefs.HasKey ("mision"));
	}

	[Fact]
	public void EnteringALevelResetsItsStateAndLoadsIt () {
		// These values are left over from an earlier level, and each is expected back at zero or
		// false one frame after the intro loads.
		VariablesGlobales.FinNivel = true;
		VariablesGlobales.score = 500;
		VariablesGlobales.minutosNivelActual = 4;
		PlayerRespawn.respawnScore = 120;
		EngineHost.RegisterScene ("Nivel 1 Intro2", () => {
			CargarNivel2 cargar = new GameObject ("Cargar").AddComponent<CargarNivel2> ();
			cargar.levelName = "Nivel 1";
			cargar.numeroVidasExtrasNivel = 2;
			cargar.cargarScena = true;
		});
		EngineHost.RegisterScene ("Nivel 1", () => { });
		EngineHost.LoadScene ("Nivel 1 Intro2");
		Frames (1);
		Assert.False (VariablesGlobales.FinNivel);
		Assert.Equal (0, VariablesGlobales.score);
		Assert.Equal (0, VariablesGlobales.minutosNivelActual);
		Assert.Equal (0, PlayerRespawn.respawnScore);
		// numeroVidasExtrasNivel 2 yields a two-entry array, and neither crate is taken.
		Assert.Equal (new[] { false, false }, VariablesGlobales.cajonVidaCogidoNivel);
		// Five more frames are expected to make levelName the active scene.
		Frames (5);
		Assert.Equal ("Nivel 1", SceneManager.GetActiveScene ().name);
	}
}
