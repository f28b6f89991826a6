/*
 * Builds a bare level in code and drives it with engine time and input axes to check hits, hearts,
 * lives, death, game over, checkpoints, the life crate and the bar girl's refill. Partida resets
 * the static game state, builds the tombstone manager first, registers the level through
 * RegistrarNivel and loads it. Tests add their own objects through the extra callback, which runs
 * inside the scene builder, so the reload after a death rebuilds them too. The statics in
 * VariablesGlobales, PlayerRespawn.respawnScore and PlayerPcAnimationManager._muerte are shared
 * between tests and between the scenes of one test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 9: damage, hearts, lives, death, game over and checkpoints.
public class LivesTests : EngineTest {
	/// <summary>
	/// These are bare one-pixel sprites told apart only by reference: Corazones reads a slot as
	/// whole when its sprite is this exact corazon object.
	/// </summary>
	static readonly Sprite corazon = Sprite.Create (null, new Rect (0, 0, 1, 1), Vector2.zero);
	static readonly Sprite corazonRoto = Sprite.Create (null, new Rect (0, 0, 1, 1), Vector2.zero);
	/// <summary>
	/// Ten distinct sprites, indexes 0 to 9, fill the HUD's life-number sprite array.
	/// </summary>
	static readonly Sprite[] numeroVidas = Enumerable.Range (0, 10).Select (i => Sprite.Create (null, new Rect (0, 0, 1, 1), Vector2.zero)).ToArray ();

	/// <summary>
	/// Makes a named object, parents it when padre is not null and sets its active flag; activo
	/// defaults to true here, unlike in Hijos.
	/// </summary>
	internal static GameObject Hijo (GameObject padre, string nombre, bool activo = true) {
		GameObject go = new GameObject (nombre);
		if (padre != null)
			go.transform.SetParent (padre.transform);
		go.SetActive (activo);
		return go;
	}

	/// <summary>
	/// Children come out named "nombre 0", "nombre 1" and so on, and are inactive by default.
	/// </summary>
	static GameObject[] Hijos (GameObject padre, string nombre, int n, bool activo = false) {
		return Enumerable.Range (0, n).Select (i => Hijo (padre, nombre + " " + i, activo)).ToArray ();
	}

	internal static AudioSource Audio (GameObject go) {
		return Hijo (go, "Audio").AddComponent<AudioSource> ();
	}

	// The tombstone manager comes from the scene before the level and lives on (DontDestroyOnLoad in its Start).
	internal static void RipManagerPrevio () {
		EngineHost.Build (() => {
			GameObject rip = new GameObject ("Rip Manager (D'ont Destroy)");
			rip.tag = "RipManager";
			rip.AddComponent<RipManager> ();
		});
		// The frame lets the manager's Start run before Partida loads the level.
		EngineHost.Frame ();
	}

	// A level as its scene holds it: main camera (with the game-over fade actor), fade, clock, the HUD camera (off
	// until Mambo turns it on after 2 s) and Mambo at (0,0); extra adds the test's objects (checkpoints, crates...).
	internal static void RegistrarNivel (string nombre, Action<PlayerPcAnimationManager> extra = null) {
		// The builder runs on every load of the scene, so the reload after a death makes a new
		// Mambo and a new HUD, which the easy-mode test checks with NotSame.
		EngineHost.RegisterScene (nombre, () => {
			GameObject cam = new GameObject ("Main Camera");
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3 (0, 0, -10);
			cam.AddComponent<Camera> ();
			cam.AddComponent<BoxCollider2D> ();
			cam.AddComponent<CameraShake> ().cam = cam.GetComponent<Camera> ();
			cam.AddComponent<MetodosGlobales> ().coliderAlturaCamara = new GameObject[0];
			GameObject actorCamara = Hijo (cam, "Actor Muerte Camara");
			actorCamara.AddComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
			actorCamara.AddComponent<Animator> ();
			// Hijos leaves the single Game Over child inactive.
			actorCamara.AddComponent<ActorMuerteCamara> ().gameOver = Hijos (cam, "Game Over", 1);

			new GameObject ("Scene Fade").AddComponent<SceneFade> ().fadeTexture = new Texture2D (1, 1);

			GameObject counter = new GameObject ("Counter Time");
			counter.tag = "CounterTime";
			GameObject counterText = Hijo (counter, "Text");
			counterText.AddComponent<Text> ();
			counterText.AddComponent<CounterTime> ();

			GameObject gui = new GameObject ("GUICamera");
			gui.SetActive (false);
			GUICamera hud = gui.AddComponent<GUICamera> ();
			AudioMusicLevelManager musica = gui.AddComponent<AudioMusicLevelManager> ();
			musica.audioMusic = new[] { Audio (gui), Audio (gui), Audio (gui) };
			// All five life slots start on the whole-heart sprite, but only slots 1 to 3 get
			// animators, the same three that Corazones reads.
			hud.canvasVidas = Enumerable.Range (0, 5).Select (i => Hijo (gui, "Vida " + i)).ToArray ();
			foreach (GameObject v in hud.canvasVidas)
				v.AddComponent<Image> ().sprite = corazon;
			hud.corazonVida = corazon;
			hud.corazonVidaRotoSprite = corazonRoto;
			hud.numeroVidasSprite = numeroVidas;
			hud.danoRojo = Hijo (gui, "Daño Rojo", false);
			hud.corazonAnimator = hud.canvasVidas.Skip (1).Take (3).Select (v => v.AddComponent<Animator> ()).ToArray ();
			hud.imagenUI = new Camera[0];
			GameObject cara = Hijo (Hijo (Hijo (gui, "Canvas"), "Panel"), "Mambo Cara");
			cara.tag = "Mambo Cara";
			cara.AddComponent<Animator> ();
			GestorGestosCaraMambo gestos = cara.AddComponent<GestorGestosCaraMambo> ();
			// All four clip fields share one array of eight empty entries.
			gestos.animClip1 = gestos.animClip2 = gestos.animClip3 = gestos.animClip4 = new AnimationClip[8];
			hud.mamboCara = cara;

			GameObject daño = new GameObject ("Imagen Daño");
			ImagenDaño imagenDaño = daño.AddComponent<ImagenDaño> ();
			imagenDaño.imagen = daño.AddComponent<Image> ();
			imagenDaño.spriteImagen = new Sprite[2];
			imagenDaño._borde = true;

			GameObject mambo = new GameObject ("Mambo");
			mambo.tag = "Player";
			mambo.AddComponent<Animator> ();
			mambo.AddComponent<SpriteRenderer> ();
			// Mambo gets a kinematic body with a 0.3 by 0.3 box at (0,0); the bullet, crate,
			// checkpoint and bar girl in the tests are placed along the x axis to meet this box.
			mambo.AddComponent<Rigidbody2D> ().isKinematic = true;
			mambo.AddComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);
			PlayerPcAnimationManager p = mambo.AddComponent<PlayerPcAnimationManager> ();
			p.bocadilloVenga = Hijos (mambo, "Venga", 2);
			p.respawn = Hijos (mambo, "Respawn", 2);
			p.GUICamara = gui;
			p.mamboCara = cara;
			p.imagenDaño = daño;
			p.muerteAudio = Audio (mambo);
			p.muertesVarias = new[] { new AudioClip () };
			p.caidaAudio = Audio (mambo);
			p.caidaAudioClip = new[] { new AudioClip () };
			p.dormirAudio = Audio (mambo);
			p.actorWC = Hijo (mambo, "Actor WC", false);
			p.actorSleep = Hijo (mambo, "Actor Sleep", false);
			p.actorTe = Hijo (mambo, "Actor Te", false);
			p.barca = Hijo (mambo, "Barca", false);
			p.colisionadorSpecialMove = Hijo (mambo, "Colisionador Special Move");
			p.canvasPantallaTime = Hijo (null, "Canvas Pantalla Time", false);
			p.powerDownGuiCamara = Hijo (gui, "Power Down", false);
			p.outline = mambo.AddComponent<MonoBehaviour> ();
			p.hsv = mambo.AddComponent<MonoBehaviour> ();
			p.ligthning = mambo.AddComponent<MonoBehaviour> ();
			p.sangrePrefab = EngineHost.MakePrefab (new GameObject ("Sangre"));
			p.actorMuerteOnaExpansiva = Hijo (mambo, "Actor Muerte Onda");
			p.actorMuerteOnaExpansiva.AddComponent<Animator> ().enabled = false;
			p.actorMuerte = Hijo (mambo, "Actor Muerte", false);
			p.actorMuerte.AddComponent<Animator> ();
			ActorMuerteEspectacular espectacular = p.actorMuerte.AddComponent<ActorMuerteEspectacular> ();
			espectacular.tiempo = 0.5f;
			espectacular.trozos = Hijos (p.actorMuerte, "Trozo", 2);
			espectacular.camaraRota = Hijos (cam, "Camara Rota", 1);
			espectacular.camaraActor = actorCamara;
			p.WaypointRipManager = Hijo (mambo, "Waypoint Rip Manager", false);
			// Four active waypoints sit under the inactive manager, and only the first is moved,
			// 0.5 along x.
			p.waypointRip = Hijos (p.WaypointRipManager, "Waypoint", 4, true).Select (w => w.transform).ToArray ();
			p.waypointRip[0].localPosition = new Vector3 (0.5f, 0, 0);
			GameObject lapida = new GameObject ("Rip");
			lapida.tag = "Rip";
			lapida.AddComponent<Animator> ();
			lapida.AddComponent<PolygonCollider2D> ();
			Rip rip = lapida.AddComponent<Rip> ();
			rip.lapidaImpacto = Audio (lapida);
			rip.lapidaDestruir = Audio (lapida);
			// The Rip-tagged tombstone becomes a prefab, and the game-over test counts its copies
			// by that tag.
			p.ripPref = EngineHost.MakePrefab (lapida);

			// This runs last so the test's objects can read fields already set on p, such as
			// GUICamara and mamboCara.
			extra?.Invoke (p);
		});
	}

	// alturaRespawn: where the level puts Mambo back once the checkpoint is reached; at 0 he lands inside its trigger.
	static void Checkpoint (PlayerPcAnimationManager p, float alturaRespawn = 1) {
		GameObject respawn = new GameObject ("Respawn");
		respawn.tag = "Respawn";
		// The respawn point, flag and trigger zone all sit at x = 4, the spot Mambo reaches after
		// walking right for 5 s in the checkpoint tests.
		respawn.transform.position = new Vector3 (4, alturaRespawn, 0);
		GameObject bandera = new GameObject ("CheckPoint1");
		bandera.transform.position = new Vector3 (4, 0.5f, 0);
		bandera.AddComponent<Animator> ();
		ChekpointControl control = bandera.AddComponent<ChekpointControl> ();
		control.check = Hijo (bandera, "Check", false);
		control.radio = 1f;
		GameObject zona = new GameObject ("Player Respawn");
		zona.transform.position = new Vector3 (4, 0, 0);
		zona.AddComponent<BoxCollider2D> ().isTrigger = true;
		PlayerRespawn respawnPlayer = zona.AddComponent<PlayerRespawn> ();
		respawnPlayer.checkPoint1 = bandera;
		respawnPlayer.respawnAudio = Audio (zona);
		// The name matches VariablesGlobales.respawnNivel2, which the tests assert is set once the
		// zone is reached.
		respawnPlayer.nombreRespawnNivel = "respawnNivel2";
	}

	static void Cajon (PlayerPcAnimationManager p, float x = 2) {
		GameObject cajones = new GameObject ("Cajones Vida");
		GameObject cajon = new GameObject ("Vidas Cajon");
		cajon.transform.position = new Vector3 (x, 0, 0);
		cajon.AddComponent<SpriteRenderer> ();
		cajon.AddComponent<AudioSource> ();
		cajon.AddComponent<BoxCollider2D> ().isTrigger = true;
		VidasCajon vidas = cajon.AddComponent<VidasCajon> ();
		vidas.bocadilloCorazon = Hijo (cajon, "Bocadillo Corazon");
		vidas.GUICamara = p.GUICamara;
		// This is one crate, matching the single entry Partida gives cajonVidaCogidoNivel.
		cajones.AddComponent<CajonesVida> ().cajonVida = new[] { cajon };
	}

	static void Chica (PlayerPcAnimationManager p) {
		GameObject chica = new GameObject ("Chica Bar");
		// She stands at x = -2, so holding Horizontal at -1 walks Mambo to her.
		chica.transform.position = new Vector3 (-2, 0, 0);
		chica.AddComponent<Animator> ();
		chica.AddComponent<AudioSource> ();
		chica.AddComponent<BoxCollider2D> ().isTrigger = true;
		ChicaBar bar = chica.AddComponent<ChicaBar> ();
		bar.mamboCara = p.mamboCara;
		bar.corazon = Hijos (chica, "Corazon", 3);
		bar.vidaExtra = Audio (chica);
	}

	static PlayerPcAnimationManager Mambo () {
		return UnityEngine.Object.FindObjectOfType<PlayerPcAnimationManager> ();
	}

	// What an enemy's bullet or blow does to the player.
	static void Golpe () {
		GameObject.FindWithTag ("Player").SendMessage ("muertePlayer");
		// One frame passes so the hit has been handled before the caller asserts.
		EngineHost.Frame ();
	}

	// A soldier's bullet (the enemyBullet prefab they fire) leaving from where he stands, aimed at Mambo.
	static void BalaEnemiga (Vector3 desde) {
		GameObject bala = new GameObject ("Enemy Bullet", typeof (SpriteRenderer), typeof (AudioSource), typeof (CircleCollider2D), typeof (EnemyBullet));
		bala.tag = "BulletEnemy";
		bala.transform.position = desde;
		// The bullet has a radius of 0.05 and starts from x = 2 against Mambo's box at the origin;
		// holding Vertical at 1 in the bullet test makes it miss.
		bala.GetComponent<CircleCollider2D> ().radius = 0.05f;
		bala.GetComponent<CircleCollider2D> ().isTrigger = true;
	}

	// The three hearts of the easy-mode HUD, left to right: true while whole.
	internal static bool[] Corazones () {
		GUICamera hud = UnityEngine.Object.FindObjectOfType<GUICamera> ();
		// Reads slots 1 to 3 of the five, compared by sprite reference.
		return hud.canvasVidas.Skip (1).Take (3).Select (v => v.GetComponent<Image> ().sprite == corazon).ToArray ();
	}

	static void Partida (bool easy, int vidas, Action<PlayerPcAnimationManager> extra = null) {
		// These statics outlive a scene and a test. Each game therefore starts from the given mode
		// and lives, with score, partial scores, checkpoint flags, crate state, co-op, respawn
		// score and gamepad detection cleared.
		VariablesGlobales.easy = easy;
		VariablesGlobales.vidas = vidas;
		VariablesGlobales.score = 0;
		VariablesGlobales.scoreParcial1 = VariablesGlobales.scoreParcial2 = false;
		VariablesGlobales.respawnNivel2 = VariablesGlobales.respawnFinal2 = false;
		VariablesGlobales.cajonVidaCogidoNivel = new bool[1];
		VariablesGlobales.cooperativo = false;
		PlayerRespawn.respawnScore = 0;
		DetectJoystickPC.mandoDetectado = false;
		// The tombstone manager has to exist before the level loads, as it does when the level
		// follows another scene.
		RipManagerPrevio ();
		RegistrarNivel ("Nivel 2", extra);
		// The leaderboard scene is registered empty as the target of the game-over exit.
		EngineHost.RegisterScene ("Local Leaderboard", () => { });
		EngineHost.LoadScene ("Nivel 2");
		// Three seconds passes the 2 s after which Mambo turns the HUD camera on, so the hearts
		// can be read.
		EngineHost.RunSeconds (3);
	}

	[Fact]
	public void InEasyModeEachHitBreaksAHeartAndTheFourthCostsALife () {
		// In easy mode with 3 lives, three hits break the hearts one by one from the right. The
		// next hit, with all hearts gone, starts the death.
		Partida (true, 3);
		PlayerPcAnimationManager mambo = Mambo ();
		Assert.Equal (new[] { true, true, true }, Corazones ());
		Golpe ();
		Assert.Equal (new[] { true, true, false }, Corazones ());
		Golpe ();
		// A hit given straight after another changes nothing; the 2 s waits before the later hits
		// let each one land.
		Assert.Equal (new[] { true, true, false }, Corazones ());
		EngineHost.RunSeconds (2);
		Golpe ();
		EngineHost.RunSeconds (2);
		Golpe ();
		Assert.Equal (new[] { false, false, false }, Corazones ());
		Assert.False (PlayerPcAnimationManager._muerte);
		EngineHost.RunSeconds (2);
		Golpe ();
		Assert.True (PlayerPcAnimationManager._muerte);
		Assert.True (mambo.GetComponent<Animator> ().GetBool ("muerte"));
		// After 8.5 s the level has reloaded with a new Mambo, one life fewer (3 to 2) and _muerte
		// cleared; 2 s more turns the HUD on with full hearts.
		EngineHost.RunSeconds (8.5f);
		Assert.Equal ("Nivel 2", EngineHost.activeScene);
		Assert.NotSame (mambo, Mambo ());
		Assert.Equal (2, VariablesGlobales.vidas);
		Assert.False (PlayerPcAnimationManager._muerte);
		EngineHost.RunSeconds (2);
		Assert.Equal (new[] { true, true, true }, Corazones ());
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception"));
	}

	[Fact]
	public void ASoldiersBulletBreaksAHeartWhenItReachesMamboAndNoneWhenItMisses () {
		Partida (true, 3);
		// From x = 2 the bullet reaches Mambo within 1.5 s and breaks the rightmost heart.
		BalaEnemiga (new Vector3 (2, 0, 0));
		EngineHost.RunSeconds (1.5f);
		Assert.Equal (new[] { true, true, false }, Corazones ());
		EngineHost.RunSeconds (2);
		BalaEnemiga (new Vector3 (2, 0, 0));
		EngineHost.Frame ();
		// Holding Vertical at 1 while the second bullet travels keeps the hearts as they were.
		Input.SetAxis ("Vertical", 1);
		EngineHost.RunSeconds (1.5f);
		Input.SetAxis ("Vertical", 0);
		Assert.Equal (new[] { true, true, false }, Corazones ());
	}

	[Fact]
	public void TheBarGirlsKissRefillsTheHeartsInEasyMode () {
		// Two hits leave one heart, and walking left for 2.5 s reaches the girl at x = -2. After
		// 1.5 s more, all three hearts are whole again; the refill gives hearts, not lives, which
		// stay at 3.
		Partida (true, 3, Chica);
		Golpe ();
		EngineHost.RunSeconds (2);
		Golpe ();
		Assert.Equal (new[] { true, false, false }, Corazones ());
		Input.SetAxis ("Horizontal", -1);
		EngineHost.RunSeconds (2.5f);
		Input.SetAxis ("Horizontal", 0);
		EngineHost.RunSeconds (1.5f);
		Assert.Equal (new[] { true, true, true }, Corazones ());
		Golpe ();
		Assert.Equal (new[] { true, true, false }, Corazones ());
		Assert.Equal (3, VariablesGlobales.vidas);
	}

	[Fact]
	public void DyingAfterACheckpointRespawnsThereWithItsScoreAndTheLifeCrateStaysTaken () {
		// In hard mode with 1 life, walking right passes the crate at x = 2 (lives 1 to 2) and
		// reaches the checkpoint at x = 4, which stores the score of 150. Dying with 400 brings
		// Mambo back at (4, 1, 0) with 1 life and the score reset to 150. The flag stays raised
		// and the crate stays gone.
		Partida (false, 1, p => { Checkpoint (p); Cajon (p); });
		VariablesGlobales.score = 150;
		Input.SetAxis ("Horizontal", 1);
		EngineHost.RunSeconds (5);
		Input.SetAxis ("Horizontal", 0);
		EngineHost.Frame ();
		Assert.Equal (2, VariablesGlobales.vidas);
		Assert.True (VariablesGlobales.respawnNivel2);
		Assert.Equal (150, PlayerRespawn.respawnScore);
		VariablesGlobales.score = 400;
		Golpe ();
		// In hard mode the first hit already starts the death.
		Assert.True (PlayerPcAnimationManager._muerte);
		EngineHost.RunSeconds (8.5f);
		Assert.Equal (1, VariablesGlobales.vidas);
		Assert.Equal (new Vector3 (4, 1, 0), Mambo ().transform.position);
		Assert.Equal (150, VariablesGlobales.score);
		Assert.True (GameObject.Find ("CheckPoint1").GetComponent<Animator> ().GetBool ("izar"));
		Assert.False (UnityEngine.Object.FindObjectOfType<CajonesVida> ().cajonVida[0].activeSelf);
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception"));
	}

	[Fact]
	public void ALifeCrateReachedInTheLevelsFirstSecondsGivesOneLifeAndASmile () {
		// The axis is set before Partida, so Mambo walks during its 3 s and meets the crate at x =
		// 1: lives go from 1 to 2 and the face's "alegre" flag is set.
		Input.SetAxis ("Horizontal", 1);
		Partida (false, 1, p => Cajon (p, 1));
		Assert.Equal (2, VariablesGlobales.vidas);
		Assert.True (Mambo ().mamboCara.GetComponent<Animator> ().GetBool ("alegre"));
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception"));
	}

	[Fact]
	public void ComingBackOntoTheReachedCheckpointAfterADeathThrowsNothing () {
		// A respawn height of 0 puts Mambo back at (4, 0, 0), inside the checkpoint's own trigger,
		// and the 3 s after the respawn must log no exception.
		Partida (false, 2, p => Checkpoint (p, 0));
		Input.SetAxis ("Horizontal", 1);
		EngineHost.RunSeconds (5);
		Input.SetAxis ("Horizontal", 0);
		EngineHost.Frame ();
		Assert.True (VariablesGlobales.respawnNivel2);
		Golpe ();
		EngineHost.RunSeconds (8.5f);
		Assert.Equal (new Vector3 (4, 0, 0), Mambo ().transform.position);
		EngineHost.RunSeconds (3);
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception"));
	}

	[Fact]
	public void LosingTheLastLifeShowsGameOverClearsTheTombstonesAndGoesToTheLeaderboard () {
		// The first death with 1 life drops the lives to 0 and leaves one tombstone. The next hit,
		// with no lives left, turns the HUD off, sets the explosion and game-over flags and adds a
		// second tombstone. Four seconds on, the leaderboard opens with every tombstone, the
		// tombstone manager and the CounterTime object gone.
		Partida (false, 1);
		Golpe ();
		EngineHost.RunSeconds (8.5f);
		Assert.Equal (0, VariablesGlobales.vidas);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Rip"));
		EngineHost.RunSeconds (3);
		Golpe ();
		EngineHost.RunSeconds (5);
		Assert.False (Mambo ().GUICamara.activeSelf);
		Assert.True (Mambo ().actorMuerte.GetComponent<Animator> ().GetBool ("muerteExplosion"));
		Assert.True (GameObject.Find ("Actor Muerte Camara").GetComponent<Animator> ().GetBool ("gameOver"));
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Rip").Length);
		EngineHost.RunSeconds (4);
		Assert.Equal ("Local Leaderboard", EngineHost.activeScene);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Rip"));
		Assert.Null (GameObject.FindWithTag ("RipManager"));
		Assert.Null (GameObject.FindWithTag ("CounterTime"));
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception"));
	}
}
