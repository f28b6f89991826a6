/*
 * Builds a level's pause canvas and drives pausing, the sound panel, resuming and abandoning
 * inside a level loaded through LivesTests helpers. Partida sets the static game state and
 * registers "Nivel 2" with Menu as its extra builder, plus an empty "Menu" scene to leave to. It
 * then loads the level, runs 2.5 s and returns the PauseMenuV1 found there. Tests press buttons
 * through Pulsar and check the time scale, the pausa flag, the listener volume and which panels
 * are showing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 16: the pause menu.
public class PauseTests : EngineTest {
	static Image Imagen (GameObject padre, string nombre) {
		// Creates the named child and gives it an Image.
		return LivesTests.Hijo (padre, nombre).AddComponent<Image> ();
	}

	// The pause canvas of a level: PauseMenuV1 with its background (off), camera (off) and sound panel (off); the
	// gamepad hint BotonPauseMenu three levels down, inside the background, and the animated AnimacionPausa.
	static PauseMenuV1 Menu (PlayerPcAnimationManager p) {
		GameObject canvas = new GameObject ("Canvas Pause Menu");
		PauseMenuV1 pausa = canvas.AddComponent<PauseMenuV1> ();
		pausa.mainMenuSceneName = "Menu";
		pausa.guiCamera = p.GUICamara;
		pausa.camaraPauseMenu = LivesTests.Hijo (canvas, "Camara Pause Menu", false);
		pausa.fondo = LivesTests.Hijo (canvas, "Fondo", false);
		pausa.fondoImage = pausa.fondo.AddComponent<Image> ();
		pausa.continuarImage = Imagen (pausa.fondo, "Continuar");
		pausa.continuarButton = pausa.continuarImage.gameObject.AddComponent<Button> ();
		pausa.abandonarImage = Imagen (pausa.fondo, "Abandonar");
		// One two-element array is shared by all four sprite fields.
		pausa.fondoSprite = pausa.continuarSprite = pausa.abandonarSprite = pausa.continuarPressed = new Sprite[2];
		Imagen (LivesTests.Hijo (pausa.fondo, "Botones"), "Boton Pausa").gameObject.AddComponent<BotonPauseMenu> ();
		AnimacionPausa animacion = Imagen (pausa.fondo, "Animacion Pausa").gameObject.AddComponent<AnimacionPausa> ();
		// The three frames give AnimacionPausa sprites to switch between; the pause test checks
		// that the sprite changes while time is stopped.
		animacion.spriteImagen = Enumerable.Range (0, 3).Select (i => Sprite.Create (null, new Rect (0, 0, 1, 1), Vector2.zero)).ToArray ();
		pausa.canvasAudio = LivesTests.Hijo (pausa.fondo, "Canvas Audio", false);
		CanvasAudio audio = pausa.canvasAudio.AddComponent<CanvasAudio> ();
		audio.guicamara = p.GUICamara;
		audio.textoMusic = Imagen (pausa.canvasAudio, "Music").gameObject.AddComponent<Text> ();
		audio.textoFx = Imagen (pausa.canvasAudio, "Fx").gameObject.AddComponent<Text> ();
		audio.globalMusicImage = Imagen (pausa.canvasAudio, "Global Music");
		audio.globalFxImage = Imagen (pausa.canvasAudio, "Global Fx");
		// The music and effects sprite fields share one two-element array.
		audio.globalMusicSprite = audio.globalFxSprite = new Sprite[2];
		return pausa;
	}

	/// <summary>
	/// The release is set without a frame of its own, so the caller's next frame sees it.
	/// </summary>
	static void Pulsar (string boton) {
		Input.SetButton (boton, true);
		EngineHost.Frame ();
		Input.SetButton (boton, false);
	}

	static PauseMenuV1 Partida (bool easy, int vidas) {
		VariablesGlobales.easy = easy;
		VariablesGlobales.vidas = vidas;
		VariablesGlobales.cooperativo = false;
		DetectJoystickPC.mandoDetectado = false;
		// The stored music level of 0.7 is what the sound panel shows as "7".
		PlayerPrefs.SetFloat ("music", 0.7f);
		LivesTests.RipManagerPrevio ();
		LivesTests.RegistrarNivel ("Nivel 2", p => Menu (p));
		EngineHost.RegisterScene ("Menu", () => { });
		EngineHost.LoadScene ("Nivel 2");
		// 2.5 s gives the level time to start before the pause menu is looked up.
		EngineHost.RunSeconds (2.5f);
		return UnityEngine.Object.FindObjectOfType<PauseMenuV1> ();
	}

	[Fact]
	public void PausaStopsTheLevelOpensTheSoundPanelAndResumes () {
		PauseMenuV1 menu = Partida (true, 3);
		Transform mambo = GameObject.FindWithTag ("Player").transform;
		Input.SetAxis ("Horizontal", 1);
		EngineHost.RunSeconds (0.5f);
		// An easy-mode hit: its 2 s of invulnerability end by Invoke, which must wait out the pause.
		mambo.SendMessage ("muertePlayer");
		Pulsar ("Pausa");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (VariablesGlobales.pausa);
		Assert.True (menu.fondo.activeSelf);
		Assert.True (menu.camaraPauseMenu.activeSelf);
		// While paused, the listener is muted.
		Assert.Equal (0f, AudioListener.volume);
		Image animacion = menu.fondo.transform.Find ("Animacion Pausa").GetComponent<Image> ();
		Sprite antes = animacion.sprite;
		float x = mambo.position.x;
		// Horizontal is still 1, so an unchanged x after 3 s shows that the time stop halts the
		// player.
		EngineHost.RunSeconds (3);
		Assert.Equal (x, mambo.position.x);
		// More than the 2 s of invulnerability has passed in real frames, yet god mode stays on
		// because its timer is frozen by the pause.
		Assert.True (PlayerPcAnimationManager.modoDios);
		Assert.NotSame (antes, animacion.sprite);
		Pulsar ("Audio Menu");
		EngineHost.Frame ();
		Assert.True (menu.canvasAudio.activeSelf);
		Assert.Equal ("7", menu.canvasAudio.GetComponentInChildren<Text> ().text);
		Pulsar ("Pausa");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (VariablesGlobales.pausa);
		Assert.False (menu.fondo.activeSelf);
		Assert.Equal (1f, AudioListener.volume);
		// After resuming, 2.1 s is enough for the invulnerability to end and for the player to
		// walk more than a unit.
		EngineHost.RunSeconds (2.1f);
		Assert.False (PlayerPcAnimationManager.modoDios);
		Assert.True (mambo.position.x > x + 1f);
	}

	[Fact]
	public void AbandonarLeavesToTheMenuClearingTombstonesAndClock () {
		// Hard mode with a single life, so one death leaves a tombstone.
		Partida (false, 1);
		GameObject.FindWithTag ("Player").SendMessage ("muertePlayer");
		// 8.5 s after the death, exactly one object tagged Rip must exist.
		EngineHost.RunSeconds (8.5f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Rip"));
		EngineHost.RunSeconds (2.5f);
		Pulsar ("Pausa");
		Pulsar ("Abandonar");
		// 0.3 s after Abandonar the menu scene is active, time runs again, and the tombstones,
		// RipManager and time counter are gone.
		EngineHost.RunSeconds (0.3f);
		Assert.Equal ("Menu", EngineHost.activeScene);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (VariablesGlobales.pausa);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Rip"));
		Assert.Null (GameObject.FindWithTag ("RipManager"));
		Assert.Null (GameObject.FindWithTag ("CounterTime"));
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception"));
	}
}
