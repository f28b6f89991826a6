/*
 * Builds a second player beside the first player's test level and checks that each player aims,
 * fires and switches weapons on their own. BuildPlayer2 wires everything inside one
 * EngineHost.Build call: a tagged body, its ring of 32 trigger sectors, 32 muzzle points, a rifle
 * whose tip carries DirectionBullet2, a pointer with XboX360Cursor2, and the Rifle2DPlayer2 and
 * Player2PCManager scripts. The test drives each player's pointer axes, presses player 2's fire
 * button and follows the one bullet it spawns. It then checks the weapon change on player 2's
 * pointer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 11: co-op player 2.
public class CoopTests : EngineTest, System.IDisposable {
	// Player 2 turns co-op on and a gamepad is connected: neither must outlive the test.
	public void Dispose () {
		DetectJoystickPC.mandoDetectado = false;
		VariablesGlobales.cooperativo = false;
	}

	internal class Player2 {
		public GameObject player, pointer;
		public Transform[] muzzles;
		/// <summary>
		/// A fresh sprite object is used, so the later Assert.Same can only pass if the pointer
		/// shows this exact instance.
		/// </summary>
		public Sprite fusilAsalto = new Sprite ();
	}

	// Player 2 beside player 1's level: its own pointer (XboX360Cursor2), rifle (tag "PlayerWeapon2") whose tip
	// (DirectionBullet2) touches its own 32 sectors (tag "GradosArma2"), and player 1's bullet and casing prefabs.
	internal static Player2 BuildPlayer2 (PlayerTests.Level l, Vector3 at) {
		Player2 p = new Player2 ();
		EngineHost.Build (() => {
			p.player = new GameObject ("Mambo 2") { tag = "Player2" };
			p.player.transform.position = at;
			p.player.AddComponent<Animator> ();
			p.player.AddComponent<SpriteRenderer> ();
			p.player.AddComponent<Rigidbody2D> ().isKinematic = true;
			// Sectors are named 1 to 32, the same range as the facing values the test reads, and
			// are placed at radius 1.
			for (int i = 1; i <= 32; i++) {
				GameObject sector = PlayerTests.Child (p.player, i.ToString (), PlayerTests.Around (i, 1f));
				sector.tag = "GradosArma2";
				CircleCollider2D c = sector.AddComponent<CircleCollider2D> ();
				c.radius = 0.1f;
				c.isTrigger = true;
			}
			// Muzzle i is stored at index i - 1 at radius 0.3, which is why the test reads
			// muzzles[facing2 - 1].
			p.muzzles = Enumerable.Range (1, 32).Select (i => PlayerTests.Child (p.player, "Boca " + i, PlayerTests.Around (i, 0.3f)).transform).ToArray ();

			GameObject rifle = PlayerTests.Child (p.player, "Rifle 2", Vector3.zero);
			rifle.tag = "PlayerWeapon2";
			// The tip sits 1 unit along the rifle, the same radius as the sectors, so its 0.02
			// trigger can overlap one of them.
			GameObject tip = PlayerTests.Child (rifle, "Punta 2", new Vector3 (0f, 1f, 0f));
			tip.AddComponent<DirectionBullet2> ();
			tip.AddComponent<Rigidbody2D> ().isKinematic = true;
			CircleCollider2D tipCollider = tip.AddComponent<CircleCollider2D> ();
			tipCollider.radius = 0.02f;
			tipCollider.isTrigger = true;

			p.pointer = new GameObject ("Puntero Xbox 2");
			p.pointer.transform.position = at;
			p.pointer.AddComponent<SpriteRenderer> ();
			p.pointer.AddComponent<CircleCollider2D> ().enabled = false;
			p.pointer.AddComponent<XboX360Cursor2> ().fusilAsalto = p.fusilAsalto;

			Rifle2DPlayer2 rifle2 = rifle.AddComponent<Rifle2DPlayer2> ();
			rifle2.bulletPrefabs = l.rifle2D.bulletNivel3PrefabsSiColision;
			rifle2.casquillo = l.rifle2D.casquillo;
			rifle2.tranformBullet = p.muzzles;
			rifle2.puntero = p.pointer.transform;
			rifle2.mamboCara = l.face;
			rifle2.disparoAudio = rifle.AddComponent<AudioSource> ();

			Player2PCManager manager = p.player.AddComponent<Player2PCManager> ();
			manager.mamboCara = l.face;
			manager.indicador = PlayerTests.Child (p.player, "Indicador 2", Vector3.zero, false);
		});
		return p;
	}

	[Fact]
	public void Player2FiresFromItsOwnFacingTowardItsOwnPointer () {
		// Two joystick names are registered before anything is built, and the test later expects
		// co-op to be switched on.
		Input.SetJoystickNames ("Xbox 360 Controller", "Xbox 360 Controller");
		PlayerTests.Level l = PlayerTests.BuildLevel (new Vector3 (-3f, 0f, 0f));
		Player2 p = BuildPlayer2 (l, new Vector3 (3f, 0f, 0f));
		// Player 1's pointer goes left of him, player 2's up and right of her.
		Input.SetAxis ("Puntero H", -1f);
		Input.SetAxis ("Puntero2 H", 1f);
		Input.SetAxis ("Puntero2 V", 1f);
		// Pointer 2 is pushed up-right for 0.4 s and then released, while pointer 1 is held left
		// for 1 s in total. A further 1.1 s lets both facings settle.
		EngineHost.RunSeconds (0.4f);
		Input.SetAxis ("Puntero2 H", 0f);
		Input.SetAxis ("Puntero2 V", 0f);
		EngineHost.RunSeconds (0.6f);
		Input.SetAxis ("Puntero H", 0f);
		EngineHost.RunSeconds (1.1f);
		Assert.True (VariablesGlobales.cooperativo);
		// Player 1's facing must fall in 17..32 and player 2's in 1..8, and player 2's Animator
		// must carry the same value.
		Assert.InRange (PlayerPcAnimationManager._valorAnimacionIdle, 17f, 32f);
		int facing2 = (int)Player2PCManager._valorAnimacionIdle2;
		Assert.InRange (facing2, 1, 8);
		Assert.Equal (facing2, p.player.GetComponent<Animator> ().GetFloat ("animacionIdle"));

		PlayerTests.Press ("Fire2");
		GameObject bullet = Assert.Single (PlayerTests.Spawned ("Bullet"));
		// Exactly one bullet must appear, at the muzzle for player 2's facing, and the casing's
		// direction must equal that facing.
		Assert.Equal ((Vector2)p.muzzles[facing2 - 1].position, (Vector2)bullet.transform.position);
		Assert.Equal (facing2, Assert.Single (PlayerTests.Spawned ("Casquillo")).GetComponent<Animator> ().GetFloat ("direccion"));
		Frames (10);
		Vector2 flown = ((Vector2)bullet.transform.position - (Vector2)p.muzzles[facing2 - 1].position).normalized;
		Vector2 aim = ((Vector2)p.pointer.transform.position - (Vector2)p.muzzles[facing2 - 1].position).normalized;
		// After 10 frames, the bullet's flight direction and the muzzle-to-pointer direction must
		// have a dot product above 0.999, which means less than about 2.6 degrees apart.
		Assert.True (flown.x * aim.x + flown.y * aim.y > 0.999f);

		PlayerTests.Press ("Change Weapon2");
		EngineHost.RunSeconds (0.4f);
		// Changing weapon must put this exact sprite on the pointer's renderer.
		Assert.Same (p.fusilAsalto, p.pointer.GetComponent<SpriteRenderer> ().sprite);
		Assert.Equal ("", PlayerTests.Errors ());
	}
}
