/*
 * Checks the easy level select opened from the menu: which cards the saved "mision" progress
 * leaves locked, and the time and stars shown for finished levels. It checks that choosing an open
 * card sets VariablesGlobales.nombreNivel and that the "Seleccion" button then loads that scene,
 * while a locked card changes nothing. It also checks that the older select hides the menu
 * camera's gamepad hint while it is open. On the B button that select gives the hint back, shows
 * the menu canvas again and closes itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuTests;

// Job 3: the level select (CanvasNiveles, the MamboFichaManager cards, RecordTimeManager) and the older select.
public class LevelSelectTests : EngineTest {
	// The menu's level select in easy, opened as CanvasMenu.Easy opens it, with the saved progress given.
	static MenuScene Niveles (string mision) {
		PlayerPrefs.SetString ("mision", mision);
		MenuScene m = Abrir ();
		// Each card's intro scene is registered empty, so loading it only changes
		// EngineHost.activeScene.
		foreach (string nivel in new[] { "Nivel 1 Intro2", "Nivel 2 Intro", "Nivel 3 Intro", "Nivel 4 Intro" })
			EngineHost.RegisterScene (nivel, () => { });
		m.canvasMenu.SendMessage ("Easy");
		EngineHost.RunSeconds (2.1f);
		return m;
	}

	/// <summary>
	/// A card counts as locked while its second child is active.
	/// </summary>
	static bool Candado (MenuScene m, int carta) {
		return m.Boton ("Mambo Ficha " + carta).transform.GetChild (1).gameObject.activeSelf;
	}

	[Fact]
	public void TheSavedProgressOpensACardThatLoadsItsLevelAndAFinishedLevelShowsItsRecord () {
		// Level 1 is finished in 3 min 7 s with 2 stars; no keys are set for level 2, so its
		// record stays hidden.
		PlayerPrefs.SetString ("nivel1EasyHecho", "true");
		PlayerPrefs.SetInt ("minutosNivel1Easy", 3);
		PlayerPrefs.SetInt ("segundosNivel1Easy", 7);
		PlayerPrefs.SetInt ("estrellasNivel1Easy", 2);
		MenuScene m = Niveles ("nivel2");
		// With progress "nivel2", cards 1 to 3 are open and only card 4 keeps its lock.
		Assert.Equal (new[] { false, false, false, true }, Enumerable.Range (1, 4).Select (c => Candado (m, c)));
		EngineHost.RunSeconds (2.1f);
		// Seconds are shown with two digits, so 3 and 7 give "3:07".
		Assert.Equal ("3:07", m.records.record[0].text);
		Assert.Equal ("2 estrellas", m.records.imagenEstrella[0].sprite.name);
		Assert.False (m.records.record[1].gameObject.activeSelf);
		Elegir (m, "Mambo Ficha 3");
		Assert.Equal ("Nivel 3 Intro", VariablesGlobales.nombreNivel);
		Elegir (m, "Seleccion");
		EngineHost.RunSeconds (2.1f);
		Assert.Equal ("Nivel 3 Intro", EngineHost.activeScene);
	}

	[Fact]
	public void ALockedCardIsRefused () {
		MenuScene m = Niveles ("nivel1");
		Assert.True (Candado (m, 3));
		Elegir (m, "Mambo Ficha 3");
		// The name stays on the first level's intro, so "Seleccion" below loads that one instead
		// of card 3's.
		Assert.Equal ("Nivel 1 Intro2", VariablesGlobales.nombreNivel);
		Assert.False (m.Boton ("Mambo Ficha 3").transform.GetChild (0).gameObject.activeSelf);
		Elegir (m, "Seleccion");
		EngineHost.RunSeconds (2.1f);
		Assert.Equal ("Nivel 1 Intro2", EngineHost.activeScene);
	}

	// The older select shows its own gamepad hints and hides the menu camera's while it is open.
	[Fact]
	public void TheOldSelectTakesTheGamepadHintsFromTheMenuCameraAndGivesThemBack () {
		VariablesGlobales.internet = true;
		Input.SetJoystickNames ("Xbox 360 Controller");
		GameObject pista = null, menu = null;
		UIGUISeleccionNiveles seleccion = null;
		EngineHost.RegisterScene ("Menu", () => {
			VariablesGlobales globales = Camara ();
			pista = Child (globales.gameObject, "Boton Start");
			globales.botonesXbox = new[] { pista };
			new GameObject ("Detect Joystick").AddComponent<DetectJoystickPC> ();
			menu = new GameObject ("Canvas Fondo Manager");
			menu.SetActive (false);
			GameObject c = new GameObject ("Canvas Seleccion Niveles");
			seleccion = c.AddComponent<UIGUISeleccionNiveles> ();
			// One image and one sprite set fill all three map fields, and one sprite serves as
			// both pressed and unpressed for each button, so the test does not depend on which of
			// them is shown.
			seleccion.definicionZonas = seleccion.tituloMapa = seleccion.mapaDesarrollo = Child (c, "Mapa", typeof (Image)).GetComponent<Image> ();
			seleccion.spriteDZ = seleccion.spriteTM = seleccion.spriteMD = Idiomas ("Mapa");
			seleccion.volver = Child (c, "Volver", typeof (Image), typeof (Button)).GetComponent<Button> ();
			seleccion.volverImage = seleccion.volver.GetComponent<Image> ();
			seleccion.spriteV = seleccion.spriteVPressed = Idiomas ("Volver");
			seleccion.jugar = Child (c, "Jugar", typeof (Image), typeof (Button)).GetComponent<Button> ();
			seleccion.jugarImage = seleccion.jugar.GetComponent<Image> ();
			seleccion.spriteJ = seleccion.spriteJPressed = Idiomas ("Jugar");
			seleccion.sceneFade = new GameObject ("Scene Fade");
			seleccion.sceneFade.AddComponent<SceneFade> ();
			seleccion.canvasFondoManager = menu;
			seleccion.gamepadButton = new[] { Child (c, "Boton A") };
		});
		EngineHost.LoadScene ("Menu");
		Frames (2);
		Assert.False (pista.activeSelf);
		Assert.True (seleccion.gamepadButton[0].activeSelf);
		Boton360 ("360_BButton");
		Assert.True (pista.activeSelf);
		Assert.True (menu.activeSelf);
		Assert.False (seleccion.gameObject.activeSelf);
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Error") || l.StartsWith ("Exception"));
	}
}
