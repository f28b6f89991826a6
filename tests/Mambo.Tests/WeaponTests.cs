/*
 * Plays weapon scenarios on a level from PlayerTests.BuildLevel, using the HUD that BuildArsenal
 * wires to the rifle, plus crates and sleeping enemies. Each test drives input (the Horizontal
 * axis, button presses, the mouse position) and lets time pass. It then checks static state:
 * ManagerWeapon's ammo counters, SelectWeapon.armaSeleccionada, the visible slot labels, and enemy
 * tags and animator flags. Rifle2D.granadasActivas and VariablesGlobales.easy are static, so they
 * carry over between tests. Most tests wait 2.1 seconds before the first pickup, and ChangeWeapon
 * lets 10 frames pass so that the selection can settle.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 8: grenades, TNT, bazooka and the weapon slots.
public class WeaponTests : EngineTest, System.IDisposable {
	// The TNT test plays in easy mode: that must not outlive it.
	public void Dispose () {
		// xUnit disposes each test's class instance, so this reset runs after every test,
		// including tests that never set easy.
		VariablesGlobales.easy = false;
	}

	// The weapon HUD of the GUI camera: ManagerWeapon's four slots (layer UI, an ArmaObject with its ammo text each) and
	// the selection frame that SelectWeapon moves over them; the rifle gets the grenade, TNT and bazooka prefabs.
	internal class Arsenal {
		public GameObject canvas, select;
		public GameObject[] slots;
	}

	/// <summary>
	/// armaInicial decides whether the first slot holds the AK 47. With true, a grenade pickup
	/// shows "AK 47:" and "Granada:3". With false, the first weapon picked up is selected directly.
	/// </summary>
	internal static Arsenal BuildArsenal (PlayerTests.Level l, bool armaInicial = true) {
		// Nothing in this class resets this static flag, so it stays set for later tests.
		Rifle2D.granadasActivas = true;
		// The clip is what lets the out-of-range test see the rifle's error sound playing.
		l.rifle.GetComponent<AudioSource> ().clip = new AudioClip ();
		Arsenal a = new Arsenal ();
		EngineHost.Build (() => {
			l.rifle2D.granadaPrefabs = GrenadePrefab ();
			l.rifle2D.tntPrefabs = TntPrefab ();
			l.rifle2D.bazokaPrefabs = BazookaPrefab ();
			a.canvas = new GameObject ("Canvas Armas");
			a.canvas.transform.position = new Vector3 (0f, 100f, 0f);
			// The four slots are spaced 2 units apart on x, on layer 5 (Unity's UI layer). Each
			// has a trigger collider, an Image and a first child holding a Text, which SlotNames
			// reads through GetChild(0).
			a.slots = Enumerable.Range (0, 4).Select (i => {
				GameObject slot = PlayerTests.Child (a.canvas, "Hueco " + i, new Vector3 (i * 2f, 0f, 0f), false);
				slot.layer = 5;
				slot.AddComponent<CircleCollider2D> ().isTrigger = true;
				slot.AddComponent<Image> ();
				PlayerTests.Child (slot, "Texto", Vector3.zero, false).AddComponent<Text> ();
				return slot;
			}).ToArray ();
			// The ArmaObjects are added in a second pass because each needs the complete slots
			// array, and a.slots is only assigned once ToArray returns.
			foreach (GameObject slot in a.slots) {
				ArmaObject arma = slot.AddComponent<ArmaObject> ();
				arma.armaSpriteOff = new Sprite[4];
				arma.container = a.slots;
			}
			// The kinematic Rigidbody2D is needed for Unity to report trigger contacts between
			// this frame's collider and the slot triggers.
			a.select = PlayerTests.Child (a.canvas, "Select", Vector3.zero, false);
			a.select.AddComponent<Rigidbody2D> ().isKinematic = true;
			a.select.AddComponent<CircleCollider2D> ().radius = 0.3f;
			a.select.AddComponent<SelectWeapon> ().container = a.slots.Select (s => s.transform).ToArray ();
			// The manager is added last, after the slots, the select frame and its SelectWeapon
			// are wired.
			ManagerWeapon manager = a.canvas.AddComponent<ManagerWeapon> ();
			manager.armaInicial = armaInicial;
			manager.container = a.slots;
			manager._select = a.select;
			manager.puntero = l.pointer;
		});
		return a;
	}

	/// <summary>
	/// The polygon collider starts disabled, and the blast child "Onda Expansiva" is an inactive
	/// trigger. The Target child is the only one made without the false argument.
	/// </summary>
	static GameObject GrenadePrefab () {
		GameObject g = new GameObject ("Granada", typeof (Animator), typeof (SpriteRenderer), typeof (AudioSource));
		g.AddComponent<Rigidbody2D> ().isKinematic = true;
		PolygonCollider2D colider = g.AddComponent<PolygonCollider2D> ();
		colider.enabled = false;
		GameObject onda = PlayerTests.Child (g, "Onda Expansiva", Vector3.zero, false);
		onda.AddComponent<CircleCollider2D> ().isTrigger = true;
		onda.AddComponent<OndaExpansiva> ();
		GranadaNew granada = g.AddComponent<GranadaNew> ();
		granada.target = PlayerTests.Child (g, "Target", Vector3.zero).transform;
		granada.colider = colider;
		granada.explosionAudio = g.GetComponent<AudioSource> ();
		return EngineHost.MakePrefab (g);
	}

	/// <summary>
	/// The TNT's own trigger starts disabled, and its blast child uses a trigger radius of 1.5.
	/// </summary>
	static GameObject TntPrefab () {
		GameObject t = new GameObject ("Tnt", typeof (Animator), typeof (SpriteRenderer));
		CircleCollider2D area = t.AddComponent<CircleCollider2D> ();
		area.isTrigger = true;
		area.enabled = false;
		GameObject onda = PlayerTests.Child (t, "Onda Expansiva TnT", Vector3.zero, false);
		CircleCollider2D ondaArea = onda.AddComponent<CircleCollider2D> ();
		ondaArea.isTrigger = true;
		ondaArea.radius = 1.5f;
		onda.AddComponent<TntOndaExpansiva> ();
		Tnt tnt = t.AddComponent<Tnt> ();
		tnt.pitido = t.AddComponent<AudioSource> ();
		tnt.explosionNoObjetivo = t.AddComponent<AudioSource> ();
		return EngineHost.MakePrefab (t);
	}

	/// <summary>
	/// All bazooka parts sit on the Misil child; the root only groups them.
	/// </summary>
	static GameObject BazookaPrefab () {
		GameObject root = new GameObject ("Bazoka");
		GameObject misil = PlayerTests.Child (root, "Misil", Vector3.zero);
		misil.AddComponent<SpriteRenderer> ();
		misil.AddComponent<Animator> ();
		misil.AddComponent<MisilBazuka> ();
		GameObject onda = PlayerTests.Child (misil, "Onda Expansiva Bazoka", Vector3.zero, false);
		onda.AddComponent<CircleCollider2D> ().isTrigger = true;
		onda.AddComponent<BazokaOndaExpansiva> ();
		Bazoka bazoka = misil.AddComponent<Bazoka> ();
		bazoka.velocidad = 5f;
		bazoka.explosionAudio = misil.AddComponent<AudioSource> ();
		bazoka.disparoAudio = misil.AddComponent<AudioSource> ();
		return EngineHost.MakePrefab (root);
	}

	// A crate of one weapon: the player walking into it sends CajonRecogido to the weapon HUD.
	internal static GameObject Crate (Arsenal a, string weapon, Vector3 at) {
		GameObject crate = null;
		EngineHost.Build (() => {
			crate = new GameObject ("Cajon " + weapon, typeof (SpriteRenderer), typeof (AudioSource));
			crate.transform.position = at;
			crate.AddComponent<BoxCollider2D> ().isTrigger = true;
			GranadasCajon cajon = crate.AddComponent<GranadasCajon> ();
			cajon.granada = weapon == "Granada";
			cajon.tnt = weapon == "Tnt";
			cajon.bazoka = weapon == "Bazoka";
			cajon.bocadilloGranada = PlayerTests.Child (crate, "Bocadillo Granada", Vector3.zero, false);
			cajon.bocadilloTnt = PlayerTests.Child (crate, "Bocadillo Tnt", Vector3.zero, false);
			cajon.bocadilloBazoka = PlayerTests.Child (crate, "Bocadillo Bazoka", Vector3.zero, false);
			cajon.canvasArmas = a.canvas;
		});
		return crate;
	}

	// A sleeping soldier: killed by a blast (enemyDead), it is tagged "Finish".
	internal static GameObject Enemy (Vector3 at) {
		GameObject enemy = null;
		EngineHost.Build (() => {
			enemy = new GameObject ("Enemy Durmiendo", typeof (Animator)) { tag = "Enemy" };
			enemy.transform.position = at;
			enemy.AddComponent<Rigidbody2D> ().isKinematic = true;
			enemy.AddComponent<CircleCollider2D> ().radius = 0.3f;
			EnemyDurmiendo durmiendo = enemy.AddComponent<EnemyDurmiendo> ();
			durmiendo.ronquido = enemy.AddComponent<AudioSource> ();
			durmiendo.muerteAudio = enemy.AddComponent<AudioSource> ();
			durmiendo.clipMuerteAudio = new[] { new AudioClip () };
		});
		return enemy;
	}

	/// <summary>
	/// Only active slots are listed, as "name:text". The slots are created as "Hueco i", so the
	/// expected "AK 47:" and "Granada:3" show that the HUD renames them.
	/// </summary>
	static string[] SlotNames (Arsenal a) {
		return a.slots.Where (s => s.activeSelf).Select (s => s.name + ":" + s.transform.GetChild (0).GetComponent<Text> ().text).ToArray ();
	}

	// The next weapon: "Change Weapon" (Rewired) on Windows, the right mouse button on Linux and macOS, as SelectWeapon reads it;
	// times presses follow one another frame after frame.
	static void ChangeWeapon (int times = 1) {
		// All presses of one call come frame after frame, and the 10 frames of waiting follow only
		// after the last press.
		for (int i = 0; i < times; i++)
			PlayerTests.Press (Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.OSXPlayer ? "Right Mouse" : "Change Weapon");
		Frames (10);
	}

	[Fact]
	public void APickedUpGrenadeIsSelectedAndThrownAtAnEnemyWhichItKills () {
		PlayerTests.Level l = PlayerTests.BuildLevel (Vector3.zero);
		Arsenal a = BuildArsenal (l);
		Crate (a, "Granada", new Vector3 (1.2f, 0f, 0f));
		GameObject enemy = Enemy (new Vector3 (3f, 1.5f, 0f));
		// After 3.1 seconds without a pickup, the AK 47 is selected.
		EngineHost.RunSeconds (3.1f);
		Assert.Equal ("AK 47", SelectWeapon.armaSeleccionada);

		// Walking right for 1.5 seconds reaches the crate at x = 1.2, and the pickup gives 3
		// grenades.
		Input.SetAxis ("Horizontal", 1f);
		EngineHost.RunSeconds (1.5f);
		Input.SetAxis ("Horizontal", 0f);
		Frames (10);
		Assert.Equal (3, ManagerWeapon.contadorGranadas);
		Assert.Equal (new[] { "AK 47:", "Granada:3" }, SlotNames (a));

		ChangeWeapon ();
		Assert.Equal ("Granada", SelectWeapon.armaSeleccionada);
		PlayerTests.MouseAt (l.camera, enemy.transform.position);
		Frames (2);
		PlayerTests.Press ("Fire");
		EngineHost.RunSeconds (2f);
		// One throw leaves 2 grenades, and the enemy at (3, 1.5) is tagged Finish with its dead
		// flag set.
		Assert.Equal (2, ManagerWeapon.contadorGranadas);
		Assert.Equal ("Finish", enemy.tag);
		Assert.True (enemy.GetComponent<Animator> ().GetBool ("dead"));
		Assert.Equal ("", PlayerTests.Errors ());
	}

	[Fact]
	public void ACrateReachedInTheLevelsFirstSecondsGivesItsWeaponAndASmile () {
		PlayerTests.Level l = PlayerTests.BuildLevel (Vector3.zero);
		Arsenal a = BuildArsenal (l);
		Crate (a, "Granada", new Vector3 (1f, 0f, 0f));
		// This crate sits at x = 1, so 0.6 seconds of walking after the 2.1-second wait reaches
		// it.
		EngineHost.RunSeconds (2.1f);
		Input.SetAxis ("Horizontal", 1f);
		EngineHost.RunSeconds (0.6f);
		Input.SetAxis ("Horizontal", 0f);
		Assert.Equal (3, ManagerWeapon.contadorGranadas);
		Assert.True (l.face.GetComponent<Animator> ().GetBool ("alegre"));
		Assert.Equal ("", PlayerTests.Errors ());
	}

	[Fact]
	public void TwoQuickWeaponChangesGoRoundTheSlotsOnce () {
		PlayerTests.Level l = PlayerTests.BuildLevel (Vector3.zero);
		Arsenal a = BuildArsenal (l);
		EngineHost.RunSeconds (2.1f);
		// Sending CajonRecogido directly skips the crate and walking.
		a.canvas.SendMessage ("CajonRecogido", "Granada");
		Frames (10);
		// With two slots, two changes go AK 47 → Granada → AK 47, putting the frame back on slot
		// 0; one more change selects the grenade.
		ChangeWeapon (2);
		Assert.Equal (a.slots[0].transform.position, a.select.transform.position);
		Assert.Equal ("AK 47", SelectWeapon.armaSeleccionada);
		ChangeWeapon ();
		Assert.Equal ("Granada", SelectWeapon.armaSeleccionada);
	}

	[Fact]
	public void AGrenadeKillsATrenchHutEnemy () {
		PlayerTests.Level l = PlayerTests.BuildLevel (Vector3.zero);
		Arsenal a = BuildArsenal (l);
		GameObject enemy = Enemy (new Vector3 (2f, 1f, 0f));
		// The tag is changed before any frame runs, so the grenade meets the enemy under this tag.
		enemy.tag = "Enemy Trinchera Caseta";
		EngineHost.RunSeconds (2.1f);
		a.canvas.SendMessage ("CajonRecogido", "Granada");
		Frames (10);
		ChangeWeapon ();
		PlayerTests.MouseAt (l.camera, enemy.transform.position);
		Frames (2);
		PlayerTests.Press ("Fire");
		EngineHost.RunSeconds (2f);
		Assert.Equal (2, ManagerWeapon.contadorGranadas);
		Assert.True (enemy.GetComponent<Animator> ().GetBool ("dead"));
	}

	[Fact]
	public void AGrenadeBeyondItsRangeIsRefusedWithTheErrorSound () {
		PlayerTests.Level l = PlayerTests.BuildLevel (Vector3.zero);
		Arsenal a = BuildArsenal (l);
		EngineHost.RunSeconds (2.1f);
		a.canvas.SendMessage ("CajonRecogido", "Granada");
		Frames (10);
		ChangeWeapon ();
		// The target at (6, 0) is out of range: the rifle plays its error sound, nothing named
		// Granada is spawned, and the count stays at 3.
		PlayerTests.MouseAt (l.camera, new Vector2 (6f, 0f));
		Frames (2);
		PlayerTests.Press ("Fire");
		Frames (5);
		Assert.True (l.rifle.GetComponent<AudioSource> ().isPlaying);
		Assert.Empty (PlayerTests.Spawned ("Granada"));
		Assert.Equal (3, ManagerWeapon.contadorGranadas);
	}

	[Fact]
	public void TheFirstSlotRunningOutMovesTheNextWeaponIntoItAndSelectsIt () {
		PlayerTests.Level l = PlayerTests.BuildLevel (Vector3.zero);
		// Without the initial weapon, the grenade picked up first is selected.
		Arsenal a = BuildArsenal (l, false);
		EngineHost.RunSeconds (2.1f);
		a.canvas.SendMessage ("CajonRecogido", "Granada");
		Frames (10);
		a.canvas.SendMessage ("CajonRecogido", "Tnt");
		Frames (10);
		Assert.Equal ("Granada", SelectWeapon.armaSeleccionada);
		PlayerTests.MouseAt (l.camera, new Vector2 (2f, 2f));
		// Three throws 1.6 seconds apart use up all 3 grenades. The TNT then moves into the first
		// slot as "Tnt:3" and becomes the selection.
		for (int i = 0; i < 3; i++) {
			Frames (2);
			PlayerTests.Press ("Fire");
			EngineHost.RunSeconds (1.6f);
		}
		Assert.Equal (0, ManagerWeapon.contadorGranadas);
		Assert.Equal (new[] { "Tnt:3" }, SlotNames (a));
		Assert.Equal ("Tnt", SelectWeapon.armaSeleccionada);
		Assert.Equal ("", PlayerTests.Errors ());
	}

	[Fact]
	public void TntKillsTheEnemyBesideItAndKnocksDownThePlayerStandingInItsBlast () {
		// Dispose turns easy mode back off.
		VariablesGlobales.easy = true;
		PlayerTests.Level l = PlayerTests.BuildLevel (Vector3.zero);
		Arsenal a = BuildArsenal (l);
		GameObject enemy = Enemy (new Vector3 (1f, 0.5f, 0f));
		EngineHost.RunSeconds (2.1f);
		a.canvas.SendMessage ("CajonRecogido", "Tnt");
		Frames (10);
		ChangeWeapon ();
		// The TNT is fired without moving the mouse. After 0.5 seconds one Tnt exists and 2
		// remain.
		PlayerTests.Press ("Fire");
		EngineHost.RunSeconds (0.5f);
		Assert.Equal (2, ManagerWeapon.contadorTnt);
		Assert.Single (PlayerTests.Spawned ("Tnt"));

		Animator player = l.player.GetComponent<Animator> ();
		// The loop waits at most 300 frames for the blast to knock the player down, then asserts
		// in case it never did.
		for (int i = 0; i < 300 && !player.GetBool ("muerteOnda"); i++)
			Frames (1);
		Assert.True (player.GetBool ("muerteOnda"));
		Assert.False (PlayerPcAnimationManager.controlJugador);
		Assert.Equal ("Finish", enemy.tag);
		Assert.Equal ("", PlayerTests.Errors ());
	}
}
