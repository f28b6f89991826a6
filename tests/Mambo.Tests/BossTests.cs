/*
 * Runs the level-1 and level-2 boss fights and the sequence after a won level, end to end.
 * Builders assemble each scene from bare GameObjects, tags and components (Mambo with his camera,
 * fade and clock prefab; the doors, cannons, turrets, platform and robot; the time screen and the
 * mission report) and fill the public fields the game scripts read. A hit is made by laying a
 * tagged trigger body on a target for a few frames, and time moves on through Frames or
 * EngineHost.RunSeconds. Each test then checks the static VariablesGlobales flags, the saved
 * PlayerPrefs and the active scene, and ends by requiring a log free of exceptions and errors.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Job 14: the bosses and the end of a level.
public class BossTests : EngineTest, IDisposable {
	/// <summary>
	/// FinNivel is static and outlives the test. Without this reset, a won level would make the
	/// next test's level start out already finished.
	/// </summary>
	public void Dispose () {
		VariablesGlobales.FinNivel = false;
	}

	/// <summary>
	/// SetParent with false keeps the local transform, so a child sits at its parent's position.
	/// SetActive comes last, so an object built inactive stays that way until a script shows it.
	/// </summary>
	static GameObject Go (string name, GameObject parent = null, string tag = "Untagged", bool active = true) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent != null)
			go.transform.SetParent (parent.transform, false);
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Builds count separate 10x10 sprites over a null texture, giving each sprite array the length
	/// its builder asks for.
	/// </summary>
	static Sprite[] Sprites (int count) {
		return Enumerable.Range (0, count).Select (i => Sprite.Create (null, new Rect (0, 0, 10, 10), Vector2.zero)).ToArray ();
	}

	/// <summary>
	/// Passes a new named GameObject to EngineHost.MakePrefab. Builders use it for the things
	/// scripts spawn, such as bullets, explosions, smoke and respawned enemies.
	/// </summary>
	static GameObject Prefab (string name) {
		return EngineHost.MakePrefab (new GameObject (name));
	}

	// The level-complete screen: time, stars and the score record.
	static CanvasPantallaTiempoFade PantallaTiempo () {
		// The canvas starts inactive, and the level-end tests assert that it is active some
		// seconds after the win.
		GameObject canvas = Go ("Canvas Pantalla Tiempo Nivel", null, "Untagged", false);
		CanvasPantallaTiempoFade pantalla = canvas.AddComponent<CanvasPantallaTiempoFade> ();
		// Three images (background, frame and stars) and one time text, plus seven star sprites
		// and a one-second duration.
		pantalla.imagen = new[] { Go ("Fondo", canvas).AddComponent<Image> (), Go ("Marco", canvas).AddComponent<Image> (), Go ("Estrellas", canvas).AddComponent<Image> () };
		pantalla.texto = new[] { Go ("Tiempo", canvas).AddComponent<Text> () };
		pantalla.spriteEstrellas = Sprites (7);
		pantalla.duracion = 1f;
		pantalla.canvasGUICamera = new[] { Go ("Canvas GUI").AddComponent<Canvas> () };
		pantalla.cartelGuapo = Go ("Cartel Guapo");
		// A Score child with a Text and a ScoreText sits under the same inactive canvas.
		GameObject score = Go ("Score", canvas);
		score.AddComponent<Text> ();
		score.AddComponent<ScoreText> ();
		return pantalla;
	}

	// Mambo and what his end-of-level sequence talks to: camera, fade, GUI camera, the level clock prefab.
	static PlayerPcAnimationManager Mambo (Vector3 at, GameObject canvasPantallaTime, GameObject informeMision, GameObject camaraInforme) {
		// The MainCamera tag lets BuildNivel2 find this camera again with FindWithTag and add
		// CameraFollowAction to it.
		GameObject cam = Go ("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera> ();
		// MetodosGlobales gets an empty array rather than null, and CameraShake is pointed at this
		// same camera.
		cam.AddComponent<MetodosGlobales> ().coliderAlturaCamara = new GameObject[0];
		cam.AddComponent<CameraShake> ().cam = cam.GetComponent<Camera> ();
		// CamaraInforme and BuildNivel2 look this object up by the name Scene Fade. Mambo must
		// therefore run before them, or GameObject.Find finds nothing.
		Go ("Scene Fade").AddComponent<SceneFade> ().fadeTexture = new Texture2D (4, 4);
		// The GUI camera starts inactive and carries three music sources on its
		// AudioMusicLevelManager.
		GameObject gui = Go ("GUI Camera", null, "Untagged", false);
		gui.AddComponent<AudioMusicLevelManager> ().audioMusic = new[] { gui.AddComponent<AudioSource> (), gui.AddComponent<AudioSource> (), gui.AddComponent<AudioSource> () };

		// The level clock is a CounterTime-tagged canvas whose child shows the time. It is
		// registered as a prefab and handed to Mambo as counterTimePref.
		GameObject counter = Go ("Canvas Counter Time", null, "CounterTime");
		GameObject counterText = Go ("Counter Time", counter);
		counterText.AddComponent<Text> ();
		counterText.AddComponent<CounterTime> ();
		EngineHost.MakePrefab (counter);

		GameObject mambo = Go ("Mambo", null, "Player");
		mambo.transform.position = at;
		mambo.AddComponent<SpriteRenderer> ();
		mambo.AddComponent<Animator> ();
		// A 0.3 by 0.3 box on a kinematic body, so his scripts' own moves are not resisted by the
		// physics.
		mambo.AddComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);
		mambo.AddComponent<Rigidbody2D> ().isKinematic = true;
		PlayerPcAnimationManager p = mambo.AddComponent<PlayerPcAnimationManager> ();
		GameObject actorMuerte = Go ("Actor Muerte");
		actorMuerte.AddComponent<Animator> ();
		p.actorMuerte = actorMuerte;
		p.colisionadorSpecialMove = Go ("Colisionador Special Move", mambo);
		// Two inactive speech bubbles, named ES and EN in that order.
		p.bocadilloVenga = new[] { Go ("Venga ES", null, "Untagged", false), Go ("Venga EN", null, "Untagged", false) };
		p.GUICamara = gui;
		p.counterTimePref = counter;
		// The last three fields may be null. Level 1 sets camaraInforme right after this call,
		// level 2 passes no mission report object, and the cannon test passes none of the three.
		p.canvasPantallaTime = canvasPantallaTime;
		p.informeMision = informeMision;
		p.camaraInforme = camaraInforme;
		p.actorWC = Go ("Actor WC", null, "Untagged", false);
		p.actorSleep = Go ("Actor Sleep", null, "Untagged", false);
		p.actorTe = Go ("Actor Te", null, "Untagged", false);
		p.barca = Go ("Barca", null, "Untagged", false);
		p.rotarAudio = mambo.AddComponent<AudioSource> ();
		return p;
	}

	// A hit as the physics delivers it: a tagged body laid on the target.
	static void Hit (GameObject target, string tag, int times = 1) {
		// Each round makes a new trigger body with the tag at the target's position and runs two
		// frames for the overlap. It then destroys the body unless the target's scripts already
		// did; a destroyed UnityEngine.Object tests false. One more frame finishes the removal
		// before the next round, so times 11 means eleven separate hits, not one long overlap.
		for (int i = 0; i < times; i++) {
			GameObject shot = Go ("Shot " + tag, null, tag);
			shot.transform.position = target.transform.position;
			shot.AddComponent<BoxCollider2D> ().isTrigger = true;
			shot.AddComponent<Rigidbody2D> ().isKinematic = true;
			Frames (2);
			if (shot)
				Object.Destroy (shot);
			Frames (1);
		}
	}

	/// <summary>
	/// A damage-bar child with its own SpriteRenderer and the given number of bar sprites.
	/// </summary>
	static GameObject Barra (GameObject parent, int sprites) {
		GameObject barra = Go ("Barra Damage", parent);
		barra.AddComponent<SpriteRenderer> ();
		barra.AddComponent<BarraDamage> ().barraDamage = Sprites (sprites);
		return barra;
	}

	/// <summary>
	/// A level-1 door: an Enemy-tagged trigger with an inactive red-flash child and a 20-sprite
	/// bar. SpriteOrder is added disabled, and ManagerSystemPoint is marked bunker.
	/// </summary>
	static PuertaRespawn Puerta (string name, Vector3 at, GameObject sirena) {
		GameObject go = Go (name, null, "Enemy");
		go.transform.position = at;
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Animator> ();
		go.AddComponent<BoxCollider2D> ().isTrigger = true;
		go.AddComponent<AudioSource> ();
		go.AddComponent<SpriteOrder> ().enabled = false;
		go.AddComponent<ManagerSystemPoint> ().bunker = true;
		Go ("Puerta Rojo", go, "Untagged", false);
		Barra (go, 20);
		PuertaRespawn puerta = go.AddComponent<PuertaRespawn> ();
		puerta.ondaExpansivaPP = Go ("Onda Expansiva " + name, null, "Untagged", false);
		// Enemies respawn from one prefab transform. numeroEnemy is 2, and restos is an empty
		// array rather than null.
		puerta.EnemyRespawn = new[] { Prefab ("Enemy Respawn").transform };
		puerta.sirena = sirena;
		puerta.humoPref = Go ("Humo " + name, null, "Untagged", false);
		puerta.numeroEnemy = 2;
		puerta.restos = new GameObject[0];
		puerta.animationTime = 1f;
		return puerta;
	}

	/// <summary>
	/// The level-1 boss cannon is built like a door but marked boos. It has a 40-sprite bar, eleven
	/// standby sprites, and separate explosion and impact sources.
	/// </summary>
	static IAEnemyBossNivel1 CanionNivel1 (Vector3 at) {
		GameObject go = Go ("Cañon Boss", null, "Enemy");
		go.transform.position = at;
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Animator> ();
		go.AddComponent<BoxCollider2D> ().isTrigger = true;
		go.AddComponent<AudioSource> ();
		go.AddComponent<ManagerSystemPoint> ().boos = true;
		Go ("Canion Boss Rojo", go, "Untagged", false);
		Go ("Colliders Trincheras", go);
		IAEnemyBossNivel1 canion = go.AddComponent<IAEnemyBossNivel1> ();
		canion.enemyBulletPref = Prefab ("Enemy Bullet");
		canion.explosionPref = Prefab ("Explosion").transform;
		canion.ondaExpansivaPP = Go ("Onda Expansiva Boss", null, "Untagged", false);
		canion.spriteCanionStandby = Sprites (11);
		canion.spriteFinExplosion = Sprites (1)[0];
		canion.humoPref = Go ("Humo Boss", null, "Untagged", false);
		canion.barraDamage = Barra (go, 40);
		canion.explosionAudio = go.AddComponent<AudioSource> ();
		canion.impactoAudio = go.AddComponent<AudioSource> ();
		canion.restos = new[] { Prefab ("Resto") };
		canion.restosExplosion = Prefab ("Restos Explosion");
		canion.animationTime = 1f;
		return canion;
	}

	// The level-2 cannon boss: its red flash, trench colliders, damage bar, the zone that wakes it, the big cannon
	// and the pointer detector that it marks when it dies.
	static IACannionBossNivel2 CanionNivel2 (Vector3 at) {
		// The same cannon layout as level 1, but with a polygon trigger, a ten-sprite bar, and
		// smoke as a prefab rather than a scene object.
		GameObject go = Go ("Cannion Boss Nivel 2", null, "Enemy");
		go.transform.position = at;
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Animator> ();
		go.AddComponent<PolygonCollider2D> ().isTrigger = true;
		// Each source made here gets a one-second clip (44100 mono samples at 44100 Hz). The last
		// test checks isPlaying on two such sources.
		AudioSource Sonido () {
			AudioSource a = go.AddComponent<AudioSource> ();
			a.clip = AudioClip.Create ("sound", 44100, 1, 44100, false);
			return a;
		}
		// This first source is added before ManagerSystemPoint and the boss script, and no field
		// keeps it.
		Sonido ();
		go.AddComponent<ManagerSystemPoint> ().boos = true;
		Go ("Canion Boss Rojo", go, "Untagged", false);
		Go ("Colliders Trincheras", go);
		Barra (go, 10);
		IACannionBossNivel2 canion = go.AddComponent<IACannionBossNivel2> ();
		canion.enemyBulletPref = Prefab ("Enemy Bullet");
		canion.explosionPref = Prefab ("Explosion").transform;
		canion.ondaExpansivaPP = Go ("Onda Expansiva Boss", null, "Untagged", false);
		canion.spriteCanionStandby = Sprites (11);
		canion.humoPref = Prefab ("Humo Boss");
		canion.waypointHumoPref = Go ("Waypoint Humo", go).transform;
		// Eleven waypoint children under the cannon, plus a separate smoke waypoint.
		canion.waypoints = Enumerable.Range (0, 11).Select (i => Go ("Waypoint " + i, go).transform).ToArray ();
		canion.bigCanon = Go ("Big Canon", go);
		canion.colisionDetect = Go ("Colision Detect", go);
		canion.colisionDetect.AddComponent<BoxCollider2D> ().isTrigger = true;
		canion.colisionDetect.AddComponent<CannionBossColliderDetect> ();
		canion.detectarPuntero = Go ("Detectar Puntero", go);
		canion.detectarPuntero.AddComponent<CambiarTag> ();
		canion.explosionAudio = Sonido ();
		canion.impactoAudio = Sonido ();
		canion.animationTime = 1f;
		canion.tiempoAnimation = 0.5f;
		return canion;
	}

	// The level-1 mission report on the report camera: a phone call that any key skips to the next scene.
	static GameObject CamaraInforme (string siguienteEscena) {
		// The report camera object starts inactive with CamaraInforme1 disabled. The level-1 test
		// expects the object to be active after the time screen.
		GameObject go = Go ("Camara Informe", null, "Untagged", false);
		go.AddComponent<CamaraInforme1> ().target = Go ("Target Camara Informe").transform;
		go.GetComponent<CamaraInforme1> ().enabled = false;
		InformeMision informe = go.AddComponent<InformeMision> ();
		informe.siguienteEscena = siguienteEscena;
		// Each Anim call makes its own GameObject with an Animator. The matching GameObject field
		// is then read back from that component, so each pair points at one object.
		Animator Anim (string name) => Go (name).AddComponent<Animator> ();
		informe.telefonoAnimator = Anim ("Telefono");
		informe.telefono = informe.telefonoAnimator.gameObject;
		informe.actorMamboAnimator = Anim ("Actor Mambo");
		informe.actorMambo = informe.actorMamboAnimator.gameObject;
		informe.mamboViñetaAnimator = Anim ("Mambo Viñeta");
		informe.MamboViñeta = informe.mamboViñetaAnimator.gameObject;
		informe.coronelMovilAnimator = Anim ("Coronel Movil");
		informe.coronelMovil = informe.coronelMovilAnimator.gameObject;
		informe.cañon2Animator = Anim ("Cañon 2");
		informe.cañon2 = informe.cañon2Animator.gameObject;
		informe.fondoNegro = Go ("Fondo Negro");
		informe.bocadillo = new[] { Go ("Bocadillo Mambo"), Go ("Bocadillo Telefono") };
		// One SpriteRenderer per bubble in bubble order, and fifteen bubble sprites for each of
		// the two image sets.
		informe.SPR = informe.bocadillo.Select (b => b.AddComponent<SpriteRenderer> ()).ToArray ();
		informe.bocadilloImagenES = Sprites (15);
		informe.bocadilloImagenIN = Sprites (15);
		informe.apagar = new GameObject[0];
		informe.cañon = Go ("Cañon");
		informe.sombra = Go ("Sombra");
		informe.sombra2 = Go ("Sombra 2");
		informe.fondoAbalancha = Go ("Fondo Abalancha", null, "Untagged", false);
		Go ("Fondo", informe.fondoAbalancha);
		// Found by name, so the Scene Fade from Mambo must already exist; BuildNivel1 calls Mambo
		// before this builder.
		informe.scenefade = GameObject.Find ("Scene Fade");
		informe.camaraInformeIzquierda = Go ("Camara Informe Izquierda", null, "Untagged", false);
		informe.wayActor = Go ("Way Actor").transform;
		informe.wayFondoNegro = Go ("Way Fondo Negro").transform;
		informe.abalanchaPiedras = Go ("Abalancha Piedras", null, "Untagged", false);
		informe.crash = Go ("Crash", null, "Untagged", false);
		informe.llamadaEntrante = new[] { Go ("Llamada ES"), Go ("Llamada EN") };
		informe.telefonoAudio = go.AddComponent<AudioSource> ();
		informe.saltarAnimation = Go ("Saltar Animacion", null, "Untagged", false);
		return go;
	}

	/// <summary>
	/// Handles to the objects BuildNivel1 creates, so the test can hit and inspect them.
	/// </summary>
	class Nivel1 {
		public PlayerPcAnimationManager mambo;
		public BossControl control;
		public PuertaRespawn puertaA, puertaB;
		public IAEnemyBossNivel1 canion;
		public CanvasPantallaTiempoFade pantalla;
		public GameObject informeMision;
	}

	/// <summary>
	/// Order matters here. The time screen and report object come first, then Mambo, which creates
	/// Scene Fade, then CamaraInforme, which looks that fade up. Mambo starts at y 70, the
	/// boss-control trigger is at y 71 on his way up, and the two doors and the cannon are at y 80.
	/// </summary>
	static Nivel1 BuildNivel1 () {
		Nivel1 n = new Nivel1 ();
		n.pantalla = PantallaTiempo ();
		n.informeMision = Go ("Informe Mision", null, "Untagged", false);
		n.mambo = Mambo (new Vector3 (0f, 70f, 0f), n.pantalla.gameObject, n.informeMision, null);
		n.mambo.camaraInforme = CamaraInforme ("Nivel 2 Intro");
		// A single siren is shared by both doors and the SirenaManager, which has no basic
		// enemies.
		GameObject sirena = Go ("Sirena");
		sirena.AddComponent<Animator> ();
		sirena.AddComponent<Sirena> ();
		GameObject sirenaManager = Go ("Sirena Manager");
		sirenaManager.AddComponent<AudioSource> ();
		SirenaManager sirenas = sirenaManager.AddComponent<SirenaManager> ();
		sirenas.sirenas = new[] { sirena };
		sirenas.enemysBasics = new GameObject[0];
		n.puertaA = Puerta ("Puerta_Boss_A", new Vector3 (-5f, 80f, 0f), sirena);
		n.puertaB = Puerta ("Puerta_Boss_B", new Vector3 (5f, 80f, 0f), sirena);
		n.canion = CanionNivel1 (new Vector3 (0f, 80f, 0f));
		GameObject control = Go ("Boss Control");
		control.transform.position = new Vector3 (0f, 71f, 0f);
		control.AddComponent<BoxCollider2D> ().isTrigger = true;
		n.control = control.AddComponent<BossControl> ();
		// BossControl is given both doors, the siren manager, the cannon, and an inactive remains
		// collider.
		n.control.puertasRespawn = new[] { n.puertaA.gameObject, n.puertaB.gameObject };
		n.control.sirenaManager = sirenaManager;
		n.control.canionBoss = n.canion.gameObject;
		n.control.colisionadorRestos = Go ("Colisionador Restos", null, "Untagged", false);
		return n;
	}

	// A boss-2 turret that rises when Mambo comes into range; it tells the platform when it dies.
	static TurretAnimationManagerIA Torreta (string name, Vector3 at, GameObject plataforma) {
		// The Animator bool apagada starts true. The Rango child has a 6x6 trigger centred on the
		// turret, so a point 2 units below it, as ArenaNivel2 uses, lies inside the 3-unit
		// half-height.
		GameObject go = Go (name, null, "Enemy");
		go.transform.position = at;
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Animator> ().SetBool ("apagada", true);
		go.AddComponent<BoxCollider2D> ().isTrigger = true;
		go.AddComponent<CircleCollider2D> ();
		go.AddComponent<ManagerSystemPoint> ().turret = true;
		GameObject colliders = Go ("Colliders", go);
		GameObject rango = Go ("Rango", colliders);
		rango.AddComponent<BoxCollider2D> ().size = new Vector2 (6f, 6f);
		rango.GetComponent<BoxCollider2D> ().isTrigger = true;
		rango.AddComponent<RangoTurret> ();
		Go ("Turret Rojo", go, "Untagged", false);
		TurretAnimationManagerIA torreta = go.AddComponent<TurretAnimationManagerIA> ();
		// The turret's bar starts hidden. turretBoss2 and plataforma link this turret to the
		// level-2 platform.
		torreta.barraDamage = Barra (go, 10);
		torreta.barraDamage.SetActive (false);
		torreta.MisilPrefabs = Prefab ("Misil Turret");
		torreta.turretBoss2 = true;
		torreta.plataforma = plataforma;
		torreta.salirAudio = go.AddComponent<AudioSource> ();
		torreta.explosionAudio = go.AddComponent<AudioSource> ();
		torreta.impactoAudio = go.AddComponent<AudioSource> ();
		return torreta;
	}

	/// <summary>
	/// Handles to the level-2 objects the tests hit and inspect.
	/// </summary>
	class Nivel2 {
		public PlayerPcAnimationManager mambo;
		public PlataformaBossNivel2 plataforma;
		public TurretAnimationManagerIA[] torretas;
		public PiernasBossNivel2 robot;
		public GameObject barraRobot;
		public CanvasPantallaTiempoFade pantalla;
		public InformeNivel2Manager informe;
	}

	/// <summary>
	/// Mambo stands at the origin with a PlayerWeapon-tagged child. CameraFollowAction goes on the
	/// camera that Mambo created, found by its tag.
	/// </summary>
	static Nivel2 BuildNivel2 () {
		Nivel2 n = new Nivel2 ();
		n.pantalla = PantallaTiempo ();
		n.mambo = Mambo (new Vector3 (0f, 0f, 0f), n.pantalla.gameObject, null, null);
		Go ("Arma Mambo", n.mambo.gameObject, "PlayerWeapon");
		GameObject.FindWithTag ("MainCamera").AddComponent<CameraFollowAction> ();

		// The level-2 report starts inactive, leads to Nivel 3 Intro, and uses the fade that Mambo
		// created, found by name.
		GameObject informe = Go ("Informe Nivel 2", null, "Untagged", false);
		n.informe = informe.AddComponent<InformeNivel2Manager> ();
		n.informe.scenefade = GameObject.Find ("Scene Fade");
		n.informe.proximaEscena = "Nivel 3 Intro";
		n.informe.llamadaEntrante = Go ("Llamada Entrante");
		n.informe.llamadaEntrante.AddComponent<Animator> ();
		n.informe.mamboPhone = Go ("Mambo Phone");
		n.informe.mamboPhone.AddComponent<Animator> ();

		GameObject go = Go ("Plataforma Boss");
		go.transform.position = new Vector3 (0f, 2f, 0f);
		go.AddComponent<Animator> ();
		n.plataforma = go.AddComponent<PlataformaBossNivel2> ();
		// Two polygon colliders: an enabled trigger and a solid one that starts disabled.
		n.plataforma.coliderTrigger = go.AddComponent<PolygonCollider2D> ();
		n.plataforma.coliderTrigger.isTrigger = true;
		n.plataforma.coliderNormal = go.AddComponent<PolygonCollider2D> ();
		n.plataforma.coliderNormal.enabled = false;
		n.plataforma.puerta1 = Go ("Puerta 1").AddComponent<Animator> ();
		n.plataforma.puerta2 = Go ("Puerta 2").AddComponent<Animator> ();
		n.plataforma.ascensor = Go ("Ascensor").AddComponent<Animator> ();
		n.plataforma.topTapaBoss = Go ("Top Tapa Boss");
		n.plataforma.camaraBoss = Go ("Camara Boss", null, "Untagged", false);
		n.plataforma.informeMision = informe;

		// The cabin and the robot both stand at y 8. The cabin has no bullet spawn points.
		GameObject cabina = Go ("Boss 2 Cabina", null, "Enemy");
		cabina.transform.position = new Vector3 (0f, 8f, 0f);
		cabina.AddComponent<SpriteRenderer> ();
		cabina.AddComponent<Animator> ();
		Boo2Cabina boo = cabina.AddComponent<Boo2Cabina> ();
		boo.bulletCanion = Prefab ("Bullet Canion");
		boo.instBullet = new Transform[0];

		GameObject robot = Go ("Boss 2 Robot", null, "Enemy");
		robot.transform.position = new Vector3 (0f, 8f, 0f);
		robot.AddComponent<SpriteRenderer> ();
		robot.AddComponent<Animator> ();
		robot.AddComponent<ManagerSystemPoint> ().boos = true;
		n.barraRobot = Go ("Barra Damage Robot", robot);
		n.barraRobot.AddComponent<SpriteRenderer> ();
		n.barraRobot.AddComponent<AudioSource> ();
		// The robot's bar has ten sprites, an enabled trigger, a disabled solid collider, and an
		// inactive red-damage object. The Bazoka hits in the tests land on this bar, not on the
		// robot body.
		BarraDamageBossNivel2 barra = n.barraRobot.AddComponent<BarraDamageBossNivel2> ();
		barra.barraDamage = Sprites (10);
		barra.coliderTrigger = n.barraRobot.AddComponent<PolygonCollider2D> ();
		barra.coliderTrigger.isTrigger = true;
		barra.colider = n.barraRobot.AddComponent<PolygonCollider2D> ();
		barra.colider.enabled = false;
		barra.dañoRojo = Go ("Daño Rojo", null, "Untagged", false);
		n.robot = robot.AddComponent<PiernasBossNivel2> ();
		GameObject waypoints = Go ("Waypoints Boss", robot);
		n.robot.waypoints = waypoints.transform;
		n.robot.waypoint = new[] { Go ("W1", waypoints).transform, Go ("W2", waypoints).transform };
		// Two walk points for the robot, at x -1 and x 1, at its own height.
		n.robot.waypoint[0].position = new Vector3 (-1f, 8f, 0f);
		n.robot.waypoint[1].position = new Vector3 (1f, 8f, 0f);
		n.robot.cabina = cabina;
		n.robot.plataforma = go;
		n.robot.barraDamage = n.barraRobot;
		n.robot.explosion = robot.AddComponent<AudioSource> ();
		n.robot.piernasAudio = robot.AddComponent<AudioSource> ();
		// The platform gets both halves of the boss, the cabin and the legs.
		n.plataforma.cabinaBoss = cabina;
		n.plataforma.piernaBoss = robot;

		// Turrets stand at (-6,6), (6,6) and (0,14), and all three report to the same platform.
		n.torretas = new[] { Torreta ("Torreta 1", new Vector3 (-6f, 6f, 0f), go), Torreta ("Torreta 2", new Vector3 (6f, 6f, 0f), go), Torreta ("Torreta 3", new Vector3 (0f, 14f, 0f), go) };
		return n;
	}

	/// <summary>
	/// Statics survive from test to test within one process, so each field the level scripts read
	/// is set here: difficulty, three lives, zero score, language 0, no demo, single player and no
	/// joystick.
	/// </summary>
	static void Empezar (bool easy) {
		VariablesGlobales.easy = easy;
		VariablesGlobales.vidas = 3;
		VariablesGlobales.score = 0;
		VariablesGlobales.idioma = 0;
		VariablesGlobales._demo = false;
		VariablesGlobales.cooperativo = false;
		DetectJoystickPC.mandoDetectado = false;
	}

	// Mambo walks up (the player holds "up") for that long.
	static void Andar (float seconds) {
		// Vertical is set back to 0 afterwards, so later frames do not keep walking.
		Input.SetAxis ("Vertical", 1f);
		EngineHost.RunSeconds (seconds);
		Input.SetAxis ("Vertical", 0f);
	}

	// Runs until the level is won (or the time is up) and answers the clock at that moment, in seconds.
	static int HastaFinNivel (float seconds) {
		// The bound treats a frame as 0.02 s, so 3 s allows up to 150 frames, and the loop stops
		// early once FinNivel is set. For example, 1 minute 5 seconds on the clock returns 65.
		for (int i = 0; i < seconds / 0.02f && !VariablesGlobales.FinNivel; i++)
			Frames (1);
		return VariablesGlobales.minutosNivelActual * 60 + VariablesGlobales.segundosNivelActual;
	}

	static void SinErrores () {
		// Fails on any log line that starts with Exception or Error.
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Exception") || l.StartsWith ("Error"));
	}

	[Fact]
	public void Nivel1EndsWhenBothDoorsAndTheBossCannonAreDownThenTheTimeTheReportAndTheNextScene () {
		Empezar (true);
		Nivel1 n = null;
		EngineHost.RegisterScene ("Nivel 1", () => n = BuildNivel1 ());
		EngineHost.RegisterScene ("Nivel 2 Intro", () => { });
		EngineHost.LoadScene ("Nivel 1");
		// Mambo waits 2.5 s, then walks up for 1.5 s. By then he must have crossed the
		// boss-control trigger, so bossNivel is on and door A's Animator bool puerta is set.
		EngineHost.RunSeconds (2.5f);
		Andar (1.5f);
		Assert.True (VariablesGlobales.bossNivel);
		Assert.True (n.puertaA.GetComponent<Animator> ().GetBool ("puerta"));

		// Door A falls to one Bazoka. Door B takes eleven Bullet hits and is then tagged Finish.
		// With the cannon still up, three more seconds must not finish the level.
		Hit (n.puertaA.gameObject, "Bazoka");
		Hit (n.puertaB.gameObject, "Bullet", 11);
		Assert.Equal ("Finish", n.puertaB.tag);
		EngineHost.RunSeconds (3f);
		Assert.False (VariablesGlobales.FinNivel);

		// Four grenades on the cannon. The expected score is (964*2+10000)*3 = 35784.
		Hit (n.canion.gameObject, "GranadaNew", 4);
		int tiempo = HastaFinNivel (3f);
		Assert.True (VariablesGlobales.FinNivel);
		Assert.Equal ((964 * 2 + 10000) * 3, VariablesGlobales.score);

		// Six seconds later the mission is saved as nivel1 and the time screen is up. The minutes
		// and seconds saved under the Easy keys must add up to the clock read at the win.
		EngineHost.RunSeconds (6f);
		Assert.Equal ("nivel1", PlayerPrefs.GetString ("mision"));
		Assert.True (n.pantalla.gameObject.activeSelf);
		Assert.Equal (tiempo, PlayerPrefs.GetInt ("minutosNivel1Easy") * 60 + PlayerPrefs.GetInt ("segundosNivel1Easy"));
		Assert.Equal (6, PlayerPrefs.GetInt ("estrellasNivel1Easy"));
		Assert.Equal (VariablesGlobales.score, PlayerPrefs.GetInt ("Nivel 1scoreEasy"));
		// After another 5.5 s the report and its camera are active. Eight seconds later Submit
		// skips the report, and 2.5 s after that Nivel 2 Intro is the active scene.
		EngineHost.RunSeconds (5.5f);
		Assert.True (n.informeMision.activeSelf);
		Assert.True (n.mambo.camaraInforme.activeSelf);
		EngineHost.RunSeconds (8f);
		Input.SetButton ("Submit", true);
		EngineHost.RunSeconds (2.5f);
		Assert.Equal ("Nivel 2 Intro", EngineHost.activeScene);
		SinErrores ();
	}

	// Into the arena: the platform takes Mambo down and, 7 s later, the robot walks. Then into each turret's range.
	static Nivel2 ArenaNivel2 () {
		Nivel2 n = null;
		EngineHost.RegisterScene ("Nivel 2", () => n = BuildNivel2 ());
		EngineHost.RegisterScene ("Nivel 3 Intro", () => { });
		EngineHost.LoadScene ("Nivel 2");
		EngineHost.RunSeconds (2.5f);
		// Walking up for 2.5 s takes Mambo onto the platform, which takes control from the player.
		// Eight seconds later the robot is on and control is back.
		Andar (2.5f);
		Assert.False (PlayerPcAnimationManager.controlJugador);
		EngineHost.RunSeconds (8f);
		Assert.True (n.robot.bossOn);
		Assert.True (PlayerPcAnimationManager.controlJugador);
		// Mambo is moved 2 units below each turret in turn, inside its range, for two frames each.
		// A further 2.5 s pass before the shooting starts.
		foreach (TurretAnimationManagerIA torreta in n.torretas) {
			n.mambo.transform.position = torreta.transform.position + new Vector3 (0f, -2f, 0f);
			Frames (2);
		}
		EngineHost.RunSeconds (2.5f);
		return n;
	}

	[Fact]
	public void Nivel2OnEasyEndsWithTwoTurretsAndTheRobotDownThenTheTimeScreenTheReportAndTheNextScene () {
		Empezar (true);
		Nivel2 n = ArenaNivel2 ();
		// On easy, ten bullets on turret 1, one grenade on turret 2 and two bazookas on the
		// robot's bar are enough; turret 3 is left standing.
		Hit (n.torretas[0].gameObject, "Bullet", 10);
		Hit (n.torretas[1].gameObject, "Granada");
		Hit (n.barraRobot, "Bazoka", 2);
		int tiempo = HastaFinNivel (3f);
		Assert.True (VariablesGlobales.FinNivel);
		// (1125*2+10000)*3 = 36750.
		Assert.Equal ((1125 * 2 + 10000) * 3, VariablesGlobales.score);

		EngineHost.RunSeconds (6f);
		Assert.Equal ("nivel2", PlayerPrefs.GetString ("mision"));
		Assert.True (n.pantalla.gameObject.activeSelf);
		Assert.Equal (tiempo, PlayerPrefs.GetInt ("minutosNivel2Easy") * 60 + PlayerPrefs.GetInt ("segundosNivel2Easy"));
		// After another 6.5 s the level-2 report is active, and Submit then leads to Nivel 3
		// Intro.
		EngineHost.RunSeconds (6.5f);
		Assert.True (n.informe.gameObject.activeSelf);
		Input.SetButton ("Submit", true);
		EngineHost.RunSeconds (2.5f);
		Assert.Equal ("Nivel 3 Intro", EngineHost.activeScene);
		SinErrores ();
	}

	[Fact]
	public void Nivel2OnHardGoesOnWhileTheThirdTurretStandsAndEndsWhenItFalls () {
		Empezar (false);
		Nivel2 n = ArenaNivel2 ();
		Hit (n.torretas[0].gameObject, "Bullet", 10);
		Hit (n.torretas[1].gameObject, "Granada");
		Hit (n.barraRobot, "Bazoka", 2);
		// The same hits on hard still leave the level running five seconds later with no report
		// shown, so here the third turret still has to fall.
		HastaFinNivel (5f);
		Assert.False (VariablesGlobales.FinNivel);
		Assert.False (n.informe.gameObject.activeSelf);

		// A single Tnt hit on the third turret must finish the level within 3 s.
		Hit (n.torretas[2].gameObject, "Tnt");
		HastaFinNivel (3f);
		Assert.True (VariablesGlobales.FinNivel);
		SinErrores ();
	}

	[Fact]
	public void AGrenadeOnTheLevel2CannonHitsItWithItsImpactSound () {
		Empezar (false);
		IACannionBossNivel2 canion = null;
		// EngineHost.Build creates the objects with no scene. Mambo is 12 units below the cannon,
		// with no level-end objects.
		EngineHost.Build (() => {
			Mambo (new Vector3 (0f, -12f, 0f), null, null, null);
			canion = CanionNivel2 (new Vector3 (0f, 0f, 0f));
		});
		EngineHost.RunSeconds (1.5f);
		// After 1.5 s a single grenade must start both the impact source and the explosion source.
		// Both were made by Sonido, so each has a clip.
		Hit (canion.gameObject, "Granada");
		Assert.True (canion.impactoAudio.isPlaying);
		Assert.True (canion.explosionAudio.isPlaying);
		SinErrores ();
	}
}
