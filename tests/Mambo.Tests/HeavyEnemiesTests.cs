/*
 * Builds each heavy enemy from plain objects around a full Mambo setup and plays it through: the
 * hangar tank, the helicopter, the missile turret, the boats, the crocodile, the truck and the
 * bunker. Mambo supplies the camera, HUD pieces and player components the enemies talk to, and
 * each enemy helper adds the components, child colliders and prefabs its script reads. Tests
 * advance time with RunSeconds or Frames and move Mambo by his transform to set off triggers. Hit
 * lands tagged hits one by one, Paso reads damage as the index of the sprite the bar shows, and
 * Clean requires a log without errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 13: tanks, helicopter, boats, truck, turrets, bunkers and the crocodile.
public class HeavyEnemiesTests : EngineTest {
	/// <summary>
	/// A fixed seed makes Random repeat the same sequence in every run. The static game state is
	/// set to the same values before each test, since static fields keep their values between
	/// tests.
	/// </summary>
	public HeavyEnemiesTests () {
		Random.InitState (13);
		PlayerPcAnimationManager._muerte = false;
		VariablesGlobales.easy = false;
		VariablesGlobales.score = 0;
		VariablesGlobales.vidas = 3;
		VariablesGlobales.cocodrilo = false;
		VariablesGlobales.cooperativo = false;
		DetectJoystickPC.mandoDetectado = false;
		SelectWeapon.armaSeleccionada = "AK 47";
		CounterTime.oroPoints = true;
		CounterTime.plataPoints = false;
		CounterTime.broncePoints = false;
	}

	/// <summary>
	/// The local position is zeroed after parenting so a child sits on its parent's origin until At
	/// places it in world space; activation is set last.
	/// </summary>
	static GameObject Go (string name, GameObject parent = null, string tag = "Untagged", bool active = true) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent != null)
			go.transform.SetParent (parent.transform);
		go.transform.localPosition = Vector3.zero;
		go.SetActive (active);
		return go;
	}

	static GameObject At (GameObject go, float x, float y) {
		go.transform.position = new Vector3 (x, y, 0f);
		return go;
	}

	static GameObject Prefab (string name, string tag = "Untagged") {
		// Builds a bare root object and registers it with the host as a prefab.
		return EngineHost.MakePrefab (Go (name, null, tag));
	}

	static AudioSource Sound (GameObject go) {
		AudioSource a = go.AddComponent<AudioSource> ();
		// 44100 samples at 44100 Hz in one channel make a one-second clip, so a source that starts
		// playing reports isPlaying for about a second.
		a.clip = AudioClip.Create ("sound", 44100, 1, 44100, false);
		return a;
	}

	static T Trigger<T> (GameObject go, float size) where T : Collider2D {
		T c = go.AddComponent<T> ();
		c.isTrigger = true;
		// Box and circle get the same extent: a box of size × size and a circle of diameter size.
		if (c is BoxCollider2D box)
			box.size = new Vector2 (size, size);
		if (c is CircleCollider2D circle)
			circle.radius = size / 2f;
		if (c is PolygonCollider2D polygon)
			polygon.points = polygon.points.Select (p => p * size).ToArray ();
		return c;
	}

	static Sprite[] Sprites (int count) {
		// Each call makes new sprite objects, so IndexOf on a bar's array can tell them apart.
		return Enumerable.Range (0, count).Select (i => Sprite.Create (null, new Rect (0, 0, 10, 10), Vector2.zero)).ToArray ();
	}

	static GameObject Barra (GameObject parent, int sprites) {
		GameObject barra = Go ("Barra Damage", parent);
		barra.AddComponent<SpriteRenderer> ();
		barra.AddComponent<BarraDamage> ().barraDamage = Sprites (sprites);
		return barra;
	}

	// Which of its sprites the damage bar shows.
	static int Paso (GameObject barra) {
		Sprite shown = barra.GetComponent<SpriteRenderer> ().sprite;
		BarraDamage b = barra.GetComponent<BarraDamage> ();
		// Looks up the shown sprite in BarraDamage's array, or in BarraDamageHelicoptero's when
		// there is no BarraDamage; a sprite in neither array gives -1. For example, a 10-sprite
		// bar showing its last sprite returns 9.
		return b != null ? System.Array.IndexOf (b.barraDamage, shown) : System.Array.IndexOf (barra.GetComponent<BarraDamageHelicoptero> ().barraDamage, shown);
	}

	static GameObject Cartel () {
		GameObject cartel = Go ("Cartel Pregunta", null, "Untagged", false);
		cartel.AddComponent<SpriteRenderer> ();
		cartel.AddComponent<SpriteFade> ();
		return cartel;
	}

	static int Count<T> () where T : Object {
		return Object.FindObjectsOfType<T> ().Length;
	}

	static int Roots (string prefix) {
		// Only root transforms whose names start with the prefix are counted, so spawned copies
		// with a suffix on the name are included and children are not.
		return Object.FindObjectsOfType<Transform> ().Count (t => t.parent == null && t.name.StartsWith (prefix));
	}

	// Nothing logged an error or threw.
	static void Clean () {
		// Distinct collapses a repeated message to one line. An empty join passes, and any other
		// text becomes the failure message.
		Assert.Equal ("", string.Join ("\n", EngineHost.log.FindAll (l => l.StartsWith ("Error") || l.StartsWith ("Exception")).Distinct ()));
	}

	// A hit as the physics delivers it: a tagged body laid on the target for a step.
	static void Hit (GameObject target, string tag, int times = 1) {
		for (int i = 0; i < times; i++) {
			// The shot appears at the target's centre with a 0.1 trigger and a kinematic body, so
			// its contact is reported.
			GameObject shot = At (Go ("Shot " + tag, null, tag), target.transform.position.x, target.transform.position.y);
			Trigger<BoxCollider2D> (shot, 0.1f);
			shot.AddComponent<Rigidbody2D> ().isKinematic = true;
			// Two frames give the contact time to fire. The target may destroy the shot itself,
			// and then the Unity null check skips Destroy.
			Frames (2);
			if (shot)
				Object.Destroy (shot);
			// One more frame lets the shot disappear before the next one is made, so each loop
			// counts as one separate hit.
			Frames (1);
		}
	}

	// Mambo as the level has him (PlayerPcAnimationManager), with what he talks to: camera, fade, GUI camera, HUD face,
	// damage image, the level clock prefab; his rifle (PlayerWeapon, the 3D collider that the enemies' line of sight
	// looks for) and his feet (Caida).
	static PlayerPcAnimationManager Mambo (float x, float y) {
		// The camera starts over Mambo's position at size 2.5, with a 2D collider, CameraShake and
		// CameraFollowAction.
		GameObject cam = At (Go ("Main Camera", null, "MainCamera"), x, y);
		cam.AddComponent<Camera> ().orthographicSize = 2.5f;
		cam.AddComponent<BoxCollider2D> ();
		cam.AddComponent<CameraShake> ().cam = cam.GetComponent<Camera> ();
		cam.AddComponent<CameraFollowAction> ();
		Go ("Scene Fade").AddComponent<SceneFade> ();
		GameObject gui = Go ("GUI Camera", null, "Untagged", false);
		// The GUI camera starts inactive and gives the music manager three sources.
		gui.AddComponent<AudioMusicLevelManager> ().audioMusic = new[] { gui.AddComponent<AudioSource> (), gui.AddComponent<AudioSource> (), gui.AddComponent<AudioSource> () };
		GameObject counter = Go ("Canvas Counter Time", null, "CounterTime");
		GameObject counterText = Go ("Counter Time", counter);
		counterText.AddComponent<UnityEngine.UI.Text> ();
		counterText.AddComponent<CounterTime> ();
		// The clock canvas is registered as a prefab and is also handed to the player as
		// counterTimePref.
		EngineHost.MakePrefab (counter);
		GameObject cara = Go ("Mambo Cara");
		cara.AddComponent<Animator> ();
		GestorGestosCaraMambo gestos = cara.AddComponent<GestorGestosCaraMambo> ();
		// The chained assignment stores one reference, so all four face clip fields share the same
		// array of eight empty clips.
		gestos.animClip1 = gestos.animClip2 = gestos.animClip3 = gestos.animClip4 = Enumerable.Range (0, 8).Select (i => new AnimationClip ()).ToArray ();
		GameObject imagenDaño = Go ("Imagen Daño");
		ImagenDaño daño = imagenDaño.AddComponent<ImagenDaño> ();
		daño.imagen = imagenDaño.AddComponent<UnityEngine.UI.Image> ();
		daño.spriteImagen = Sprites (2);
		daño._borde = true;

		GameObject mambo = At (Go ("Mambo", null, "Player"), x, y);
		mambo.AddComponent<SpriteRenderer> ();
		mambo.AddComponent<Animator> ();
		Trigger<BoxCollider2D> (mambo, 0.3f);
		mambo.AddComponent<Rigidbody2D> ().isKinematic = true;
		// The rifle's collider is 3D (0.3 by 0.3 by 1), not 2D.
		GameObject rifle = Go ("Rifle", mambo, "PlayerWeapon");
		rifle.AddComponent<BoxCollider> ().size = new Vector3 (0.3f, 0.3f, 1f);
		Rifle2D rifle2D = rifle.AddComponent<Rifle2D> ();
		rifle2D.sprite = Sprites (16);
		rifle2D.cursorTexture = new Texture2D (32, 32);
		rifle2D.granadaTexture = new[] { new Texture2D (32, 32), new Texture2D (32, 32) };
		rifle2D.mamboCara = cara;
		Trigger<BoxCollider2D> (Go ("Caida", mambo, "Caida"), 0.2f);
		PlayerPcAnimationManager p = mambo.AddComponent<PlayerPcAnimationManager> ();
		p.mamboCara = cara;
		p.imagenDaño = imagenDaño;
		p.actorMuerte = Go ("Actor Muerte");
		p.actorMuerte.AddComponent<Animator> ();
		p.actorMuerteOnaExpansiva = Go ("Actor Muerte Onda Expansiva");
		p.actorMuerteOnaExpansiva.AddComponent<Animator> ().enabled = false;
		p.colisionadorSpecialMove = Go ("Colisionador Special Move", mambo);
		// Two inactive speech bubbles, one per language.
		p.bocadilloVenga = new[] { Go ("Venga ES", null, "Untagged", false), Go ("Venga EN", null, "Untagged", false) };
		p.GUICamara = gui;
		p.counterTimePref = counter;
		p.sangrePrefab = Prefab ("Sangre");
		p.muerteAudio = mambo.AddComponent<AudioSource> ();
		p.muertesVarias = new[] { new AudioClip () };
		p.actorWC = Go ("Actor WC", null, "Untagged", false);
		p.actorSleep = Go ("Actor Sleep", null, "Untagged", false);
		p.actorTe = Go ("Actor Te", null, "Untagged", false);
		p.barca = Go ("Barca", mambo, "Untagged", false);
		p.rotarAudio = mambo.AddComponent<AudioSource> ();
		p.caidaAudio = mambo.AddComponent<AudioSource> ();
		p.caidaAudioClip = new[] { new AudioClip () };
		p.WaypointRipManager = Go ("Waypoint Rip Manager", null, "Untagged", false);
		// Four waypoints, all at the origin.
		p.waypointRip = new[] { Go ("Rip 1").transform, Go ("Rip 2").transform, Go ("Rip 3").transform, Go ("Rip 4").transform };
		p.ripPref = Prefab ("Rip");
		return p;
	}

	// An aim ring: one 3D collider per direction, clockwise from the top, named as the message it sends, on layer 9
	// (which the enemies' own line of sight skips).
	static void AimRing<T> (GameObject colliders, string[] names) where T : Component {
		for (int k = 0; k < names.Length; k++) {
			// Each angle sits midway in its slice. With 16 names the first is 11.25° from straight
			// up, so at radius 0.8 it lies about 0.16 right of and 0.78 above the centre.
			float a = (k + 0.5f) * 2f * Mathf.PI / names.Length;
			GameObject c = At (Go (names[k], colliders), colliders.transform.position.x + 0.8f * Mathf.Sin (a), colliders.transform.position.y + 0.8f * Mathf.Cos (a));
			c.layer = 9;
			c.AddComponent<BoxCollider> ().size = new Vector3 (0.4f, 0.4f, 1f);
			c.AddComponent<T> ();
		}
	}

	// ---------------------------------------------------------------- hangar tank

	// The shell and its impact marker (TargetBullet), which sets itself on Mambo's feet.
	static GameObject BulletTanquePrefab () {
		// The shell's body is left non-kinematic, unlike every other body in this file; it carries
		// a 0.1 trigger.
		GameObject shell = Go ("BulletTanque", null, "Bullet Tanque");
		shell.AddComponent<SpriteRenderer> ();
		shell.AddComponent<Animator> ();
		Trigger<CircleCollider2D> (shell, 0.1f);
		shell.AddComponent<Rigidbody2D> ();
		BulletTanque bullet = shell.AddComponent<BulletTanque> ();
		bullet.disparoSound = shell.AddComponent<AudioSource> ();
		GameObject target = Go ("Target Bullet", shell);
		target.AddComponent<AudioSource> ();
		TargetBullet marker = target.AddComponent<TargetBullet> ();
		// The impact marker's trigger starts disabled, and the marker is given explosion, water
		// explosion and debris prefabs.
		marker.colisionador = Trigger<CircleCollider2D> (target, 0.1f);
		marker.colisionador.enabled = false;
		marker.explosionPref = Prefab ("Explosion Tanque");
		marker.explosionPrefWater = Prefab ("Explosion Agua");
		marker.restosPref = Prefab ("Restos");
		// The shell is pointed at its own child marker.
		bullet.target = target.transform;
		return EngineHost.MakePrefab (shell);
	}

	/// <summary>
	/// Sixteen names, A to H and then their Invertido forms back to A, the same count as the 16
	/// turret sprites.
	/// </summary>
	static readonly string[] letrasTanque = { "A", "B", "C", "D", "E", "F", "G", "H", "HInvertido", "GInvertido", "FInvertido", "EInvertido", "DInvertido", "CInvertido", "BInvertido", "AInvertido" };

	static IAEnemyTanque TanqueHangar (float x, float y, Transform waypoint) {
		GameObject go = At (Go ("Enemy Tanque", null, "Enemy"), x, y);
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Animator> ();
		Trigger<BoxCollider2D> (go, 0.6f);
		go.AddComponent<Rigidbody2D> ().isKinematic = true;
		go.AddComponent<ManagerSystemPoint> ().tanque = true;
		GameObject torre = Go ("Enemy Tanque Rotacion Fire", go);
		torre.AddComponent<SpriteRenderer> ();
		torre.AddComponent<Animator> ();
		torre.AddComponent<EnemyTanqueRotacionFire> ().sprite = Sprites (16);
		AimRing<ColisionTanque> (Go ("Colliders Tanque", go), letrasTanque);
		// A 10-sprite bar, so indices run from 0 to 9.
		Barra (go, 10);
		EnemyTanqueAnimationManager anim = go.AddComponent<EnemyTanqueAnimationManager> ();
		anim.explosion = Sound (go);
		anim.ondaExpansiva = Go ("Onda Expansiva Tanque", null, "Untagged", false);
		anim.distancia = 2f;
		IAEnemyTanque ia = go.AddComponent<IAEnemyTanque> ();
		ia.tanqueBullet = BulletTanquePrefab ();
		ia.distancia = 2f;
		ia.VelocidadEnemigo = 0.5f;
		ia.tanqueRojo = Go ("Tanque Rojo", go, "Untagged", false);
		ia.cartelPregunta = Cartel ();
		ia.impacto = Sound (go);
		ia.runAudio = Sound (go);
		ia.tanqueSimple = false;
		// waypoint may be null; the tests that pass null also set tanqueSimple.
		ia.waypoint = waypoint;
		return ia;
	}

	[Fact]
	public void TheHangarAlarmLetsTheTankOutItShellsMamboAndDiesToTheEleventhBulletWithItsScore () {
		PlayerPcAnimationManager mambo = null;
		IAEnemyTanque tanque = null;
		HangarAlarma alarma = null;
		Animator puerta = null;
		EngineHost.Build (() => {
			// Mambo starts 4 units left of the alarm, clear of its 1-unit trigger.
			mambo = Mambo (-4f, 44f);
			tanque = TanqueHangar (0f, 50f, At (Go ("Waypoint Tanque Hangar"), 0f, 48f).transform);
			GameObject p = At (Go ("Hangar Puerta"), 0f, 49.2f);
			puerta = p.AddComponent<Animator> ();
			p.AddComponent<HangarPuerta> ().tanque = tanque.gameObject;
			GameObject a = At (Go ("Hangar Alarma"), 0f, 44f);
			a.AddComponent<SpriteRenderer> ().enabled = false;
			a.AddComponent<AudioSource> ().clip = new AudioClip ();
			Trigger<BoxCollider2D> (a, 1f);
			alarma = a.AddComponent<HangarAlarma> ();
			alarma.puerta = p;
			alarma.tanque = tanque.gameObject;
		});
		Animator an = tanque.GetComponent<Animator> ();
		GameObject barra = tanque.transform.FindChild ("Barra Damage").gameObject;
		EngineHost.RunSeconds (1f);
		// Until the alarm goes off, the tank must be inactive.
		Assert.False (tanque.gameObject.activeSelf);

		// Placing Mambo on the alarm must, within two frames, activate the tank, show and sound
		// the alarm, and set the door's abrir.
		mambo.transform.position = new Vector3 (0f, 44f, 0f);
		Frames (2);
		Assert.True (tanque.gameObject.activeSelf);
		Assert.True (alarma.GetComponent<SpriteRenderer> ().enabled);
		Assert.True (alarma.GetComponent<AudioSource> ().isPlaying);
		Assert.True (puerta.GetBool ("abrir"));
		// By 2.5 s later the tank is running down from y = 50. Two seconds more and it stands at
		// its waypoint (48 to 48.1), no longer running, and after three more seconds Mambo has
		// been shelled.
		EngineHost.RunSeconds (2.5f);
		Assert.True (an.GetBool ("run"));
		Assert.True (tanque.transform.position.y < 50f);
		EngineHost.RunSeconds (2f);
		Assert.InRange (tanque.transform.position.y, 48f, 48.1f);
		Assert.False (an.GetBool ("run"));
		EngineHost.RunSeconds (3f);
		Assert.True (PlayerPcAnimationManager._muerte);

		// Ten bullets leave the tank tagged Enemy with its bar on the last sprite, index 9; the
		// eleventh destroys it.
		Hit (tanque.gameObject, "Bullet", 10);
		Assert.Equal ("Enemy", tanque.tag);
		Assert.Equal (9, Paso (barra));
		Hit (tanque.gameObject, "Bullet");
		Assert.True (an.GetBool ("explosion"));
		Assert.True (tanque.GetComponent<EnemyTanqueAnimationManager> ().explosion.isPlaying);
		Assert.True (tanque.GetComponent<EnemyTanqueAnimationManager> ().ondaExpansiva.activeSelf);
		Assert.False (barra.activeSelf);
		Assert.Equal ("Finish", tanque.tag);
		// The constructor set the score to 0, so this figure is the tank's award alone.
		Assert.Equal (964 * 3, VariablesGlobales.score);
		Clean ();
	}

	[Fact]
	public void AShellLandingJustOutsideTheKillRadiusKnocksMamboDown () {
		PlayerPcAnimationManager mambo = null;
		EngineHost.Build (() => {
			mambo = Mambo (0f, 46f);
			TanqueHangar (0f, 50f, null).tanqueSimple = true;
		});
		TargetBullet marca = null;
		// Polls for up to 150 frames until the first impact marker exists.
		for (int i = 0; i < 150 && marca == null; i++) {
			Frames (1);
			marca = Object.FindObjectOfType<TargetBullet> ();
		}
		// An offset of 0.25 puts the edge of Mambo's 0.3 box 0.1 from the marker's centre and his
		// 0.2 feet 0.15 from it. Both are clear of the marker's 0.05-radius trigger.
		mambo.transform.position = marca.transform.position + new Vector3 (0.25f, 0f, 0f);
		bool caida = false;
		for (int i = 0; i < 100 && !caida; i++) {
			Frames (1);
			caida = mambo.GetComponent<Animator> ().GetBool ("caida");
		}
		Assert.True (caida);
		// Mambo must fall but must not die.
		Assert.False (PlayerPcAnimationManager._muerte);
		Clean ();
	}

	[Fact]
	public void TheTankTurretFiresAgainAfterItHasLostMambo () {
		PlayerPcAnimationManager mambo = null;
		IAEnemyTanque tanque = null;
		EngineHost.Build (() => {
			mambo = Mambo (-12f, 50f);
			tanque = TanqueHangar (0f, 50f, null);
			tanque.tanqueSimple = true;
		});
		GameObject torre = tanque.transform.FindChild ("Enemy Tanque Rotacion Fire").gameObject;
		EngineHost.RunSeconds (0.5f);
		// What the tank tells its turret when Mambo gets away (IAEnemyTanque.FixedUpdate).
		torre.SendMessage ("PlayerPerdido");
		// After a second, Mambo is put 4 units below the tank, and the turret must set fire within
		// 100 frames.
		EngineHost.RunSeconds (1f);
		mambo.transform.position = new Vector3 (0f, 46f, 0f);
		bool fire = false;
		for (int i = 0; i < 100 && !fire; i++) {
			Frames (1);
			fire = torre.GetComponent<Animator> ().GetBool ("fire");
		}
		Assert.True (fire);
		Clean ();
	}

	// ---------------------------------------------------------------- helicopter

	static GameObject BombaPrefab () {
		GameObject bomba = Go ("Bomba Helicoptero");
		GameObject cuerpo = Go ("Bomba", bomba);
		cuerpo.AddComponent<SpriteRenderer> ();
		cuerpo.AddComponent<AudioSource> ();
		BombaHelicoptero b = cuerpo.AddComponent<BombaHelicoptero> ();
		// Puntos(n) places three fragment points at x = n - 3 and y = -1, 0, 1, so the six groups
		// run from x = -2 to 3. The root is at the origin, so world and local places agree.
		Transform[] Puntos (int n) => Enumerable.Range (0, 3).Select (i => At (Go ("Fragmento " + n + i, bomba), n - 3f, i - 1f).transform).ToArray ();
		b.fragmentos1 = Puntos (1);
		b.fragmentos2 = Puntos (2);
		b.fragmentos3 = Puntos (3);
		b.fragmentos4 = Puntos (4);
		b.fragmentos5 = Puntos (5);
		b.fragmentos6 = Puntos (6);
		// Six inactive fire children, each with an Animator and DefragacionFuego.
		b.fuego = Enumerable.Range (0, 6).Select (i => {
			GameObject f = Go ("Fuego " + i, bomba, "Untagged", false);
			f.AddComponent<Animator> ();
			f.AddComponent<DefragacionFuego> ();
			return f.transform;
		}).ToArray ();
		return EngineHost.MakePrefab (bomba);
	}

	static readonly string[] visor = { "Derecha", "Derecha Menor", "Abajo", "Izquierda Menor", "Izquierda" };

	static Helicoptero Helicoptero (float x, float y) {
		GameObject go = At (Go ("Helicoptero", null, "Enemy"), x, y);
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Animator> ();
		Trigger<BoxCollider2D> (go, 1f);
		go.AddComponent<Rigidbody2D> ().isKinematic = true;
		GameObject sombra = Go ("Sombra", go, "Untagged", false);
		sombra.AddComponent<SpriteRenderer> ().enabled = false;
		sombra.AddComponent<Animator> ();
		sombra.AddComponent<HelicopteroSombra> ();
		GameObject daño = Go ("Daño", go);
		daño.AddComponent<SpriteRenderer> ().enabled = false;
		daño.AddComponent<Animator> ();
		GameObject barra = Go ("Barra Damage", go);
		barra.AddComponent<SpriteRenderer> ();
		barra.AddComponent<BarraDamageHelicoptero> ().barraDamage = Sprites (10);
		// The visor: five 3D colliders on the lower half, from right to left.
		GameObject colliders = Go ("Visor", go);
		for (int k = 0; k < visor.Length; k++) {
			// The angle a = π(k + 0.5)/5 steps across the lower semicircle at radius 1. k = 0 is
			// 18° below the right side, about (0.95, -0.31) from the centre, and k = 2 is straight
			// below.
			float a = Mathf.PI * (k + 0.5f) / visor.Length;
			At (Go (visor[k], colliders), x + Mathf.Cos (a), y - Mathf.Sin (a)).AddComponent<BoxCollider> ().size = new Vector3 (0.7f, 0.7f, 1f);
		}
		Helicoptero h = go.AddComponent<Helicoptero> ();
		h.speed = 1f;
		// Five fire points 0.2 apart, from x - 0.4 to x + 0.4, half a unit below the centre.
		h.firePos = Enumerable.Range (0, 5).Select (i => At (Go ("Fire Pos " + i, go), x - 0.4f + 0.2f * i, y - 0.5f).transform).ToArray ();
		h.firePrefabs = Prefab ("Fire Helicoptero").transform;
		h.bombaPrefbs = BombaPrefab ().transform;
		h.barril = Go ("Barril", null, "Untagged", false);
		h.motorAudio = Sound (go);
		h.explosionAudio = Sound (go);
		h.impactoAudio = Sound (go);
		return h;
	}

	[Fact]
	public void TheHelicopterTakesOffFiresAndBombsMamboAndDiesToBulletsAndGrenadesWhichItIgnoresOnceDead () {
		PlayerPcAnimationManager mambo = null;
		Helicoptero heli = null;
		EngineHost.Build (() => {
			mambo = Mambo (-6f, 46f);
			heli = Helicoptero (0f, 50f);
			// The take-off trigger is at (0, 46), the bomb trigger 2 units to its right, and a
			// 6-wide trigger tagged TH sits at (3, 50).
			GameObject despegue = At (Go ("Triggers Helicoptero 1"), 0f, 46f);
			Trigger<BoxCollider2D> (despegue, 1f);
			despegue.AddComponent<TriggerHelicoptero> ().helicopteroAnimator = heli.GetComponent<Animator> ();
			GameObject bombas = At (Go ("Trigger Bombas Helicoptero"), 2f, 46f);
			Trigger<BoxCollider2D> (bombas, 1f);
			bombas.AddComponent<TriggerBombasHelicoptero> ().helicoptero = heli.gameObject;
			Trigger<BoxCollider2D> (At (Go ("TH", null, "TH"), 3f, 50f), 6f);
		});
		Animator an = heli.GetComponent<Animator> ();
		GameObject barra = heli.transform.FindChild ("Barra Damage").gameObject;
		// The helicopter stays still until Mambo reaches the take-off trigger.
		EngineHost.RunSeconds (1f);
		Assert.False (an.GetBool ("run"));

		mambo.transform.position = new Vector3 (0f, 46f, 0f);
		EngineHost.RunSeconds (1f);
		Assert.True (an.GetBool ("run"));
		Assert.True (heli.motorAudio.isPlaying);
		Assert.True (heli.transform.FindChild ("Sombra").gameObject.activeSelf);
		// After 6 s on the bomb trigger, the test expects the helicopter past x = 1, at least two
		// fire objects and one bomb at the root, and some fire animation on.
		mambo.transform.position = new Vector3 (2f, 46f, 0f);
		EngineHost.RunSeconds (6f);
		Assert.True (heli.transform.position.x > 1f);
		Assert.True (Roots ("Fire Helicoptero") >= 2);
		Assert.True (Roots ("Bomba Helicoptero") >= 1);
		Assert.Contains (Object.FindObjectsOfType<DefragacionFuego> (), f => f.GetComponent<Animator> ().GetBool ("fuego"));

		// Two bullets leave the bar at index 0, nine grenades step it to 9, and the tenth grenade
		// kills.
		Hit (heli.gameObject, "Bullet", 2);
		Assert.Equal (0, Paso (barra));
		Hit (heli.gameObject, "Granada", 9);
		Assert.Equal (9, Paso (barra));
		Assert.Equal ("Enemy", heli.tag);
		Hit (heli.gameObject, "Granada");
		Assert.True (an.GetBool ("explosion"));
		Assert.True (heli.explosionAudio.isPlaying);
		Assert.False (barra.activeSelf);
		Assert.True (heli.barril.activeSelf);
		Assert.Equal ("Finish", heli.tag);

		// After 1.5 s the one-second explosion clip has ended. A grenade laid on the wreck must
		// then survive three frames and leave the clip silent.
		EngineHost.RunSeconds (1.5f);
		GameObject granada = At (Go ("Granada", null, "Granada"), heli.transform.position.x, heli.transform.position.y);
		Trigger<BoxCollider2D> (granada, 0.1f);
		granada.AddComponent<Rigidbody2D> ().isKinematic = true;
		Frames (3);
		Assert.True (granada);
		Assert.False (heli.explosionAudio.isPlaying);
		Clean ();
	}

	// ---------------------------------------------------------------- missile turret

	static readonly string[] letrasTurret = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "_J", "_I", "_H", "_G", "_F", "_E", "_D", "_C", "_B" };

	static TurretAnimationManagerIA Turret (float x, float y) {
		GameObject go = At (Go ("Turret", null, "Enemy"), x, y);
		go.AddComponent<SpriteRenderer> ();
		// apagada is set on the Animator before the script is added, so the turret starts off.
		go.AddComponent<Animator> ().SetBool ("apagada", true);
		Trigger<CircleCollider2D> (go, 0.6f);
		go.AddComponent<ManagerSystemPoint> ().turret = true;
		Go ("Turret Rojo", go, "Untagged", false);
		AimRing<EnemyCollider> (Go ("Colliders", go), letrasTurret);
		// The range trigger of size 8 is a circle of radius 4, two levels below the turret.
		Trigger<CircleCollider2D> (Go ("Rango Turret", Go ("Rango", go)), 8f).gameObject.AddComponent<RangoTurret> ();
		TurretAnimationManagerIA t = go.AddComponent<TurretAnimationManagerIA> ();
		t.barraDamage = Go ("Barra Damage", go, "Untagged", false);
		t.barraDamage.AddComponent<SpriteRenderer> ();
		t.barraDamage.AddComponent<BarraDamage> ().barraDamage = Sprites (10);
		t.MisilPrefabs = Prefab ("Misil Turret", "BulletEnemy");
		t.salirAudio = Sound (go);
		t.explosionAudio = Sound (go);
		t.impactoAudio = Sound (go);
		return t;
	}

	[Fact]
	public void TheTurretRisesWhenMamboComesFiresBurstsOfThreeAndDiesToTheTenthBulletWithItsScore () {
		PlayerPcAnimationManager mambo = null;
		TurretAnimationManagerIA turret = null;
		EngineHost.Build (() => {
			mambo = Mambo (-8f, 40f);
			turret = Turret (0f, 50f);
		});
		Animator an = turret.GetComponent<Animator> ();
		EngineHost.RunSeconds (2.5f);
		// (2, 47) is about 3.6 from the turret at (0, 50), inside the radius-4 range; the start at
		// (-8, 40) is well outside it.
		mambo.transform.position = new Vector3 (2f, 47f, 0f);
		Frames (2);
		Assert.True (an.GetBool ("salir"));
		Assert.False (an.GetBool ("apagada"));
		Assert.True (turret.salirAudio.isPlaying);
		// The bar is still hidden right after the turret rises, and it must be shown after 8 s.
		Assert.False (turret.barraDamage.activeSelf);
		EngineHost.RunSeconds (8f);
		Assert.True (turret.barraDamage.activeSelf);
		Assert.Equal (9f, an.GetFloat ("rotacion"));
		int misiles = Roots ("Misil Turret");
		// At least six missiles in a count divisible by three means two or more whole bursts of
		// three.
		Assert.True (misiles >= 6 && misiles % 3 == 0, "missiles: " + misiles);

		// Nine bullets reach bar index 9, and the tenth kills.
		Hit (turret.gameObject, "Bullet", 9);
		Assert.Equal (9, Paso (turret.barraDamage));
		Assert.Equal ("Enemy", turret.tag);
		Hit (turret.gameObject, "Bullet");
		Assert.True (turret.explosionAudio.isPlaying);
		Assert.False (an.GetBool ("salir"));
		Assert.False (turret.barraDamage.activeSelf);
		Assert.Equal ("Finish", turret.tag);
		Assert.Equal (1125 * 3, VariablesGlobales.score);
		// The missile roots are counted at death, and the count must not change over the next 4 s.
		misiles = Roots ("Misil Turret");
		EngineHost.RunSeconds (4f);
		Assert.Equal (misiles, Roots ("Misil Turret"));
		Clean ();
	}

	// ---------------------------------------------------------------- boats

	static GameObject LanchaPrefab (string name, GameObject bala) {
		GameObject lancha = Go (name);
		// The boat body is a child tagged Finish; its gun is a grandchild given the bullet prefab.
		GameObject barco = Go ("Barco", lancha, "Finish");
		barco.AddComponent<SpriteRenderer> ();
		Trigger<BoxCollider2D> (barco, 0.5f);
		barco.AddComponent<Rigidbody2D> ().isKinematic = true;
		barco.AddComponent<Lancha> ();
		Go ("Ametralladora", barco).AddComponent<Ametralladora> ().balaPrefabs = bala;
		return EngineHost.MakePrefab (lancha);
	}

	[Fact]
	public void BoatsSailFromTheirStartsToTheirDestinationsWhileTheirGunsShootWhereMamboIs () {
		PlayerPcAnimationManager mambo = null;
		GestorLanchasEnemy gestor = null;
		EngineHost.Build (() => {
			mambo = Mambo (0f, 50f);
			mambo.barca.SetActive (true);
			GameObject bala = Go ("Bala Ametralladora");
			// The bullet prefab is a root with a BulletEnemy-tagged child carrying
			// BalaAmetralladora.
			Go ("Bala", bala, "BulletEnemy").AddComponent<BalaAmetralladora> ();
			EngineHost.MakePrefab (bala);
			// The gestor's 1-unit trigger sits on Mambo at (0, 50).
			gestor = Trigger<BoxCollider2D> (At (Go ("Gestor Lanchas"), 0f, 50f), 1f).gameObject.AddComponent<GestorLanchasEnemy> ();
			gestor.barca = mambo.barca;
			gestor.lanchasPrefbs = new[] { LanchaPrefab ("Lancha 1", bala), LanchaPrefab ("Lancha 2", bala), LanchaPrefab ("Lancha 3", bala) };
			// Starts at x = -4 and destinations at x = 4 share rows y = 53, 54 and 55, so each
			// lane runs straight across.
			gestor.inicio = new[] { At (Go ("Inicio 1"), -4f, 53f).transform, At (Go ("Inicio 2"), -4f, 54f).transform, At (Go ("Inicio 3"), -4f, 55f).transform };
			gestor.destino = new[] { At (Go ("Destino 1"), 4f, 53f).transform, At (Go ("Destino 2"), 4f, 54f).transform, At (Go ("Destino 3"), 4f, 55f).transform };
			foreach (Transform d in gestor.destino)
				Trigger<BoxCollider2D> (d.gameObject, 0.5f).gameObject.AddComponent<FinishOlas> ();
		});
		EngineHost.RunSeconds (0.2f);
		Lancha lancha = Object.FindObjectOfType<Lancha> ();
		// Character 7 of the parent's name is the digit after "Lancha ", whatever follows it; for
		// example "Lancha 2" gives k = 1.
		int k = int.Parse (lancha.transform.parent.name.Substring (7, 1)) - 1;
		Assert.Equal (gestor.inicio[k].position.y, lancha.transform.position.y);

		EngineHost.RunSeconds (3f);
		// 3 s later the boat has moved right and kept its row exactly.
		Assert.True (lancha.transform.position.x > -3f);
		Assert.Equal (gestor.inicio[k].position.y, lancha.transform.position.y);
		BalaAmetralladora bala = Object.FindObjectOfType<BalaAmetralladora> ();
		Vector2 salida = bala.transform.position;
		Frames (5);
		// Over five frames a gun bullet must get closer to Mambo.
		Assert.True (Vector2.Distance (bala.transform.position, mambo.transform.position) < Vector2.Distance (salida, mambo.transform.position));
		GameObject balaRaiz = bala.transform.parent.gameObject;
		EngineHost.RunSeconds (2.5f);
		// The bullet's root must be destroyed within 2.5 s.
		Assert.False (balaRaiz);

		EngineHost.RunSeconds (4f);
		// After 4 s more the boat is inactive within 0.6 of its destination, and the test expects
		// two roots whose names start with Lancha.
		Assert.False (lancha.gameObject.activeSelf);
		Assert.True (Vector2.Distance (lancha.transform.position, gestor.destino[k].position) < 0.6f);
		Assert.Equal (2, Roots ("Lancha"));
		Clean ();
	}

	// ---------------------------------------------------------------- crocodile

	static Cocodrilo Cocodrilo (out PlayerPcAnimationManager mambo) {
		PlayerPcAnimationManager m = null;
		Cocodrilo c = null;
		EngineHost.Build (() => {
			m = Mambo (-3f, 50f);
			SolParallax sol = Go ("Sol").AddComponent<SolParallax> ();
			sol.tramoMontaña = new[] { Go ("Tramo Montaña").transform };
			sol.speedMontaña = new[] { 1f };
			sol.maximo = new[] { 10f };
			sol.minimo = new[] { -10f };
			GameObject go = At (Go ("Cocodrilo", null, "Cocodrilo"), 0f, 50f);
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<Animator> ();
			go.AddComponent<AudioSource> ();
			Trigger<PolygonCollider2D> (go, 1f);
			c = go.AddComponent<Cocodrilo> ();
			c.cocodriloClip = Enumerable.Range (0, 7).Select (i => new AudioClip ()).ToArray ();
			c.sangreMambo = Go ("Sangre Mambo", null, "Untagged", false);
			c.cartel = Go ("Cartel Cocodrilo", null, "Untagged", false);
			c.mamboCara = m.mamboCara;
		});
		mambo = m;
		// Mambo starts 3 units away. After 2.5 s he is moved onto the crocodile, and within two
		// frames control is off, the face is locked, the attack is on and the camera is zoomed to
		// 1.75.
		EngineHost.RunSeconds (2.5f);
		m.transform.position = new Vector3 (0f, 50f, 0f);
		Frames (2);
		Assert.False (PlayerPcAnimationManager.controlJugador);
		Assert.True (VariablesGlobales.cocodrilo);
		Assert.True (GestorGestosCaraMambo.caraMamboBloqueada);
		Assert.True (c.GetComponent<Animator> ().GetBool ("atacar"));
		Assert.True (c.GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (2.5f * 0.7f, Camera.main.orthographicSize, 4);
		EngineHost.RunSeconds (3f);
		Assert.True (c.cartel.activeSelf);
		return c;
	}

	/// <summary>
	/// Each press is one frame down and one frame up, so the script sees separate presses; n
	/// presses take 2n frames.
	/// </summary>
	static void PressFire (int times) {
		for (int i = 0; i < times; i++) {
			Input.SetButton ("Fire", true);
			Frames (1);
			Input.SetButton ("Fire", false);
			Frames (1);
		}
	}

	[Fact]
	public void TheCrocodileLetsMamboGoWhenTwelveFirePressesWinTheDraw () {
		Cocodrilo coco = Cocodrilo (out PlayerPcAnimationManager mambo);
		Animator an = coco.GetComponent<Animator> ();
		// Eleven presses must not be enough to start the release.
		PressFire (11);
		EngineHost.RunSeconds (0.3f);
		Assert.False (an.GetBool ("liberar"));
		int intentos = 0;
		// The twelfth press is sent first. Then, while libre is still off after 0.3 s, twelve more
		// are sent, for up to ten rounds.
		for (PressFire (1); !an.GetBool ("libre") && intentos < 10; intentos++) {
			EngineHost.RunSeconds (0.3f);
			if (!an.GetBool ("libre"))
				PressFire (12);
		}
		Assert.True (an.GetBool ("libre"));
		Assert.False (coco.cartel.activeSelf);
		// 1.3 s after the release, control and flags are back, Mambo is visible and the zoom is
		// undone.
		EngineHost.RunSeconds (1.3f);
		Assert.True (PlayerPcAnimationManager.controlJugador);
		Assert.False (VariablesGlobales.cocodrilo);
		Assert.False (GestorGestosCaraMambo.caraMamboBloqueada);
		Assert.True (mambo.GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (2.5f, Camera.main.orthographicSize);
		Assert.False (PlayerPcAnimationManager._muerte);
		// 11 s more, past the ten-second limit of the next test, Mambo must still be alive.
		EngineHost.RunSeconds (11f);
		Assert.False (PlayerPcAnimationManager._muerte);
		Clean ();
	}

	[Fact]
	public void TheCrocodileEatsMamboWhenNoPressesComeForTenSeconds () {
		Cocodrilo coco = Cocodrilo (out PlayerPcAnimationManager mambo);
		Animator an = coco.GetComponent<Animator> ();
		// With no presses, Mambo must be alive 9.8 s after the helper returns and dead by 10.2 s.
		EngineHost.RunSeconds (9.8f);
		Assert.False (PlayerPcAnimationManager._muerte);
		EngineHost.RunSeconds (0.4f);
		Assert.True (PlayerPcAnimationManager._muerte);
		Assert.True (an.GetBool ("muerteMambo"));
		Assert.True (coco.sangreMambo.activeSelf);
		Assert.False (coco.cartel.activeSelf);
		Clean ();
	}

	// ---------------------------------------------------------------- truck

	[Fact]
	public void ABazookaRocketBlowsUpTheRunningTruck () {
		Camion camion = null;
		EngineHost.Build (() => {
			Mambo (0f, 45f);
			GameObject go = At (Go ("Camion", null, "Enemy"), -3f, 50f);
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<Animator> ();
			Trigger<BoxCollider2D> (go, 1f);
			go.AddComponent<Rigidbody2D> ().isKinematic = true;
			camion = go.AddComponent<Camion> ();
			camion.way = new[] { At (Go ("Way 1", go), 3f, 50f).transform, At (Go ("Way 2", go), -3f, 50f).transform };
			camion.invertir = new[] { false, true };
			camion.run = true;
			camion.alerta = 6f;
			camion.pointInstantiate = Go ("Point Instantiate", go).transform;
			camion.InstantiateEnemyPrefbsCamion = new[] { Prefab ("Enemy Camion").transform };
			camion.barraDamage = Barra (go, 10);
			camion.punteroGranada = Go ("Puntero Granada", go);
			camion.runAudio = Sound (go);
			camion.impactoAudio = Sound (go);
			camion.explosionAudio = Sound (go);
			camion._ondaExpansiva = Go ("Onda Expansiva Camion", null, "Untagged", false);
		});
		Animator an = camion.GetComponent<Animator> ();
		// After 1 s the truck has moved right and its engine sound is playing.
		EngineHost.RunSeconds (1f);
		Assert.True (camion.transform.position.x > -3f);
		Assert.True (camion.runAudio.isPlaying);

		// A Bazoka-tagged trigger laid on the truck must be gone within three frames.
		GameObject misil = At (Go ("Bazoka Misil", null, "Bazoka"), camion.transform.position.x, camion.transform.position.y);
		Trigger<BoxCollider2D> (misil, 0.1f);
		misil.AddComponent<Rigidbody2D> ().isKinematic = true;
		Frames (3);
		Assert.False (misil);
		Assert.True (an.GetBool ("explosion"));
		Assert.True (camion.explosionAudio.isPlaying);
		Assert.False (camion.runAudio.isPlaying);
		Assert.True (camion._ondaExpansiva.activeSelf);
		Assert.False (camion.barraDamage.activeSelf);
		// Once exploded, the truck must keep the same x for a second.
		float x = camion.transform.position.x;
		EngineHost.RunSeconds (1f);
		Assert.Equal (x, camion.transform.position.x);
		Clean ();
	}

	// ---------------------------------------------------------------- bunker

	[Fact]
	public void ARightBunkerWithATwentyStepBarTakesTwentyBulletsAndExplodesAtTheNext () {
		IAEnemyBunker bunker = null;
		EngineHost.Build (() => {
			Mambo (0f, 48f);
			GameObject go = At (Go ("Bunker_Derecha", null, "Enemy"), 0f, 50f);
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<Animator> ();
			Trigger<PolygonCollider2D> (go, 1f);
			go.AddComponent<ManagerSystemPoint> ().bunker = true;
			go.AddComponent<SpriteAtrezo> ();
			Go ("Bunker Rojo", go, "Untagged", false);
			Go ("Enemy Trinchera", go, "Untagged", false);
			Trigger<PolygonCollider2D> (Go ("ColisionadorPlayer", go), 3f);
			Barra (go, 20);
			bunker = go.AddComponent<IAEnemyBunker> ();
			// damageBullet is 20 with a 20-sprite bar, so indices run from 0 to 19.
			bunker.damageBullet = 20;
			bunker.explosion = Sound (go);
			bunker.impacto = Sound (go);
			bunker.cartelPregunta = Cartel ();
			bunker.ondaExpansiva = Go ("Onda Expansiva Bunker", null, "Untagged", false);
			bunker.humoExplosion = Go ("Humo Bunker", null, "Untagged", false);
			bunker.trincheraCaida = Go ("Trinchera Caida", null, "Untagged", false);
			bunker.trincheraUp = Go ("Trinchera Up");
			bunker.bunkerAmarillo = Go ("Bunker Amarillo", go, "Untagged", false);
			// Empty arrays, not null.
			bunker.particula = new GameObject[0];
			bunker.enemyFuego = new GameObject[0];
		});
		GameObject barra = bunker.transform.FindChild ("Barra Damage").gameObject;
		EngineHost.RunSeconds (0.5f);

		// 19 bullets reach the last sprite, index 19; the 20th leaves it there without an
		// explosion.
		Hit (bunker.gameObject, "Bullet", 19);
		Assert.Equal (19, Paso (barra));
		Hit (bunker.gameObject, "Bullet");
		Assert.Equal (19, Paso (barra));
		Assert.False (bunker.GetComponent<Animator> ().GetBool ("explosion"));
		// Checks the log at this point, before the explosion.
		Clean ();
		// The 21st bullet explodes the bunker and hides the bar. Half a second later the fallen
		// trench shows and the tag is Finish.
		Hit (bunker.gameObject, "Bullet");
		Assert.True (bunker.explosion.isPlaying);
		Assert.False (barra.activeSelf);
		Assert.Equal (964 * 3 * 2, VariablesGlobales.score);
		EngineHost.RunSeconds (0.5f);
		Assert.True (bunker.trincheraCaida.activeSelf);
		Assert.Equal ("Finish", bunker.tag);
		Clean ();
	}
}
