/*
 * Builds a small "Nivel 2" scene around the player with a rifle, the power-up HUD and a row of
 * power-up boxes, walks the player right through the boxes, and then checks how picked power-ups
 * are stored, selected, fired and expire. Each test starts with Partida, which resets the static
 * globals, registers a level builder that calls Rifle, Hud and Caja in that order, loads the scene
 * and runs the clock. Input goes through Pulsar, which Lanzar and the selection tests use. Hueco
 * looks slots up on the scene's ManagerPowerUp, so it only works after Partida.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 10: power-ups.
public class PowerUpTests : EngineTest {
	// Mambo's rifle, as the player's child that PlayerPcAnimationManager finds by name.
	static Rifle2D Rifle (PlayerPcAnimationManager p) {
		GameObject rifle = LivesTests.Hijo (p.gameObject, "Rifle");
		rifle.AddComponent<AudioSource> ();
		Rifle2D r = rifle.AddComponent<Rifle2D> ();
		r.granadaTexture = new[] { new Texture2D (1, 1), new Texture2D (1, 1) };
		r.cursorTexture = new Texture2D (1, 1);
		r.sprite = new Sprite[16];
		r.mamboCara = p.mamboCara;
		// The two bullet prefabs have different names, so the ratio test can tell by name which
		// one the rifle holds after the power-up ends.
		r.bulletNivel3PrefabsSiColision = EngineHost.MakePrefab (new GameObject ("Bullet"));
		r.BulletPu = EngineHost.MakePrefab (new GameObject ("BulletPu"));
		return r;
	}

	// The power-up HUD inside the GUICamera: three slots "Image 1..3" (each with its 10 s counter), the selector and the banner.
	static ManagerPowerUp Hud (PlayerPcAnimationManager p) {
		GameObject canvas = LivesTests.Hijo (p.GUICamara, "Canvas PowerUp");
		canvas.AddComponent<Canvas> ();
		ManagerPowerUp manager = canvas.AddComponent<ManagerPowerUp> ();
		GameObject selector = new GameObject ("Power Up Seleccionado", typeof (RectTransform));
		selector.transform.SetParent (canvas.transform);
		// The selector starts inactive and is shared by all three slots through each PowerUpOn.
		selector.SetActive (false);
		PowerUpSeleccionado seleccion = selector.AddComponent<PowerUpSeleccionado> ();
		GameObject[] huecos = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject hueco = new GameObject ("Image " + (i + 1), typeof (RectTransform));
			hueco.transform.SetParent (canvas.transform);
			// Each slot sits at local x equal to its index, and seleccion.hueco lists them in that
			// order.
			hueco.transform.localPosition = new Vector3 (i, 0, 0);
			// Slots start hidden, and the tests read a slot's activeSelf as "holds a power-up".
			hueco.SetActive (false);
			GameObject contador = LivesTests.Hijo (hueco, "Contador", false);
			contador.AddComponent<ContadorPowerUp> ().texto = contador.AddComponent<Text> ();
			hueco.AddComponent<Animator> ();
			hueco.AddComponent<Image> ();
			hueco.AddComponent<AudioSource> ();
			PowerUpOn on = hueco.AddComponent<PowerUpOn> ();
			on.powerUpSeleccionado = selector;
			on.controles = new[] { LivesTests.Hijo (hueco, "Mando", false), LivesTests.Hijo (hueco, "Teclado", false) };
			huecos[i] = hueco;
		}
		seleccion.hueco = huecos.Select (h => (RectTransform)h.transform).ToArray ();
		// One free/used flag per slot, all false at the start.
		manager.hueco = new bool[3];
		manager.huecos = huecos;
		manager.huecosImage = huecos.Select (h => h.GetComponent<Image> ()).ToArray ();
		manager.fondoPowerUp = LivesTests.Hijo (canvas, "Fondo PowerUp", false);
		manager.cartelPowerUp = LivesTests.Hijo (manager.fondoPowerUp, "Cartel PowerUp");
		manager.cartelPowerUp.AddComponent<Text> ();
		manager.cartelPowerUp.AddComponent<CartelPowerUp> ();
		return manager;
	}

	/// <summary>
	/// The type string sets at most one of the three flags. Any other string leaves all three
	/// false. Every box shares the HUD's slot array as huecoDisponible.
	/// </summary>
	static void Caja (ManagerPowerUp hud, float x, string tipo) {
		GameObject caja = new GameObject ("Caja PowerUp " + tipo);
		caja.transform.position = new Vector3 (x, 0, 0);
		caja.AddComponent<SpriteRenderer> ();
		caja.AddComponent<BoxCollider2D> ().isTrigger = true;
		PowerUp power = caja.AddComponent<PowerUp> ();
		power.canvasPowerUp = hud.gameObject;
		power.powerCogido = LivesTests.Audio (caja);
		power.powerError = LivesTests.Audio (caja);
		power.huecoDisponible = hud.huecos;
		power.bocadilloInvulnerable = LivesTests.Hijo (caja, "Bocadillo Invulnerable", false);
		power.bocadilloRatio = LivesTests.Hijo (caja, "Bocadillo Ratio", false);
		power.bocadilloSpeed = LivesTests.Hijo (caja, "Bocadillo Speed", false);
		power.invulnerable = tipo == "invulnerable";
		power.ratio = tipo == "ratio";
		power.speed = tipo == "speed";
	}

	/// <summary>
	/// The button is down for exactly one engine frame and then released, so the scene sees a
	/// single press and not a held button.
	/// </summary>
	static void Pulsar (string boton) {
		Input.SetButton (boton, true);
		EngineHost.Frame ();
		Input.SetButton (boton, false);
	}

	/// <summary>
	/// Boxes stand 1.5 apart from x = 2, so ("speed", "ratio") puts them at 2 and 3.5. The walk
	/// lasts 2 s plus 2 s per box, which is 6 s for two boxes.
	/// </summary>
	static PlayerPcAnimationManager Partida (params string[] cajas) {
		// These globals are static and outlive a test, so each game resets them before the scene
		// loads.
		VariablesGlobales.easy = true;
		VariablesGlobales.vidas = 3;
		VariablesGlobales.idioma = 1;
		VariablesGlobales.cooperativo = false;
		DetectJoystickPC.mandoDetectado = false;
		PlayerPcAnimationManager player = null;
		LivesTests.RegistrarNivel ("Nivel 2", p => {
			player = p;
			Rifle (p);
			ManagerPowerUp hud = Hud (p);
			for (int i = 0; i < cajas.Length; i++)
				Caja (hud, 2f + 1.5f * i, cajas[i]);
		});
		EngineHost.LoadScene ("Nivel 2");
		EngineHost.RunSeconds (2);
		Input.SetAxis ("Horizontal", 1);
		EngineHost.RunSeconds (2 + 2 * cajas.Length);
		Input.SetAxis ("Horizontal", 0);
		// One frame after releasing the axis lets the stop take effect before the caller asserts.
		EngineHost.Frame ();
		return player;
	}

	// The player fires the selected power-up: Rewired "Accion", read as the legacy "Mouse Center" on macOS and Linux.
	static void Lanzar () {
		Pulsar (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer ? "Mouse Center" : "Accion");
	}

	static GameObject Hueco (int i) {
		return GameObject.FindObjectOfType<ManagerPowerUp> ().huecos[i];
	}

	[Fact]
	public void APickedUpPowerUpFiresAndEndsAfterTenSeconds () {
		PlayerPcAnimationManager mambo = Partida ("speed");
		Assert.True (Hueco (0).activeSelf);
		// The banner text reads in English because idioma was set to 1 in Partida.
		Assert.Equal ("INCREASE SPEED", GameObject.Find ("Cartel PowerUp").GetComponent<Text> ().text);
		Assert.Equal (0.8f, mambo.speed);
		Lanzar ();
		Assert.True (VariablesGlobales.speed);
		Assert.Equal (1.2f, mambo.speed);
		Assert.True (mambo.ligthning.enabled);
		Assert.Equal ("10", Hueco (0).GetComponentInChildren<Text> ().text);
		// At 9.9 s the effect is still on and the counter reads "0". The next 0.2 s crosses the 10
		// s mark, after which speed drops to 0.9 rather than back to 0.8.
		EngineHost.RunSeconds (9.9f);
		Assert.Equal (1.2f, mambo.speed);
		Assert.Equal ("0", Hueco (0).GetComponentInChildren<Text> ().text);
		EngineHost.RunSeconds (0.2f);
		Assert.Equal (0.9f, mambo.speed);
		Assert.False (VariablesGlobales.speed);
		Assert.False (mambo.ligthning.enabled);
		Assert.False (Hueco (0).activeSelf);
	}

	[Fact]
	public void AccionSelectMovesTheSelectionBetweenStoredPowerUps () {
		PlayerPcAnimationManager mambo = Partida ("speed", "ratio");
		Rifle2D rifle = mambo.GetComponentInChildren<Rifle2D> ();
		Assert.True (Hueco (1).activeSelf);
		// With two slots filled, one select press followed by a fire launches speed and not ratio.
		// The second select moves on to ratio.
		Pulsar ("Accion Select");
		Lanzar ();
		Assert.Equal (1.2f, mambo.speed);
		Assert.False (VariablesGlobales.ratio);
		Pulsar ("Accion Select");
		Lanzar ();
		Assert.True (VariablesGlobales.ratio);
		// While ratio is active, the rifle's level-3 bullet is the power-up prefab itself. After
		// 10.1 s it is back to the one named "Bullet".
		Assert.Same (rifle.BulletPu, rifle.bulletNivel3PrefabsSiColision);
		EngineHost.RunSeconds (10.1f);
		Assert.Equal ("Bullet", rifle.bulletNivel3PrefabsSiColision.name);
		Assert.False (Hueco (0).activeSelf);
		Assert.False (Hueco (1).activeSelf);
	}

	[Fact]
	public void ABoxTouchedAsSoonAsItAppearsIsTakenWithASmile () {
		PlayerPcAnimationManager mambo = Partida ("speed");
		ManagerPowerUp hud = GameObject.FindObjectOfType<ManagerPowerUp> ();
		// The new box is built at the player's current x, so its trigger already overlaps the
		// player when it appears.
		EngineHost.Build (() => Caja (hud, mambo.transform.position.x, "ratio"));
		EngineHost.RunSeconds (1);
		Assert.True (Hueco (1).activeSelf);
		Assert.True (mambo.mamboCara.GetComponent<Animator> ().GetBool ("alegre"));
		Input.SetAxis ("Horizontal", 1);
		EngineHost.RunSeconds (1.5f);
		Input.SetAxis ("Horizontal", 0);
		// After the player walks away, the taken box's collider is disabled.
		Assert.False (GameObject.Find ("Caja PowerUp ratio").GetComponent<BoxCollider2D> ().enabled);
	}

	[Fact]
	public void InvulnerableMakesHitsHarmlessUntilItEnds () {
		PlayerPcAnimationManager mambo = Partida ("invulnerable");
		Lanzar ();
		// While invulnerable, a hit leaves all three hearts. After the 10 s run out, the same hit
		// takes the last one.
		mambo.SendMessage ("muertePlayer");
		EngineHost.Frame ();
		Assert.Equal (new[] { true, true, true }, LivesTests.Corazones ());
		EngineHost.RunSeconds (10.1f);
		mambo.SendMessage ("muertePlayer");
		EngineHost.Frame ();
		Assert.Equal (new[] { true, true, false }, LivesTests.Corazones ());
	}
}
