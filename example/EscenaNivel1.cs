/*
 * Builds the first level in code and then plays a scripted run through it. Construir creates the
 * camera, the Counter Time prefab, the HUD, the gamepad pointer, Mambo with his rifle and weapon
 * slots, one soldier and the pause canvas. It keeps the soldier and the GUICamera in static
 * fields. Jugar reads the soldier and needs Construir to have run first; it feeds axis and button
 * input frame by frame through EngineHost. Estado reads both fields back into a status line. Aim
 * sectors and muzzles are placed clockwise around Mambo by Alrededor.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The "Nivel 1" scene as the editor would lay it out: the camera, the level clock (a prefab), the HUD, the gamepad
// pointer, Mambo with his rifle, weapon slots and the 32 aim sectors, one soldier ahead of him and the pause menu.
public static class EscenaNivel1 {
	/// <summary>
	/// The soldier that Jugar aims at and Estado reports on; it is replaced each time Construir
	/// runs.
	/// </summary>
	static GameObject soldado;
	/// <summary>
	/// Kept for Estado, which counts intact hearts from its canvasVidas and corazonVidaRotoSprite.
	/// </summary>
	static GUICamera guiCamera;

	public static void Construir () {
		new GameObject ("Detect Joystick").AddComponent<DetectJoystickPC> ();
		GameObject camara = new GameObject ("Main Camera", typeof (Camera), typeof (CameraShake), typeof (BoxCollider2D));
		Placeholders.Object ("Puntero Camara", camara.transform, typeof (SpriteRenderer));
		camara.tag = "MainCamera";
		camara.transform.position = new Vector3 (0, 0, -10);
		camara.GetComponent<CameraShake> ().cam = camara.GetComponent<Camera> ();
		MetodosGlobales metodos = camara.AddComponent<MetodosGlobales> ();
		metodos.coliderAlturaCamara = new GameObject[0];
		camara.AddComponent<CameraFollowAction> ();
		new GameObject ("Scene Fade", typeof (SceneFade)).GetComponent<SceneFade> ().fadeTexture = new Texture2D (8, 8);

		GameObject contador = new GameObject ("Counter Time");
		contador.tag = "CounterTime";
		// Text is listed before CounterTime, so it is already on the object when CounterTime.Awake
		// fetches it with GetComponent.
		Placeholders.Object ("Texto", contador.transform, typeof (Text), typeof (CounterTime));
		// The clock is turned into a prefab; Mambo's PlayerPcAnimationManager receives it as
		// counterTimePref after Mambo is built.
		EngineHost.MakePrefab (contador);

		GameObject hud = new GameObject ("GUICamera", typeof (GUICamera));
		GameObject cara = Placeholders.Object ("Mambo Cara", hud.transform, typeof (Animator), typeof (GestorGestosCaraMambo));
		cara.tag = "Mambo Cara";
		Placeholders.Fill (cara.GetComponent<GestorGestosCaraMambo> ());
		guiCamera = hud.GetComponent<GUICamera> ();
		guiCamera.mamboCara = cara;
		guiCamera.canvasVidas = Enumerable.Range (0, 5).Select (i => Placeholders.Object ("Vida " + i, hud.transform, typeof (Image))).ToArray ();
		// Only entries 1 to 3 of the five life images are hearts with Animators; entries 0 and 4
		// stay plain images, and Estado counts hearts over the same three.
		guiCamera.corazonAnimator = guiCamera.canvasVidas.Skip (1).Take (3).Select (v => v.AddComponent<Animator> ()).ToArray ();
		guiCamera.imagenUI = new Camera[0];
		guiCamera.danoRojo = Apagado ("Daño Rojo", hud.transform);
		Placeholders.Fill (guiCamera);
		// The HUD starts inactive, with every reference already wired.
		hud.SetActive (false);

		GameObject puntero = new GameObject ("Puntero Xbox", typeof (SpriteRenderer), typeof (CircleCollider2D), typeof (XboX360Cursor));
		puntero.tag = "Puntero";
		puntero.transform.position = new Vector3 (3, 0, 0);
		// The pointer's collider starts disabled, so it touches no trigger until something enables
		// it.
		puntero.GetComponent<CircleCollider2D> ().enabled = false;
		puntero.GetComponent<XboX360Cursor> ().pauseFondo = Placeholders.Object ("Pause Fondo", puntero.transform);
		Placeholders.Fill (puntero.GetComponent<XboX360Cursor> ());
		metodos.puntero = puntero;

		GameObject mambo = Mambo (cara, puntero.transform, hud);
		// This replaces the empty GameObject that Mambo assigned to counterTimePref with the
		// Counter Time prefab.
		mambo.GetComponent<PlayerPcAnimationManager> ().counterTimePref = contador;
		camara.GetComponent<CameraFollowAction> ().target = mambo.transform;
		soldado = Soldado (new Vector2 (4, 0));
		Pausa (hud);
	}

	static GameObject Mambo (GameObject cara, Transform puntero, GameObject hud) {
		GameObject mambo = new GameObject ("Mambo", typeof (Animator), typeof (SpriteRenderer), typeof (Rigidbody2D), typeof (BoxCollider2D));
		mambo.tag = "Player";
		mambo.GetComponent<Rigidbody2D> ().isKinematic = true;
		mambo.GetComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);
		// The 32 sectors around him (clockwise from up) whose name tells the facing, and a muzzle in each.
		for (int i = 1; i <= 32; i++) {
			GameObject sector = Placeholders.Object (i.ToString (), mambo.transform, typeof (CircleCollider2D));
			sector.tag = "GradosArma";
			sector.transform.localPosition = Alrededor (i, 1f);
			sector.GetComponent<CircleCollider2D> ().radius = 0.1f;
			sector.GetComponent<CircleCollider2D> ().isTrigger = true;
		}
		Transform[] bocas = Enumerable.Range (1, 32).Select (i => Placeholders.Object ("Boca " + i, mambo.transform)).Select (b => b.transform).ToArray ();
		for (int i = 0; i < 32; i++)
			bocas[i].localPosition = Alrededor (i + 1, 0.3f);

		GameObject rifle = Placeholders.Object ("Rifle", mambo.transform, typeof (SpriteRenderer), typeof (AudioSource), typeof (BoxCollider));
		rifle.tag = "PlayerWeapon";
		// The tip sits one unit from the rifle's origin, the same radius as the aim sectors. Its
		// tiny kinematic trigger therefore overlaps a sector, and DireccionBullet then takes that
		// sector's name, "1" to "32", as the facing.
		GameObject punta = Placeholders.Object ("Punta", rifle.transform, typeof (DireccionBullet), typeof (Rigidbody2D), typeof (CircleCollider2D));
		punta.transform.localPosition = new Vector3 (0, 1, 0);
		punta.GetComponent<Rigidbody2D> ().isKinematic = true;
		punta.GetComponent<CircleCollider2D> ().radius = 0.02f;
		punta.GetComponent<CircleCollider2D> ().isTrigger = true;
		Rifle2D rifle2D = rifle.AddComponent<Rifle2D> ();
		rifle2D.tranformBullet = bocas;
		rifle2D.puntero = puntero;
		rifle2D.mamboCara = cara;
		// Both level-3 bullet fields share one prefab; the power-up bullet gets a second,
		// identical prefab.
		rifle2D.bulletNivel3PrefabsSiColision = rifle2D.bulletNivel3PrefabsNoColision = Bala ();
		rifle2D.BulletPu = Bala ();
		// The regular and power-up shell casings are the same Casquillo prefab. Casquillo's
		// Animator is driven by the direction it is sent.
		rifle2D.casquillo = rifle2D.casquilloPu = EngineHost.MakePrefab (new GameObject ("Casquillo", typeof (Animator), typeof (Casquillo)));
		Placeholders.Fill (rifle2D);

		// The weapon slots of the HUD (UI layer) and the selector that names the weapon it stands on.
		GameObject armas = Placeholders.Object ("Canvas Armas", hud.transform);
		// The weapon HUD is placed far from the play area at (100, 100), so its trigger boxes do
		// not touch the level's colliders.
		armas.transform.position = new Vector3 (100, 100, 0);
		GameObject[] huecos = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			huecos[i] = Placeholders.Object ("Hueco " + i, armas.transform, typeof (Image), typeof (BoxCollider2D));
			huecos[i].layer = 5;
			huecos[i].transform.localPosition = new Vector3 (i, 0, 0);
			huecos[i].GetComponent<BoxCollider2D> ().size = new Vector2 (0.5f, 0.5f);
			huecos[i].GetComponent<BoxCollider2D> ().isTrigger = true;
			huecos[i].SetActive (false);
		}
		GameObject select = Placeholders.Object ("Select", armas.transform, typeof (BoxCollider2D), typeof (Rigidbody2D));
		select.GetComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 0.2f);
		select.GetComponent<Rigidbody2D> ().isKinematic = true;
		select.SetActive (false);
		// The selector knows the four slot positions, and the manager gets the slot objects
		// themselves, in the same order.
		select.AddComponent<SelectWeapon> ().container = huecos.Select (h => h.transform).ToArray ();
		ManagerWeapon managerWeapon = armas.AddComponent<ManagerWeapon> ();
		managerWeapon.puntero = puntero.gameObject;
		managerWeapon.container = huecos;
		managerWeapon._select = select;
		Placeholders.Fill (managerWeapon);

		PlayerPcAnimationManager p = mambo.AddComponent<PlayerPcAnimationManager> ();
		p.mamboCara = cara;
		p.GUICamara = hud;
		p.actorMuerte = Placeholders.Object ("Actor Muerte", mambo.transform, typeof (Animator));
		p.actorMuerte.SetActive (false);
		foreach (string actor in new[] { "actorWC", "actorSleep", "actorTe", "indicador" })
			typeof (PlayerPcAnimationManager).GetField (actor).SetValue (p, Apagado (actor, mambo.transform));
		p.detectosColisionRolling = Apagado ("Detector Rolling", mambo.transform);
		DetectorColisionRolling detector = p.detectosColisionRolling.AddComponent<DetectorColisionRolling> ();
		// The eight CircleCollider2Ds are added to the one object in order, so index i is rolling
		// direction i + 1, as DetectorColisionRolling.AplicarCollider expects.
		detector.colliders = Enumerable.Range (0, 8).Select (i => (Collider2D)p.detectosColisionRolling.AddComponent<CircleCollider2D> ()).ToArray ();
		p.bocadilloVenga = new[] { Apagado ("Venga", mambo.transform), Apagado ("Come on", mambo.transform) };
		p.colisionadorSpecialMove = Placeholders.Object ("Colisionador Special Move", mambo.transform);
		p.canvasPantallaTime = Apagado ("Canvas Pantalla Time", hud.transform);
		// This is a temporary value; Construir overwrites it with the clock prefab once Mambo is
		// returned.
		p.counterTimePref = new GameObject ();
		// What a hit and a death use: the damage flash, the blood, and the places and prefab of the tombstone.
		p.imagenDaño = new GameObject ("Imagen Daño", typeof (Image), typeof (ImagenDaño));
		p.imagenDaño.GetComponent<ImagenDaño> ().imagen = p.imagenDaño.GetComponent<Image> ();
		Placeholders.Fill (p.imagenDaño.GetComponent<ImagenDaño> ());
		p.sangrePrefab = EngineHost.MakePrefab (new GameObject ("Sangre"));
		p.WaypointRipManager = Apagado ("Waypoint Rip Manager", mambo.transform);
		// The four tombstone waypoints are children of an inactive manager, so they start inactive
		// with it.
		p.waypointRip = Placeholders.Objects ("Waypoint Rip", p.WaypointRipManager.transform, 4).Select (w => w.transform).ToArray ();
		p.ripPref = EngineHost.MakePrefab (new GameObject ("Rip"));
		// Fill runs last and only fills the art fields that are still empty.
		Placeholders.Fill (p);
		return mambo;
	}

	static GameObject Apagado (string nombre, Transform padre) {
		GameObject go = Placeholders.Object (nombre, padre);
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// The 32 sectors split 360° into 11.25° each, and i - 0.5 puts each point at the middle of its
	/// sector. Because x uses sine and y uses cosine, angles run clockwise from straight up. For
	/// example, i = 1 gives 5.625° and (0.098, 0.995) × radio, while i = 9 gives 95.625°, just
	/// below the right.
	/// </summary>
	static Vector3 Alrededor (int i, float radio) {
		float angulo = (i - 0.5f) * 11.25f * Mathf.Deg2Rad;
		return new Vector3 (Mathf.Sin (angulo) * radio, Mathf.Cos (angulo) * radio, 0);
	}

	/// <summary>
	/// The "Bullet" tag is what DestroyEnemyBullet checks before it sends AnularBullet and kills
	/// the enemy.
	/// </summary>
	static GameObject Bala () {
		GameObject bala = new GameObject ("Bullet", typeof (SpriteRenderer), typeof (CircleCollider2D), typeof (Rigidbody2D), typeof (BulletRun));
		bala.tag = "Bullet";
		bala.GetComponent<CircleCollider2D> ().radius = 0.1f;
		bala.GetComponent<CircleCollider2D> ().isTrigger = true;
		bala.GetComponent<Rigidbody2D> ().isKinematic = true;
		return EngineHost.MakePrefab (bala);
	}

	// A basic soldier (IAEnemyBasic with its animation manager) and the eight direction colliders around him.
	static GameObject Soldado (Vector2 posicion) {
		GameObject bala = new GameObject ("Enemy Bullet", typeof (SpriteRenderer), typeof (AudioSource), typeof (CircleCollider2D), typeof (EnemyBullet));
		bala.tag = "BulletEnemy";
		bala.GetComponent<CircleCollider2D> ().isTrigger = true;
		// The enemy bullet prefab is tagged BulletEnemy, and IAEnemyBasic receives it as
		// enemyBullet.
		EngineHost.MakePrefab (bala);

		GameObject grupo = new GameObject ("Enemigos");
		GameObject s = Placeholders.Object ("Enemy Basic", grupo.transform, typeof (SpriteRenderer), typeof (Animator), typeof (AudioSource), typeof (BoxCollider2D), typeof (Rigidbody2D));
		s.tag = "Enemy";
		s.transform.position = posicion;
		s.GetComponent<BoxCollider2D> ().size = new Vector2 (0.6f, 0.9f);
		Placeholders.Object ("sombra enemigos", s.transform).transform.localPosition = new Vector3 (0, -0.4f, 0);
		Transform colliders = Placeholders.Object ("Colliders", s.transform).transform;
		string[] nombres = { "Up", "Up 1", "Right", "Right 1", "Down", "Down 1", "Left", "Left 1" };
		for (int i = 0; i < 8; i++) {
			GameObject d = Placeholders.Object (nombres[i], colliders, typeof (BoxCollider));
			d.layer = 9;
			// Each box sits 0.7 from the soldier, rotated 45° clockwise per step. For example, i =
			// 0 "Up" lands at (0, 0.7), i = 1 "Up 1" at about (0.49, 0.49), and i = 2 "Right" at
			// (0.7, 0).
			d.transform.localPosition = Quaternion.Euler (0, 0, -45 * i) * new Vector3 (0, 0.7f, 0);
			d.GetComponent<BoxCollider> ().size = new Vector3 (0.3f, 0.3f, 1);
		}
		// Because IAEnemyBasic is on the soldier, DestroyEnemyBullet only voids each bullet that
		// hits him and does not send enemyDead itself.
		IAEnemyBasic ia = s.AddComponent<IAEnemyBasic> ();
		ia.inicio = Placeholders.Object ("Inicio", s.transform).transform;
		ia.enemyBullet = bala;
		ia.VelocidadEnemigo = 1f;
		ia.distancia = 3f;
		EnemyAnimationManagerBasic animacion = s.AddComponent<EnemyAnimationManagerBasic> ();
		animacion.enemyAnimador = s.GetComponent<Animator> ();
		animacion.enemy = s;
		animacion.muerteAudio = s.GetComponent<AudioSource> ();
		animacion.enemyTalkPrefabs = EngineHost.MakePrefab (new GameObject ("Enemy Talk"));
		Placeholders.Fill (animacion);
		s.AddComponent<DestroyEnemyBullet> ();
		// Desplazar pushes the soldier straight away from an explosion's centre for 0.3 s at 2
		// units per second.
		s.AddComponent<Desplazar> ();
		s.AddComponent<ManagerSystemPoint> ().soldado = true;
		return s;
	}

	// The pause canvas: background, camera and sound panel off until "Pausa".
	static void Pausa (GameObject hud) {
		GameObject canvas = new GameObject ("Canvas Pause Menu");
		PauseMenuV1 pausa = canvas.AddComponent<PauseMenuV1> ();
		// "Menu" matches the scene name that Program registers, so leaving from the pause menu can
		// load it.
		pausa.mainMenuSceneName = "Menu";
		pausa.guiCamera = hud;
		pausa.camaraPauseMenu = Apagado ("Camara Pause Menu", canvas.transform);
		pausa.fondo = Apagado ("Fondo", canvas.transform);
		pausa.fondoImage = pausa.fondo.AddComponent<Image> ();
		pausa.canvasAudio = Apagado ("Canvas Audio", pausa.fondo.transform);
		Placeholders.Fill (pausa.canvasAudio.AddComponent<CanvasAudio> ());
		Placeholders.Fill (pausa);
	}

	// Mambo aims with the gamepad pointer at the soldier and fires until he falls, then pauses and resumes.
	public static void Jugar (Action<string, float> paso) {
		paso ("Nivel 1 starts: Mambo gets control after his 'come on'", 2.5f);
		Input.SetAxis ("Horizontal", 1);
		paso ("Mambo walks right", 1f);
		Input.SetAxis ("Horizontal", 0);
		Transform puntero = GameObject.FindWithTag ("Puntero").transform;
		// The pointer is steered with unit-length axis values, one frame at a time, until it is
		// within 0.2 of the soldier; the loop has no frame limit.
		while (Vector2.Distance (puntero.position, soldado.transform.position) > 0.2f) {
			Vector3 direccion = (soldado.transform.position - puntero.position).normalized;
			Input.SetAxis ("Puntero H", direccion.x);
			Input.SetAxis ("Puntero V", direccion.y);
			EngineHost.Frame ();
		}
		Input.SetAxis ("Puntero H", 0);
		Input.SetAxis ("Puntero V", 0);
		paso ("the pointer is on the soldier", 0.1f);
		// The loop fires at most ten shots and stops early once the soldier's tag is no longer
		// "Enemy".
		for (int disparo = 0; disparo < 10 && soldado.tag == "Enemy"; disparo++) {
			// The button is held for exactly one frame, so each press counts once.
			Input.SetButton ("Fire", true);
			EngineHost.Frame ();
			Input.SetButton ("Fire", false);
			paso ("Fire", 0.5f);
		}
		// Two single-frame presses of Pausa, a second apart, pause the game and then resume it.
		Input.SetButton ("Pausa", true);
		EngineHost.Frame ();
		Input.SetButton ("Pausa", false);
		paso ("Pausa pressed", 1f);
		Input.SetButton ("Pausa", true);
		EngineHost.Frame ();
		Input.SetButton ("Pausa", false);
		paso ("Pausa pressed again: the game resumes", 1f);
	}

	public static string Estado () {
		GameObject mambo = GameObject.FindWithTag ("Player");
		// Before the level exists there is no Player, so Estado adds nothing and never touches
		// guiCamera.
		if (mambo == null)
			return "";
		// The Unity bool conversion reports "gone" once the soldier object has been destroyed.
		// Bullets are counted by their clone name, and a heart counts as intact while its sprite
		// is not the broken-heart sprite.
		return ", Mambo at " + mambo.transform.position + ", soldier " + (soldado ? soldado.tag + " dead " + soldado.GetComponent<Animator> ().GetBool ("muerte") : "gone")
			+ ", bullets " + EngineHost.SceneObjects ().Count (g => g.name == "Bullet(Clone)") + ", paused " + VariablesGlobales.pausa
			+ ", hearts " + guiCamera.canvasVidas.Skip (1).Take (3).Count (v => v.GetComponent<Image> ().sprite != guiCamera.corazonVidaRotoSprite);
	}
}
