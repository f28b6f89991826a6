/*
 * Builds a player-1 level by hand and checks walking, facing, firing and rolling. Inside
 * EngineHost.Build, BuildLevel creates the camera, time counter, face, pointer and player. Around
 * the player it places 32 trigger sectors tagged GradosArma and 32 muzzle points at the same
 * angles, then adds the rifle with a trigger tip and the bullet and casing prefabs. Tests read the
 * player's facing (1..32) from the static _valorAnimacionIdle, and index the muzzles with it.
 * Statics such as controlJugador, _clickDisparoActive and mandoDetectado carry state between
 * frames, and Dispose clears the gamepad flag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 7: player 1 walks, rolls, aims and fires.
public class PlayerTests : EngineTest, System.IDisposable {
	// A gamepad connected here must not outlive the test: the static would make the next test's rifle aim with a pointer.
	public void Dispose () {
		DetectJoystickPC.mandoDetectado = false;
	}

	// What a level holds for player 1: camera, HUD face, time counter, gamepad pointer, the player with its rifle and
	// the 32 facing sectors (tag "GradosArma") that the rifle's tip touches, and the bullet and casing prefabs.
	internal class Level {
		/// <summary>
		/// Objects the tests inspect after the level is built; they are filled inside the Build
		/// lambda.
		/// </summary>
		public Camera camera;
		public GameObject player, rifle, pointer, roll, face;
		public PlayerPcAnimationManager manager;
		public Rifle2D rifle2D;
		public Transform[] muzzles;
	}

	internal static Level BuildLevel (Vector3 playerAt) {
		// Static game settings are reset first so that earlier tests cannot change language,
		// lives, co-op, modifiers or the chosen weapon.
		VariablesGlobales.idioma = 0;
		VariablesGlobales.vidas = 3;
		VariablesGlobales.cooperativo = false;
		VariablesGlobales.cocodrilo = false;
		VariablesGlobales.speed = false;
		SelectWeapon.armaSeleccionada = "AK 47";
		Level l = new Level ();
		EngineHost.Build (() => {
			new GameObject ("Detect Joystick").AddComponent<DetectJoystickPC> ();

			GameObject cam = new GameObject ("Main Camera") { tag = "MainCamera" };
			cam.transform.position = new Vector3 (0f, 0f, -10f);
			l.camera = cam.AddComponent<Camera> ();
			cam.AddComponent<CameraShake> ().cam = l.camera;
			MetodosGlobales metodos = cam.AddComponent<MetodosGlobales> ();
			metodos.coliderAlturaCamara = new[] { new GameObject ("Colider Altura") };

			GameObject counter = new GameObject ("CounterTime") { tag = "CounterTime" };
			GameObject counterText = new GameObject ("Texto");
			counterText.transform.SetParent (counter.transform);
			counterText.AddComponent<Text> ();
			counterText.AddComponent<CounterTime> ();

			l.face = new GameObject ("Mambo Cara") { tag = "Mambo Cara" };
			l.face.AddComponent<Animator> ();
			GestorGestosCaraMambo gestos = l.face.AddComponent<GestorGestosCaraMambo> ();
			gestos.animClip1 = gestos.animClip2 = gestos.animClip3 = gestos.animClip4 = new AnimationClip[8];

			l.pointer = new GameObject ("Puntero Xbox");
			l.pointer.AddComponent<SpriteRenderer> ();
			l.pointer.AddComponent<CircleCollider2D> ().enabled = false;
			XboX360Cursor cursor = l.pointer.AddComponent<XboX360Cursor> ();
			cursor.pauseFondo = new GameObject ("Pause Fondo");
			cursor.granadaSprite = new Sprite[2];
			metodos.puntero = l.pointer;

			l.player = new GameObject ("Mambo") { tag = "Player" };
			l.player.transform.position = playerAt;
			l.player.AddComponent<Animator> ();
			l.player.AddComponent<SpriteRenderer> ();
			l.player.AddComponent<Rigidbody2D> ().isKinematic = true;
			l.player.AddComponent<CircleCollider2D> ().radius = 0.2f;
			// Sectors sit on a radius of 1 with trigger radius 0.1, centred on the same circle as
			// the rifle tip, which is one unit from the rifle.
			for (int i = 1; i <= 32; i++) {
				GameObject sector = Child (l.player, i.ToString (), Around (i, 1f));
				sector.tag = "GradosArma";
				CircleCollider2D c = sector.AddComponent<CircleCollider2D> ();
				c.radius = 0.1f;
				c.isTrigger = true;
			}
			// Muzzles use the same angles at radius 0.3, so muzzles[i - 1] lies along sector i.
			l.muzzles = Enumerable.Range (1, 32).Select (i => Child (l.player, "Boca " + i, Around (i, 0.3f)).transform).ToArray ();

			l.rifle = Child (l.player, "Rifle", Vector3.zero);
			l.rifle.tag = "PlayerWeapon";
			l.rifle.AddComponent<SpriteRenderer> ();
			l.rifle.AddComponent<AudioSource> ();
			// The tip's kinematic body and small trigger let it report touching a sector without
			// being pushed by physics.
			GameObject tip = Child (l.rifle, "Punta", new Vector3 (0f, 1f, 0f));
			tip.AddComponent<DireccionBullet> ();
			tip.AddComponent<Rigidbody2D> ().isKinematic = true;
			CircleCollider2D tipCollider = tip.AddComponent<CircleCollider2D> ();
			tipCollider.radius = 0.02f;
			tipCollider.isTrigger = true;
			l.rifle2D = l.rifle.AddComponent<Rifle2D> ();
			l.rifle2D.granadaTexture = new[] { new Texture2D (50, 50), new Texture2D (50, 50) };
			l.rifle2D.cursorTexture = new Texture2D (50, 50);
			l.rifle2D.sprite = new Sprite[16];
			l.rifle2D.tranformBullet = l.muzzles;
			l.rifle2D.puntero = l.pointer.transform;
			l.rifle2D.mamboCara = l.face;
			l.rifle2D.disparoAudio = Child (l.rifle, "Disparo Audio", Vector3.zero).AddComponent<AudioSource> ();
			// Both bullet fields share one prefab, so every bullet clone is named "Bullet(Clone)",
			// which is what Spawned counts.
			l.rifle2D.bulletNivel3PrefabsSiColision = l.rifle2D.bulletNivel3PrefabsNoColision = Prefab ("Bullet", typeof (BulletRun), typeof (SpriteRenderer));
			l.rifle2D.BulletPu = Prefab ("BulletPu", typeof (BulletPu));
			l.rifle2D.casquillo = l.rifle2D.casquilloPu = Prefab ("Casquillo", typeof (Animator), typeof (Casquillo));

			l.manager = l.player.AddComponent<PlayerPcAnimationManager> ();
			l.manager.mamboCara = l.face;
			l.manager.bocadilloVenga = new[] { Child (l.player, "Bocadillo Venga", Vector3.zero, false) };
			l.manager.actorMuerte = Child (l.player, "Actor Muerte", Vector3.zero, false);
			l.manager.actorMuerte.AddComponent<Animator> ();
			l.manager.colisionadorSpecialMove = Child (l.player, "Colisionador Special", Vector3.zero);
			l.manager.actorWC = Child (l.player, "Actor WC", Vector3.zero, false);
			l.manager.actorSleep = Child (l.player, "Actor Sleep", Vector3.zero, false);
			l.manager.actorTe = Child (l.player, "Actor Te", Vector3.zero, false);
			l.manager.GUICamara = new GameObject ("GUICamara");
			l.manager.GUICamara.SetActive (false);
			l.manager.canvasPantallaTime = new GameObject ("Canvas Pantalla Time");
			l.manager.indicador = Child (l.player, "Indicador", Vector3.zero, false);
			l.manager.imagenDaño = new GameObject ("Imagen Daño");
			l.manager.powerDownGuiCamara = new GameObject ("PowerDown");
			l.manager.rotarAudio = l.player.AddComponent<AudioSource> ();
			l.manager.dormirAudio = Child (l.player, "Dormir Audio", Vector3.zero).AddComponent<AudioSource> ();
			l.manager.polvoPref = Prefab ("Polvo");
			l.roll = Child (l.player, "Detector Rolling", Vector3.zero, false);
			DetectorColisionRolling detector = l.roll.AddComponent<DetectorColisionRolling> ();
			// Eight colliders, one per roll direction; the roll test expects only index 6 to be
			// enabled for a rolling value of 7.
			detector.colliders = Enumerable.Range (0, 8).Select (i => (Collider2D)l.roll.AddComponent<CircleCollider2D> ()).ToArray ();
			l.manager.detectosColisionRolling = l.roll;
		});
		return l;
	}

	// Sector i of 32 around the player, clockwise from up: 1..16 on the right, 17..32 on the left.
	internal static Vector3 Around (int i, float radius) {
		// Each of the 32 sectors spans 11.25°, and the -0.5 puts the point at the middle of its
		// sector. Because Sin gives x, the angle runs clockwise from up. For example, i = 1 gives
		// 5.625°, about (0.098, 0.995), and i = 17 gives 185.625°, just left of straight down.
		float angle = (i - 0.5f) * 11.25f * Mathf.Deg2Rad;
		return new Vector3 (Mathf.Sin (angle) * radius, Mathf.Cos (angle) * radius, 0f);
	}

	internal static GameObject Child (GameObject parent, string name, Vector3 localPosition, bool active = true) {
		GameObject go = new GameObject (name);
		// Passing false keeps the local frame, so localPosition is measured from the parent.
		go.transform.SetParent (parent.transform, false);
		go.transform.localPosition = localPosition;
		go.SetActive (active);
		return go;
	}

	internal static GameObject Prefab (string name, params System.Type[] components) {
		return EngineHost.MakePrefab (new GameObject (name, components));
	}

	// The mouse on the screen pixel that shows this world point.
	internal static void MouseAt (Camera camera, Vector2 world) {
		// World point to viewport (0..1) to screen pixels; the viewport depth is dropped.
		Vector3 viewport = camera.WorldToViewportPoint (world);
		Input.SetMousePosition (new Vector3 (viewport.x * Screen.width, viewport.y * Screen.height, 0f));
	}

	/// <summary>
	/// One frame held down; the release is seen on the caller's next frame.
	/// </summary>
	internal static void Press (string button) {
		Input.SetButton (button, true);
		Frames (1);
		Input.SetButton (button, false);
	}

	// The live clones of a prefab.
	internal static GameObject[] Spawned (string name) {
		// Matches the "(Clone)" suffix that instantiated copies of a prefab get.
		return EngineHost.SceneObjects ().Where (g => g.name == name + "(Clone)").ToArray ();
	}

	internal static string Errors () {
		return string.Join ("\n", EngineHost.log.Where (s => s.StartsWith ("Error") || s.StartsWith ("Exception")));
	}

	[Fact]
	public void ThePlayerWalksWhereTheStickPointsAndFacesTheMouse () {
		Level l = BuildLevel (Vector3.zero);
		MouseAt (l.camera, new Vector2 (-3f, 0f));
		// The wait lets the level hand control to the player before the stick is used.
		EngineHost.RunSeconds (2.1f);
		Assert.True (PlayerPcAnimationManager.controlJugador);

		Input.SetAxis ("Horizontal", 1f);
		Input.SetAxis ("Vertical", 1f);
		EngineHost.RunSeconds (1f);
		Vector3 p = l.player.transform.position;
		Assert.InRange (p.x, 0.75f, 0.8f);
		Assert.InRange (p.y, 0.75f, 0.8f);
		Animator a = l.player.GetComponent<Animator> ();
		Assert.True (a.GetBool ("run"));
		Assert.Equal (1f, a.GetFloat ("axisHO"));
		Assert.Equal (1f, a.GetFloat ("axisVE"));
		// The mouse stays left of the player: the rifle's tip is in a left-hand sector, so it faces left.
		Assert.InRange (PlayerPcAnimationManager._valorAnimacionIdle, 17f, 32f);
		Assert.Equal (PlayerPcAnimationManager._valorAnimacionIdle, a.GetFloat ("animacionIdle"));

		Input.SetAxis ("Horizontal", 0f);
		Input.SetAxis ("Vertical", 0f);
		// Two frames with the stick centred are enough for run to clear and idle to be set.
		Frames (2);
		Assert.False (a.GetBool ("run"));
		Assert.True (a.GetBool ("idle"));
		Assert.Equal ("", Errors ());
	}

	[Fact]
	public void FireShootsTowardTheMouseFromTheFacingsMuzzleWithACasingAndHoldsTheRate () {
		Level l = BuildLevel (Vector3.zero);
		MouseAt (l.camera, new Vector2 (3f, 2f));
		EngineHost.RunSeconds (2.1f);
		int facing = (int)PlayerPcAnimationManager._valorAnimacionIdle;
		// The mouse at (3, 2) is atan2(3, 2) ≈ 56.3° clockwise from up. That falls in sector 6
		// (50.625° to 61.875°), and the range allows one sector either side.
		Assert.InRange (facing, 5, 7);

		Press ("Fire");
		GameObject bullet = Assert.Single (Spawned ("Bullet"));
		// The bullet starts at the muzzle that matches the facing, and its casing records the same
		// facing as its direction.
		Assert.Equal ((Vector2)l.muzzles[facing - 1].position, (Vector2)bullet.transform.position);
		Assert.Equal (facing, Assert.Single (Spawned ("Casquillo")).GetComponent<Animator> ().GetFloat ("direccion"));

		Frames (1);
		Assert.True (l.face.GetComponent<Animator> ().GetBool ("agresiva"));
		// A second press one frame later must not add a bullet, because the fire rate holds it
		// back.
		Press ("Fire");
		Assert.Single (Spawned ("Bullet"));
		Vector2 flown = ((Vector2)bullet.transform.position - (Vector2)l.muzzles[facing - 1].position).normalized;
		Vector2 aim = (new Vector2 (3f, 2f) - (Vector2)l.muzzles[facing - 1].position).normalized;
		// A dot product above 0.999 means the bullet's path is within about 2.6° of the line from
		// the muzzle to the mouse.
		Assert.True (flown.x * aim.x + flown.y * aim.y > 0.999f);

		EngineHost.RunSeconds (0.3f);
		// After 0.3 s the rate allows a second shot, which brings a second casing.
		Press ("Fire");
		Assert.Equal (2, Spawned ("Bullet").Length);
		Assert.Equal (2, Spawned ("Casquillo").Length);
		Assert.Equal ("", Errors ());
	}

	[Fact]
	public void WithAGamepadTheRifleAimsAtThePadsPointerNotTheMouse () {
		// The joystick name is set before building so the level starts with a pad detected.
		Input.SetJoystickNames ("Xbox 360 Controller");
		Level l = BuildLevel (Vector3.zero);
		MouseAt (l.camera, new Vector2 (3f, 2f));
		// The pointer is pushed left for 0.6 s while the mouse stays on the right, so the two aims
		// disagree.
		Input.SetAxis ("Puntero H", -1f);
		EngineHost.RunSeconds (0.6f);
		Input.SetAxis ("Puntero H", 0f);
		EngineHost.RunSeconds (1.5f);
		Assert.True (l.pointer.activeSelf);
		// The precision argument 1 compares to one decimal place.
		Assert.Equal (-3f, l.pointer.transform.position.x, 1);

		Press ("Fire");
		Frames (5);
		GameObject bullet = Assert.Single (Spawned ("Bullet"));
		// A bullet left of the player, with a left-hand facing, shows the pointer won over the
		// mouse.
		Assert.True (bullet.transform.position.x < -0.5f);
		Assert.InRange (PlayerPcAnimationManager._valorAnimacionIdle, 17f, 32f);
	}

	[Fact]
	public void TheRollTurnsOnTheDetectorsColliderForItsDirectionAndGivesControlBack () {
		Level l = BuildLevel (Vector3.zero);
		EngineHost.RunSeconds (2.1f);
		// Holding left for two frames sets the direction the roll uses.
		Input.SetAxis ("Horizontal", -1f);
		Frames (2);
		Press ("Rotate");
		Animator a = l.player.GetComponent<Animator> ();
		Assert.True (a.GetBool ("rotar"));
		// Rolling left gives rolling value 7, which enables collider index 6 and sets speed to 2
		// while the player has no control.
		Assert.Equal (7f, a.GetFloat ("rolling"));
		Assert.True (l.roll.activeSelf);
		Assert.Equal (new[] { false, false, false, false, false, false, true, false }, l.roll.GetComponent<DetectorColisionRolling> ().colliders.Select (c => c.enabled));
		Assert.Equal (2f, l.manager.speed);
		Assert.False (PlayerPcAnimationManager.controlJugador);

		// 0.8 s later the roll has ended, the detector is hidden, and control and firing are back.
		EngineHost.RunSeconds (0.8f);
		Assert.False (a.GetBool ("rotar"));
		Assert.False (l.roll.activeSelf);
		Assert.True (PlayerPcAnimationManager.controlJugador);
		Assert.True (Rifle2D._clickDisparoActive);
		Assert.Equal ("", Errors ());
	}
}
