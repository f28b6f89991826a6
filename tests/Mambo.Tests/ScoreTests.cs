/*
 * Builds small "Nivel 1" and leaderboard scenes to check three things: kills add score scaled by
 * the level clock, the level-complete screen keeps best times and stars in PlayerPrefs, and the
 * local leaderboard inserts a new score into the top three. Go, Sprites, Reloj and Torreta put
 * together the named and tagged objects that components look up. Hora writes the clock globals and
 * steps a frame. Terminar and Leaderboard each register and load a scene and return the object a
 * test checks. Dispose clears the static FinNivel after every test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 15: score, medals, level time, stars and the leaderboard.
public class ScoreTests : EngineTest, IDisposable {
	/// <summary>
	/// xUnit disposes the class after each test, so a test that ends with FinNivel true cannot leak
	/// it into the next one.
	/// </summary>
	public void Dispose () {
		VariablesGlobales.FinNivel = false;
	}

	static GameObject Go (string name, GameObject parent = null, string tag = "Untagged") {
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent != null)
			go.transform.SetParent (parent.transform, false);
		return go;
	}

	static Sprite[] Sprites (int count) {
		// The sprites have no texture, because the tests only compare them by identity.
		return Enumerable.Range (0, count).Select (i => Sprite.Create (null, new Rect (0, 0, 10, 10), Vector2.zero)).ToArray ();
	}

	// The level clock as the player's prefab holds it: a "CounterTime" canvas, the clock on its first child.
	static GameObject Reloj () {
		GameObject canvas = Go ("Canvas Counter Time", null, "CounterTime");
		GameObject texto = Go ("Counter Time", canvas);
		texto.AddComponent<Text> ();
		texto.AddComponent<CounterTime> ();
		return texto;
	}

	static void Hora (int minutos, int segundos) {
		VariablesGlobales.minutosNivelActual = minutos;
		VariablesGlobales.segundosNivelActual = segundos;
		Frames (1);
	}

	// A missile turret, scored as one (1125 points a kill).
	static GameObject Torreta (string name) {
		GameObject go = Go (name, null, "Enemy");
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Animator> ();
		// The turret flag on ManagerSystemPoint is what makes a kill score as a turret.
		go.AddComponent<ManagerSystemPoint> ().turret = true;
		Go ("Colliders", go);
		Go ("Turret Rojo", go).SetActive (false);
		TurretAnimationManagerIA torreta = go.AddComponent<TurretAnimationManagerIA> ();
		torreta.barraDamage = Go ("Barra Damage", go);
		torreta.salirAudio = go.AddComponent<AudioSource> ();
		torreta.explosionAudio = go.AddComponent<AudioSource> ();
		torreta.impactoAudio = go.AddComponent<AudioSource> ();
		return go;
	}

	[Fact]
	public void AKillScoresItsPointsTimesTheMedalOfTheClockOnceAndTheHudShowsIt () {
		VariablesGlobales.FinNivel = false;
		VariablesGlobales.score = 0;
		DetectJoystickPC.mandoDetectado = false;
		Text hud = null;
		AudioSource scoreAudio = null;
		GameObject[] torretas = null;
		EngineHost.RegisterScene ("Nivel 1", () => {
			GameObject cam = Go ("Main Camera", null, "MainCamera");
			cam.AddComponent<Camera> ();
			MetodosGlobales metodos = cam.AddComponent<MetodosGlobales> ();
			metodos.coliderAlturaCamara = new GameObject[0];
			scoreAudio = metodos.scoreAudio = cam.AddComponent<AudioSource> ();
			scoreAudio.clip = new AudioClip ();
			Go ("Arma Mambo", null, "PlayerWeapon");
			GameObject score = Go ("Score");
			hud = score.AddComponent<Text> ();
			ColorLerp lerp = score.AddComponent<ColorLerp> ();
			lerp._texto = true;
			lerp._imagen = false;
			// The score's colour lerp starts disabled, and GuiScore holds it.
			lerp.enabled = false;
			score.AddComponent<GuiScore> ().colorLerp = lerp;
			Reloj ();
			torretas = new[] { Torreta ("Torreta A"), Torreta ("Torreta B"), Torreta ("Torreta C") };
		});
		EngineHost.LoadScene ("Nivel 1");
		Frames (2);

		// At 0:40 a kill is worth 1125 × 3 = 3375. A second enemyDead on the same turret adds
		// nothing.
		Hora (0, 40);
		torretas[0].SendMessage ("enemyDead");
		Frames (2);
		Assert.Equal (1125 * 3, VariablesGlobales.score);
		Assert.Equal ("3375", hud.text);
		Assert.True (scoreAudio.isPlaying);
		torretas[0].SendMessage ("enemyDead");
		Assert.Equal (3375, VariablesGlobales.score);

		// At 3:45 the multiplier is 2, which gives 3375 + 2250 = 5625.
		Hora (3, 45);
		torretas[1].SendMessage ("enemyDead");
		Assert.Equal (3375 + 1125 * 2, VariablesGlobales.score);

		// At 5:30 the kill adds nothing, and both the score and the HUD stay at 5625.
		Hora (5, 30);
		torretas[2].SendMessage ("enemyDead");
		Frames (2);
		Assert.Equal (5625, VariablesGlobales.score);
		Assert.Equal ("5625", hud.text);
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception") || l.StartsWith ("Error"));
	}

	// The level-complete screen, as Mambo's end of level reaches it: the screen on, then the clock's time sent to it.
	static CanvasPantallaTiempoFade Terminar (int minutos, int segundos) {
		CanvasPantallaTiempoFade pantalla = null;
		GameObject reloj = null;
		EngineHost.RegisterScene ("Nivel 1", () => {
			GameObject canvas = Go ("Canvas Pantalla Tiempo Nivel");
			canvas.SetActive (false);
			pantalla = canvas.AddComponent<CanvasPantallaTiempoFade> ();
			pantalla.imagen = new[] { Go ("Fondo", canvas).AddComponent<Image> (), Go ("Marco", canvas).AddComponent<Image> (), Go ("Estrellas", canvas).AddComponent<Image> () };
			pantalla.texto = new[] { Go ("Tiempo", canvas).AddComponent<Text> () };
			pantalla.spriteEstrellas = Sprites (7);
			pantalla.canvasGUICamera = new Canvas[0];
			pantalla.cartelGuapo = Go ("Cartel Guapo");
			reloj = Reloj ();
		});
		// FinNivel is false while the scene loads and is set only after the clock has its final
		// time.
		VariablesGlobales.FinNivel = false;
		EngineHost.LoadScene ("Nivel 1");
		Frames (1);
		// The clock is given the screen before the time is set, and it is told to show its text
		// only after the screen is active.
		reloj.SendMessage ("PantallaTimeGameObject", pantalla.gameObject);
		Hora (minutos, segundos);
		VariablesGlobales.FinNivel = true;
		EngineHost.RunSeconds (5f);
		pantalla.gameObject.SetActive (true);
		reloj.SendMessage ("ActivarTextoCounterTime");
		EngineHost.RunSeconds (0.5f);
		return pantalla;
	}

	[Fact]
	public void TheLevelTimeAtTheWinIsShownAndABetterTimeReplacesTheRecordAndItsStarsAndAWorseOneDoesNot () {
		VariablesGlobales.easy = true;
		// A first finish at 4:10 is stored as the record with 3 stars, and the stars image shows
		// spriteEstrellas[3].
		CanvasPantallaTiempoFade pantalla = Terminar (4, 10);
		Assert.Equal ("4:10", pantalla.texto[0].text);
		Assert.Equal (4, PlayerPrefs.GetInt ("minutosNivel1Easy"));
		Assert.Equal (10, PlayerPrefs.GetInt ("segundosNivel1Easy"));
		Assert.Equal (3, PlayerPrefs.GetInt ("estrellasNivel1Easy"));
		Assert.Same (pantalla.spriteEstrellas[3], pantalla.imagen[2].sprite);

		// A better 3:05 replaces the record and raises it to 5 stars. The seconds are shown
		// zero-padded.
		pantalla = Terminar (3, 5);
		Assert.Equal ("3:05", pantalla.texto[0].text);
		Assert.Equal (3, PlayerPrefs.GetInt ("minutosNivel1Easy"));
		Assert.Equal (5, PlayerPrefs.GetInt ("segundosNivel1Easy"));
		Assert.Equal (5, PlayerPrefs.GetInt ("estrellasNivel1Easy"));

		// A worse 5:40 is still displayed, but the stored record and stars stay. Nothing is
		// written under the Hard keys because easy is on.
		pantalla = Terminar (5, 40);
		Assert.Equal ("5:40", pantalla.texto[0].text);
		Assert.Equal (3, PlayerPrefs.GetInt ("minutosNivel1Easy"));
		Assert.Equal (5, PlayerPrefs.GetInt ("segundosNivel1Easy"));
		Assert.Equal (5, PlayerPrefs.GetInt ("estrellasNivel1Easy"));
		Assert.False (PlayerPrefs.HasKey ("minutosNivel1Hard"));
	}

	static InputField Leaderboard () {
		InputField campo = null;
		EngineHost.RegisterScene ("Local Leaderboard", () => {
			GameObject fade = Go ("Scene Fade");
			fade.AddComponent<SceneFade> ().fadeTexture = new Texture2D (4, 4);
			GameObject go = Go ("Leaderboard");
			LeaderboardTestGUI tabla = go.AddComponent<LeaderboardTestGUI> ();
			tabla.texto = go.AddComponent<Text> ();
			campo = tabla.campoInput = Go ("Nombre").AddComponent<InputField> ();
			tabla.scenefade = fade;
			tabla.letraAudio = go.AddComponent<AudioSource> ();
		});
		// The empty Thunderclap scene is registered so the leaderboard has a scene to load next.
		EngineHost.RegisterScene ("Thunderclap", () => { });
		EngineHost.LoadScene ("Local Leaderboard");
		Frames (1);
		return campo;
	}

	[Fact]
	public void AFinishedLevelsScoreEntersTheTopThreeWithItsNameAndThenThunderclapLoads () {
		VariablesGlobales.easy = true;
		VariablesGlobales.FinNivel = true;
		VariablesGlobales.score = 4000;
		// The stored top three are 5000, 3000 and 1000. A score of 4000 should land second and
		// push 1000 out.
		PlayerPrefs.SetInt ("Nivel 1ScoreEasy1", 5000);
		PlayerPrefs.SetString ("Nivel 1scoreEasy1Name", "BOB");
		PlayerPrefs.SetInt ("Nivel 1ScoreEasy2", 3000);
		PlayerPrefs.SetString ("Nivel 1scoreEasy2Name", "ANA");
		PlayerPrefs.SetInt ("Nivel 1ScoreEasy3", 1000);
		PlayerPrefs.SetString ("Nivel 1scoreEasy3Name", "EVA");
		InputField campo = Leaderboard ();
		Assert.Equal ("Local Leaderboard", EngineHost.activeScene);
		// The name field starts as "AAA".
		Assert.Equal ("AAA", campo.text);

		// The name is typed in lower case and stored as "ZOE".
		campo.text = "zoe";
		Input.SetButton ("Fire", true);
		Frames (2);
		Assert.Equal (new[] { 5000, 4000, 3000 }, new[] { 1, 2, 3 }.Select (i => PlayerPrefs.GetInt ("Nivel 1ScoreEasy" + i)));
		Assert.Equal (new[] { "BOB", "ZOE", "ANA" }, new[] { 1, 2, 3 }.Select (i => PlayerPrefs.GetString ("Nivel 1scoreEasy" + i + "Name")));
		// About 2 s after the name is entered, Thunderclap becomes the active scene.
		EngineHost.RunSeconds (2.1f);
		Assert.Equal ("Thunderclap", EngineHost.activeScene);
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception") || l.StartsWith ("Error"));

		// A score of 900 is below the third place of 3000. The leaderboard moves straight on to
		// Thunderclap and leaves the table unchanged.
		VariablesGlobales.score = 900;
		Leaderboard ();
		Assert.Equal ("Thunderclap", EngineHost.activeScene);
		Assert.Equal (3000, PlayerPrefs.GetInt ("Nivel 1ScoreEasy3"));
	}
}
