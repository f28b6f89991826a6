/*
 * Tests for enemy soldiers, kamikazes and a bunker spawner, each built from helper methods that
 * assemble GameObjects with the tags, colliders and components the game scripts look for. A test
 * sets up its scene inside EngineHost.Build, moves time forward with RunSeconds or Frames, and
 * then checks tags, animator parameters, live bullet counts, positions and the static score.
 * Several game flags are static and shared between tests. The constructor therefore puts them into
 * a known state before each test: no player death, easy mode, score 0 and only the gold time
 * bonus. Dispose clears what the kamikaze tests change.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Job 12: enemy soldiers and their spawners.
public class SoldierTests : EngineTest, IDisposable {
	/// <summary>
	/// Every score assertion in these tests, such as 86 * 3, assumes this starting state: score 0
	/// and only the gold bonus set.
	/// </summary>
	public SoldierTests () {
		PlayerPcAnimationManager._muerte = false;
		VariablesGlobales._golpeEspecial = false;
		VariablesGlobales.FinNivel = false;
		VariablesGlobales.easy = true;
		VariablesGlobales.score = 0;
		DetectJoystickPC.mandoDetectado = false;
		CounterTime.oroPoints = true;
		CounterTime.plataPoints = false;
		CounterTime.broncePoints = false;
	}

	/// <summary>
	/// Tests that set the player-death flag or rename layer 8 would otherwise pass those changes on
	/// to later tests.
	/// </summary>
	public void Dispose () {
		PlayerPcAnimationManager._muerte = false;
		LayerMask.SetLayerName (8, null);
	}

	/// <summary>
	/// The position is local, so the child keeps its offset when the parent moves.
	/// </summary>
	static GameObject Child (GameObject parent, string name, float x, float y) {
		GameObject go = new GameObject (name);
		go.transform.SetParent (parent.transform);
		go.transform.localPosition = new Vector3 (x, y, 0f);
		return go;
	}

	static Transform Point (string name, float x, float y) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0f);
		return go.transform;
	}

	/// <summary>
	/// Counts live enemy bullets; the tests compare counts over time to tell whether soldiers keep
	/// firing.
	/// </summary>
	static int Bullets () {
		return Object.FindObjectsOfType<EnemyBullet> ().Length;
	}

	static int Named (string name) {
		// Matches exact names, so spawned copies are found under Unity's "(Clone)" suffix that
		// Instantiate appends.
		return Object.FindObjectsOfType<Transform> ().Count (t => t.name == name);
	}

	static void NoExceptions () {
		// Only logged exceptions fail a test; warnings and other lines are allowed.
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception"));
	}

	// Mambo: tag Player with its body, its feet (Caida) and the weapon that the soldiers aim at.
	static GameObject Player (float x, float y) {
		GameObject player = new GameObject ("Mambo");
		player.tag = "Player";
		player.transform.position = new Vector3 (x, y, 0f);
		// The body is kinematic, so physics never moves the player; tests move him by setting his
		// position.
		player.AddComponent<BoxCollider2D> ().size = new Vector2 (0.5f, 0.5f);
		player.AddComponent<Rigidbody2D> ().isKinematic = true;
		Child (player, "Caida", 0f, -0.3f).tag = "Caida";
		GameObject weapon = Child (player, "PlayerWeapon", 0f, 0f);
		weapon.tag = "PlayerWeapon";
		// The weapon has a 3D box, separate from the 2D body collider.
		weapon.AddComponent<BoxCollider> ().size = new Vector3 (0.4f, 0.4f, 1f);
		return player;
	}

	// The 3D colliders around a soldier whose names the line of sight hits (layer 9, which the AIs' own
	// line of sight leaves out), with the scripts that send "<dir>_Run" when the soldier's manager has no ray of its own.
	static void DirectionColliders (GameObject soldier, bool scripts) {
		GameObject colliders = Child (soldier, "Colliders", 0f, 0f);
		// Diagonals sit at (±0.5, ±0.5), about 0.707 from the centre, and the straight directions
		// sit at 0.7, so all eight lie on nearly the same ring.
		var dirs = new (string, float, float, Type)[] {
			("Up", 0f, 0.7f, typeof (EnemyUp)), ("Up 1", 0.5f, 0.5f, typeof (EnemyUp1)), ("Right", 0.7f, 0f, typeof (EnemyRight)),
			("Right 1", 0.5f, -0.5f, typeof (EnemyRight1)), ("Down", 0f, -0.7f, typeof (EnemyDown)), ("Down 1", -0.5f, -0.5f, typeof (EnemyDown1)),
			("Left", -0.7f, 0f, typeof (EnemyLeft)), ("Left 1", -0.5f, 0.5f, typeof (EnemyLeft1)) };
		foreach (var (name, x, y, script) in dirs) {
			GameObject d = Child (colliders, name, x, y);
			d.layer = 9;
			d.AddComponent<BoxCollider> ().size = new Vector3 (0.3f, 0.3f, 1f);
			// Only RespawnBasicSoldier passes true; the other soldiers get the colliders without
			// the direction scripts.
			if (scripts)
				d.AddComponent (script);
		}
	}

	static GameObject EnemyBulletPrefab () {
		GameObject bullet = new GameObject ("Enemy Bullet");
		bullet.tag = "BulletEnemy";
		bullet.AddComponent<SpriteRenderer> ();
		bullet.AddComponent<AudioSource> ();
		bullet.AddComponent<CircleCollider2D> ().isTrigger = true;
		bullet.AddComponent<EnemyBullet> ();
		// Soldiers get a prefab to copy, so each shot is a new "Enemy Bullet(Clone)" that Bullets
		// counts.
		return EngineHost.MakePrefab (bullet);
	}

	static GameObject TalkPrefab () {
		return EngineHost.MakePrefab (new GameObject ("Enemy Talk"));
	}

	// The body every soldier shares: tag Enemy, sprite, animator, death sound, solid box on a body, the
	// player's bullets stopped by DestroyEnemyBullet, pushed by blasts (Desplazar), scored as a soldier.
	static GameObject Soldier (string name, float x, float y) {
		GameObject soldier = new GameObject (name);
		soldier.tag = "Enemy";
		soldier.transform.position = new Vector3 (x, y, 0f);
		soldier.AddComponent<SpriteRenderer> ();
		soldier.AddComponent<Animator> ();
		soldier.AddComponent<AudioSource> ();
		soldier.AddComponent<BoxCollider2D> ().size = new Vector2 (0.6f, 0.9f);
		soldier.AddComponent<Rigidbody2D> ();
		Child (soldier, "sombra enemigos", 0f, -0.4f);
		soldier.AddComponent<DestroyEnemyBullet> ();
		soldier.AddComponent<Desplazar> ();
		// The soldado flag is set on every soldier built by this helper.
		soldier.AddComponent<ManagerSystemPoint> ().soldado = true;
		return soldier;
	}

	// The soldier that bunkers and doors release: EnemyRespawn walking its four waypoints.
	static GameObject RespawnSoldier (float x, float y, Transform[] w) {
		GameObject soldier = Soldier ("Enemy Respawn", x, y);
		// The respawn soldier's box starts as a disabled trigger, unlike the solid box that
		// Soldier sets up.
		soldier.GetComponent<BoxCollider2D> ().isTrigger = true;
		soldier.GetComponent<BoxCollider2D> ().enabled = false;
		Child (soldier, "Collider Actitud", 0f, 0f).SetActive (false);
		Child (soldier, "Bocadillo Exclamacion", 0f, 1f).SetActive (false);
		DirectionColliders (soldier, false);
		EnemyRespawn e = soldier.AddComponent<EnemyRespawn> ();
		e.enemyAnimador = soldier.GetComponent<Animator> ();
		e.muerteAudio = soldier.GetComponent<AudioSource> ();
		e.clipMuerteAudio = new[] { new AudioClip () };
		e.cabezaEnemy = new AudioClip ();
		e.enemyBullet = EnemyBulletPrefab ();
		e.enemyTalkPrefabs = TalkPrefab ();
		e.exclamacion2 = Child (soldier, "Bocadillo Sorpresa", 0f, 1f);
		e.exclamacion2.SetActive (false);
		e.coliderEnemyFinish = Child (soldier, "Collider EnemyFinish", 0f, 0f);
		e.coliderEnemyFinish.SetActive (false);
		e.sangreEnemy = EngineHost.MakePrefab (new GameObject ("Sangre Enemy"));
		// Empty arrays rather than null for the limb pieces and alternate waypoints.
		e.miembrosEnemy = new GameObject[0];
		e.altWaypoint = new Transform[0];
		// Each alternate waypoint is the same Transform as the main one, so both routes go through
		// the same four points.
		e.waypoint1 = e.waypoint1Alt = w[0];
		e.waypoint2 = e.waypoint2Alt = w[1];
		e.waypoint3 = e.waypoint3Alt = w[2];
		e.waypoint4 = e.waypoint4Alt = w[3];
		return soldier;
	}

	// The soldier that Respawn_9/12 release: IAEnemyRespawnBasic, turned by its direction colliders.
	static GameObject RespawnBasicSoldier (float x, float y) {
		GameObject soldier = Soldier ("Enemy Basic Respawn", x, y);
		DirectionColliders (soldier, true);
		IAEnemyRespawnBasic ia = soldier.AddComponent<IAEnemyRespawnBasic> ();
		// The start point is a separate object placed where the soldier spawns.
		ia.inicio = Point ("Respawn 9", x, y);
		ia.enemyBullet = EnemyBulletPrefab ();
		ia.VelocidadEnemigo = 1f;
		ia.distancia = 2f;
		ia.enemy = soldier;
		EnemyRespawnAnimationManagerBasic anim = soldier.AddComponent<EnemyRespawnAnimationManagerBasic> ();
		anim.enemyAnimador = soldier.GetComponent<Animator> ();
		anim.enemy = soldier;
		anim.enemyTalkPrefabs = TalkPrefab ();
		return soldier;
	}

	// A basic soldier (IAEnemyBasic + EnemyAnimationManagerBasic) placed in the scene under a group.
	static GameObject BasicSoldier (GameObject group, float x, float y) {
		GameObject soldier = Soldier ("Enemy Basic", x, y);
		soldier.transform.SetParent (group.transform);
		DirectionColliders (soldier, false);
		IAEnemyBasic ia = soldier.AddComponent<IAEnemyBasic> ();
		ia.inicio = Point ("Inicio", x, y);
		// SetParent keeps the world position by default, so the start point stays at the spawn
		// spot for now and moves with the soldier afterwards.
		ia.inicio.SetParent (soldier.transform);
		ia.enemyBullet = EnemyBulletPrefab ();
		ia.VelocidadEnemigo = 1f;
		ia.distancia = 3f;
		EnemyAnimationManagerBasic anim = soldier.AddComponent<EnemyAnimationManagerBasic> ();
		anim.enemyAnimador = soldier.GetComponent<Animator> ();
		anim.enemy = soldier;
		anim.enemyTalkPrefabs = TalkPrefab ();
		anim.muerteAudio = soldier.GetComponent<AudioSource> ();
		anim.clipMuerteAudio = new[] { new AudioClip () };
		return soldier;
	}

	// The player's bullet (a trigger, as every soldier's bullet check expects) flying from a point to a target.
	static GameObject Shoot (Vector3 from, Vector3 to) {
		GameObject bullet = null;
		EngineHost.Build (() => {
			bullet = new GameObject ("Bullet");
			bullet.tag = "Bullet";
			bullet.transform.position = from;
			bullet.AddComponent<SpriteRenderer> ();
			bullet.AddComponent<CircleCollider2D> ().radius = 0.1f;
			bullet.GetComponent<CircleCollider2D> ().isTrigger = true;
			bullet.AddComponent<BulletRun> ();
		});
		// The cast to Vector2 drops z, and RunBullet receives the 2D target point.
		bullet.SendMessage ("RunBullet", (Vector2)to);
		return bullet;
	}

	// The kamikaze that keeps to a zone (EnemyGorditoPro + ZonaAreaGorditoPro), the zone's waypoints as given.
	static GameObject Kamikaze (float x, float y, GameObject zona) {
		GameObject g = new GameObject ("Enemy Gordito Pro");
		g.tag = "Enemy";
		g.transform.position = new Vector3 (x, y, 0f);
		g.AddComponent<SpriteRenderer> ();
		g.AddComponent<Animator> ();
		g.AddComponent<PolygonCollider2D> ().isTrigger = true;
		g.AddComponent<Rigidbody2D> ().isKinematic = true;
		EnemyGorditoPro pro = g.AddComponent<EnemyGorditoPro> ();
		pro.zona = zona.transform;
		pro.VelocidadEnemigo = 2f;
		pro.distancia = 0.8f;
		pro.gorditoAudio = g.AddComponent<AudioSource> ();
		pro.sombra = Child (g, "sombra", 0f, -0.4f);
		pro.ondaExpansiva = Child (g, "Onda Expansiva", 0f, 0f);
		pro.ondaExpansiva.SetActive (false);
		// The zone gets a ZonaAreaGorditoPro that refers back to the kamikaze, while the kamikaze
		// refers to the zone.
		zona.AddComponent<ZonaAreaGorditoPro> ().gordito = g;
		return g;
	}

	[Fact]
	public void ASpawnedSoldierTurnsToThePlayerShootsAtHimAndDiesToHisBulletWithItsScore () {
		GameObject soldier = null;
		EngineHost.Build (() => {
			Player (0f, 0f);
			soldier = RespawnSoldier (6f, 0f, new[] { Point ("W1", 5f, 2f), Point ("W2", 3f, 2f), Point ("W3", 3f, -2f), Point ("W4", 5f, -2f) });
		});
		// The player at the origin is to the soldier's left, at x = 6. After 2 s the soldier must
		// be attacking, with rotacion 2, a flipped sprite and exactly one bullet out.
		EngineHost.RunSeconds (2f);
		Animator animator = soldier.GetComponent<Animator> ();
		Assert.Equal ("atacar", soldier.GetComponent<EnemyRespawn> ().estado);
		Assert.Equal (2f, animator.GetFloat ("rotacion"));
		Assert.True (soldier.GetComponent<SpriteRenderer> ().flipX);
		EnemyBullet shot = Object.FindObjectsOfType<EnemyBullet> ().Single ();
		Vector3 from = shot.transform.position;
		Frames (10);
		// Ten frames later the bullet has moved left from where it started, toward the player.
		Assert.True (shot.transform.position.x < from.x);

		// Fired from one unit left of the soldier straight at it.
		GameObject bullet = Shoot (soldier.transform.position + Vector3.left, soldier.transform.position);
		EngineHost.RunSeconds (1f);
		// A destroyed Unity object converts to false, so this checks that the bullet was used up
		// on the hit.
		Assert.False (bullet);
		// A random death: at once (86 points x3 for gold time), or headless running for 15 s first (x3 more).
		Assert.Contains (VariablesGlobales.score, new[] { 86 * 3, 86 * 3 * 3 });
		// Fifteen seconds covers the headless run of the longer death branch. After that, both
		// branches must end tagged EnemyFinish with muerte set.
		EngineHost.RunSeconds (15f);
		Assert.Equal ("EnemyFinish", soldier.tag);
		Assert.True (animator.GetBool ("muerte"));
		int bullets = Bullets ();
		EngineHost.RunSeconds (6f);
		// After death the bullet count may drop as old shots go away, but it must not grow.
		Assert.True (Bullets () <= bullets);
		NoExceptions ();
	}

	[Fact]
	public void ASoldierGoesQuietAndTauntsWhenThePlayerDies () {
		GameObject soldier = null;
		EngineHost.Build (() => {
			Player (0f, 0f);
			soldier = RespawnBasicSoldier (0f, -6f);
		});
		// The soldier starts 6 units below the player. After 2 s it must face rotacion 0, have
		// fired, and have moved up toward him.
		EngineHost.RunSeconds (2f);
		Animator animator = soldier.GetComponent<Animator> ();
		Assert.Equal (0f, animator.GetFloat ("rotacion"));
		Assert.True (Bullets () > 0);
		Assert.True (soldier.transform.position.y > -6f);

		PlayerPcAnimationManager._muerte = true;
		foreach (EnemyBullet b in Object.FindObjectsOfType<EnemyBullet> ())
			Object.Destroy (b.gameObject);
		// Destroy takes effect at the end of the frame, so one frame runs before the soldier's
		// position is sampled.
		Frames (1);
		Vector3 where = soldier.transform.position;
		EngineHost.RunSeconds (6f);
		Assert.Equal (0, Bullets ());
		// The position must be exactly unchanged after six seconds: the soldier stops moving once
		// the player is dead.
		Assert.Equal (where, soldier.transform.position);
		Assert.True (animator.GetBool ("muertePlayer"));
		// Exactly one taunt is spawned, not one per frame.
		Assert.Equal (1, Named ("Enemy Talk(Clone)"));
		NoExceptions ();
	}

	[Fact]
	public void ABunkerReleasesItsSoldiersWhileThePlayerIsNearAndTwiceAsManyInHardMode () {
		foreach (bool easy in new[] { true, false }) {
			// Reset clears the previous pass's objects so that each difficulty counts only its own
			// clones.
			EngineHost.Reset ();
			VariablesGlobales.easy = easy;
			GameObject bunker = null, player = null;
			EngineHost.Build (() => {
				// The detect box is 8x8 around x = 8, so it spans x 4 to 12. The player at x = 20
				// is outside it, and the move to x = 11 below puts him inside.
				player = Player (20f, 0f);
				bunker = new GameObject ("Bunker Suelo");
				bunker.transform.position = new Vector3 (8f, 0f, 0f);
				bunker.AddComponent<SpriteRenderer> ();
				bunker.AddComponent<Animator> ();
				bunker.AddComponent<AudioSource> ();
				GameObject detect = Child (bunker, "Colision Detect", 0f, 0f);
				detect.AddComponent<BoxCollider2D> ().size = new Vector2 (8f, 8f);
				detect.GetComponent<BoxCollider2D> ().isTrigger = true;
				detect.AddComponent<OnTriggerDetect> ();
				BunkerSuelo b = bunker.AddComponent<BunkerSuelo> ();
				b.EnemyRespawn = new[] { EngineHost.MakePrefab (new GameObject ("Soldado Bunker")).transform };
				b.bunkerAmarillo = Child (bunker, "Bunker Amarillo", 0f, 0f);
			});
			EngineHost.RunSeconds (5f);
			Assert.Equal (0, Named ("Soldado Bunker(Clone)"));
			player.transform.position = new Vector3 (11f, 0f, 0f);
			// 45 s is long enough to release the full count of 6 or 12.
			EngineHost.RunSeconds (45f);
			// BunkerSuelo releases numeroEnemigos soldiers (6, doubled on hard).
			Assert.Equal (easy ? 6 : 12, Named ("Soldado Bunker(Clone)"));
			player.transform.position = new Vector3 (20f, 0f, 0f);
			Frames (2);
			// Two frames after the player leaves, the repeating spawn call must no longer be
			// scheduled.
			Assert.False (bunker.GetComponent<BunkerSuelo> ().IsInvoking ("InstanciarEnemyRespawn"));
			NoExceptions ();
		}
	}

	[Fact]
	public void ABasicSoldierInAGroupTakesFiveBulletsAndDiesToTheSixthWhileABlastKillsAtOnceAndScores () {
		GameObject grouped = null, other = null;
		EngineHost.Build (() => {
			Player (0f, 0f);
			GameObject group = new GameObject ("Enemigos Poblado");
			grouped = BasicSoldier (group, 4f, 0f);
			other = BasicSoldier (group, 0f, 4f);
		});
		EngineHost.RunSeconds (2f);
		// Five hits, 0.8 s apart, leave the grouped soldier still tagged Enemy.
		for (int hit = 1; hit <= 5; hit++) {
			Shoot (Vector3.zero, grouped.transform.position);
			EngineHost.RunSeconds (0.8f);
			Assert.Equal ("Enemy", grouped.tag);
		}
		Shoot (Vector3.zero, grouped.transform.position);
		EngineHost.RunSeconds (0.8f);
		Assert.Equal ("Finish", grouped.tag);
		Assert.True (grouped.GetComponent<Animator> ().GetBool ("muerte"));
		// The bullet kill adds nothing to the score in this setup.
		Assert.Equal (0, VariablesGlobales.score);

		Vector3 before = other.transform.position;
		EngineHost.Build (() => {
			GameObject granada = new GameObject ("Granada");
			// The grenade sits half a unit below the other soldier, inside the blast's radius of
			// 1, so the blast must kill it and push it up, away from the blast.
			granada.transform.position = before + new Vector3 (0f, -0.5f, 0f);
			granada.AddComponent<SpriteRenderer> ();
			GameObject onda = Child (granada, "Onda Expansiva", 0f, 0f);
			onda.AddComponent<CircleCollider2D> ().radius = 1f;
			onda.GetComponent<CircleCollider2D> ().isTrigger = true;
			onda.AddComponent<OndaExpansiva> ();
		});
		EngineHost.RunSeconds (0.5f);
		Assert.Equal ("Finish", other.tag);
		Assert.True (other.transform.position.y > before.y);
		// 86 points, times 3 for the gold time, gives 258.
		Assert.Equal (86 * 3, VariablesGlobales.score);
		NoExceptions ();
	}

	[Fact]
	public void AShotKamikazeBlowsUpAndItsBlastKillsTheSoldierBesideIt () {
		GameObject kamikaze = null, soldier = null;
		EngineHost.Build (() => {
			Player (0f, 0f);
			// The soldier at (5, 1.2) is 1.2 units from the kamikaze at (5, 0), inside the blast's
			// 1.5 radius.
			soldier = BasicSoldier (new GameObject ("Grupo"), 5f, 1.2f);
			kamikaze = new GameObject ("Enemy Gordito");
			kamikaze.tag = "Enemy";
			kamikaze.transform.position = new Vector3 (5f, 0f, 0f);
			kamikaze.AddComponent<SpriteRenderer> ();
			kamikaze.AddComponent<Animator> ();
			kamikaze.AddComponent<BoxCollider2D> ().isTrigger = true;
			kamikaze.AddComponent<Rigidbody2D> ().isKinematic = true;
			GameObject onda = Child (kamikaze, "Onda Expansiva", 0f, 0f);
			onda.AddComponent<CircleCollider2D> ().radius = 1.5f;
			onda.GetComponent<CircleCollider2D> ().isTrigger = true;
			onda.AddComponent<EnemyGorditoOndaExpansiva> ();
			onda.SetActive (false);
			IAEnemyGordito ia = kamikaze.AddComponent<IAEnemyGordito> ();
			ia.activadorCircle = new GameObject[0];
			// The kamikaze's AI is off, so it stays put and only the bullet sets off its
			// explosion.
			ia.enabled = false;
			EnemyGorditoAnimationManager anim = kamikaze.AddComponent<EnemyGorditoAnimationManager> ();
			anim.muerteAudio = kamikaze.AddComponent<AudioSource> ();
			anim.explosionAudio = kamikaze.AddComponent<AudioSource> ();
			anim.clipMuerteAudio = new[] { new AudioClip () };
			kamikaze.AddComponent<DestroyEnemyBulletGordito> ();
		});
		// The soldier's AI is turned off after Build, before any frame runs, so the soldier cannot
		// walk out of the blast radius.
		soldier.GetComponent<IAEnemyBasic> ().enabled = false;
		Frames (5);
		GameObject bullet = Shoot (Vector3.zero, kamikaze.transform.position);
		EngineHost.RunSeconds (1.5f);
		Assert.False (bullet);
		Assert.True (kamikaze.GetComponent<Animator> ().GetBool ("explosion"));
		Assert.Equal ("Finish", kamikaze.tag);
		Assert.Equal ("Finish", soldier.tag);
		// Only the soldier's death adds score: 86 * 3 = 258.
		Assert.Equal (86 * 3, VariablesGlobales.score);
		NoExceptions ();
	}

	[Fact]
	public void AKamikazeThatLeavesItsZoneNearestTheFirstWaypointDoesNotThrow () {
		GameObject kamikaze = null;
		EngineHost.Build (() => {
			GameObject player = Player (0f, 0f);
			// The player is put on layer 8, named here and cleared again in Dispose.
			LayerMask.SetLayerName (8, "PlayerLayer");
			player.layer = 8;
			GameObject zona = new GameObject ("Zona Gordito");
			zona.transform.position = new Vector3 (6f, 0f, 0f);
			// The zone is 4 wide around x = 6, spanning x 4 to 8. The check below requires the
			// kamikaze to end up left of it, on the player's side.
			zona.AddComponent<BoxCollider2D> ().size = new Vector2 (4f, 4f);
			zona.GetComponent<BoxCollider2D> ().isTrigger = true;
			Child (zona, "W0", -1.5f, 0.5f);
			Child (zona, "W1", 1.5f, 1.5f);
			kamikaze = Kamikaze (6f, 1f, zona);
		});
		EngineHost.RunSeconds (2f);
		Assert.True (kamikaze.transform.position.x < 4f);
		NoExceptions ();
	}

	[Fact]
	public void AKamikazeWithAClearViewTurnsAfterThePlayer () {
		GameObject kamikaze = null, player = null;
		EngineHost.Build (() => {
			player = Player (0f, 0f);
			LayerMask.SetLayerName (8, "Tree");
			kamikaze = new GameObject ("Enemy Gordito");
			kamikaze.tag = "Enemy";
			kamikaze.transform.position = new Vector3 (6f, 0f, 0f);
			kamikaze.AddComponent<SpriteRenderer> ();
			kamikaze.AddComponent<BoxCollider2D> ().isTrigger = true;
			kamikaze.AddComponent<Rigidbody2D> ().isKinematic = true;
			Child (kamikaze, "Colliders", 0f, 0f);
			IAEnemyGordito ia = kamikaze.AddComponent<IAEnemyGordito> ();
			ia.VelocidadEnemigo = 1f;
			ia.distancia = 0.8f;
			ia.activadorCircle = new GameObject[0];
		});
		// The player is moved to straight above the kamikaze before any time runs.
		player.transform.position = new Vector3 (6f, 5f, 0f);
		EngineHost.RunSeconds (2f);
		// At speed 1 the kamikaze can cover at most about 2 units in 2 s. Passing y 1.5 while x
		// stays near 6 means it went straight up toward the player.
		Assert.True (kamikaze.transform.position.y > 1.5f);
		Assert.Equal (6f, kamikaze.transform.position.x, 1);
		NoExceptions ();
	}
}
