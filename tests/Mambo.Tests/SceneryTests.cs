/*
 * Builds single props in bare scenes and drives them with kinematic bodies whose set velocity
 * carries them into triggers. The props are a bridge barrel, a mine beside a wall, a chicken
 * flock, a wall shot by a bullet and a rocket, a sign hit by a grenade, a cat and its gag, a
 * fading sprite and a guide arrow. Sound, Child, Trigger and Body are the small builders. Mine,
 * Wall and Flock put together the objects and fields each component reads, and Mine is internal so
 * other test classes can reuse it. Each test steps frames or seconds on EngineHost, asserts
 * animator flags, audio, colliders and positions, and ends with AssertClean over the engine log.
 */
using UnityEngine;
using Xunit;

// Job 18: the scenery around the fight: props that blow up, mines, the chicken flock.
public class SceneryTests : EngineTest {
	/// <summary>
	/// playOnAwake is off so a source only plays when the component under test starts it. It gets
	/// its own clip so that component has something to play.
	/// </summary>
	static AudioSource Sound (GameObject go) {
		AudioSource sound = go.AddComponent<AudioSource> ();
		sound.playOnAwake = false;
		sound.clip = new AudioClip ();
		return sound;
	}

	static GameObject Child (GameObject parent, string name, bool active = true) {
		GameObject child = new GameObject (name);
		// Passing false keeps the zero local transform, so the child sits exactly at its parent's
		// position.
		child.transform.SetParent (parent.transform, false);
		child.SetActive (active);
		return child;
	}

	static T Trigger<T> (GameObject go) where T : Collider2D {
		T collider = go.AddComponent<T> ();
		collider.isTrigger = true;
		return collider;
	}

	// A moving body: the player, a bullet or a rocket, as the physics sees it.
	static GameObject Body (string name, string tag, Vector2 position, Vector2 velocity) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.position = position;
		// Every body gets the same 0.2 × 0.2 box.
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 0.2f);
		Rigidbody2D body = go.AddComponent<Rigidbody2D> ();
		// A kinematic body follows the set velocity without gravity and without being pushed back,
		// so it passes straight through triggers on a predictable path.
		body.isKinematic = true;
		body.velocity = velocity;
		return go;
	}

	static void AssertClean () {
		// Only log lines that start with "Error" or "Exception" fail the test. Any other line
		// passes.
		Assert.Empty (EngineHost.log.FindAll (l => l.StartsWith ("Error") || l.StartsWith ("Exception")));
	}

	// A mine as the levels place it: trigger, sounds, dust and its blast wave (a kinematic trigger) as children.
	internal static Mina Mine (Vector2 position) {
		GameObject go = new GameObject ("Mina");
		go.tag = "Mina";
		go.transform.position = position;
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Animator> ();
		// The mine's own trigger has radius 0.2, and its blast wave below has radius 0.8, so the
		// blast reaches further than the trigger.
		Trigger<CircleCollider2D> (go).radius = 0.2f;
		Mina mina = go.AddComponent<Mina> ();
		mina.click = Sound (go);
		mina.pitido = Sound (go);
		mina.explosionAudio = Sound (go);
		mina.GUICamera = new GameObject ("GUICamera");
		mina.polvoPrefab = Child (go, "Polvo", false);
		mina.ondaExpansiva = Child (go, "Onda Expansiva", false);
		Trigger<CircleCollider2D> (mina.ondaExpansiva).radius = 0.8f;
		// Unity reports 2D trigger contacts only when at least one side has a Rigidbody2D, so the
		// blast wave carries a kinematic one.
		mina.ondaExpansiva.AddComponent<Rigidbody2D> ().isKinematic = true;
		mina.ondaExpansiva.AddComponent<OndaExpansiva> ();
		return mina;
	}

	// A wall that the grenades' blast brings down ("ObjectGranada"), with its top and the yellow bunker behind.
	static IAMuro Wall (Vector2 position) {
		GameObject go = new GameObject ("Muro");
		go.tag = "ObjectGranada";
		go.transform.position = position;
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Animator> ();
		Child (go, "Top").AddComponent<SpriteRenderer> ();
		IAMuro muro = go.AddComponent<IAMuro> ();
		// The wall has two polygon colliders. The trigger one goes in coliderTrigger and the solid
		// one in colider, which the tests check after a blast.
		muro.coliderTrigger = Trigger<PolygonCollider2D> (go);
		muro.colider = go.AddComponent<PolygonCollider2D> ();
		muro.bunkerAmarillo = new GameObject ("Bunker Amarillo");
		muro.explosionAudio = Sound (go);
		muro.dañoAudio = Sound (go);
		return muro;
	}

	[Fact]
	public void ABulletBlowsUpTheBridgeBarrelWhichBringsDownTheBridgeAndThePipeDoor () {
		BarrilPuente barril = null;
		PuenteTramo5 puente = null;
		Caneria caneria = null;
		GameObject[] objetos = null;
		EngineHost.Build (() => {
			GameObject go = new GameObject ("Barril Puente");
			go.tag = "Barril";
			go.transform.position = new Vector3 (0f, 3f, 0f);
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<Animator> ();
			Sound (go);
			barril = go.AddComponent<BarrilPuente> ();
			barril.colliderTrigger = Trigger<BoxCollider2D> (go);
			barril.colliderNoTrigger = go.AddComponent<BoxCollider2D> ();
			barril.ondaExpansiva = Child (go, "Onda Expansiva", false);

			// The bridge section is a child of the barrel, so it starts at the barrel's position.
			GameObject tramo = Child (go, "Puente Tramo 5");
			tramo.AddComponent<SpriteRenderer> ();
			tramo.AddComponent<Animator> ();
			Sound (tramo);
			// The bridge's collider starts off, and the test expects the blast to turn it on.
			tramo.AddComponent<BoxCollider2D> ().enabled = false;
			puente = tramo.AddComponent<PuenteTramo5> ();
			puente.coliderBullet = Child (tramo, "Colider Bullet", false);
			objetos = new[] { new GameObject ("Tramo A"), new GameObject ("Tramo B"), new GameObject ("Tramo C"), new GameObject ("Tramo Roto") };
			// "Tramo Roto" starts hidden. After the blast it is the only one of the four that is
			// active.
			objetos[3].SetActive (false);
			puente.objeto = objetos;
			puente.enemysAltWay = new GameObject[0];

			GameObject puerta = new GameObject ("Caneria");
			// The pipe door is a separate object at x = 3, reached only through barril.objeto.
			puerta.transform.position = new Vector3 (3f, 3f, 0f);
			puerta.AddComponent<SpriteRenderer> ();
			puerta.AddComponent<BoxCollider2D> ();
			puerta.AddComponent<Animator> ();
			caneria = puerta.AddComponent<Caneria> ();
			caneria.animationTime = 0.3f;
			barril.objeto = puerta;
		});
		// The bullet starts 1.5 below the barrel and climbs at 10 units per second into its
		// trigger.
		Body ("Bullet", "Bullet", new Vector2 (0f, 1.5f), new Vector2 (0f, 10f));

		Frames (10);
		Assert.True (barril.GetComponent<Animator> ().GetBool ("explosion"));
		Assert.True (barril.GetComponent<AudioSource> ().isPlaying);
		Assert.False (barril.colliderTrigger.enabled);
		Assert.True (barril.ondaExpansiva.activeSelf);
		Assert.True (puente.GetComponent<Animator> ().GetBool ("explosion"));
		Assert.True (puente.coliderBullet.activeSelf);
		Assert.True (puente.GetComponent<Collider2D> ().enabled);
		Assert.Equal (new[] { false, false, false, true }, System.Array.ConvertAll (objetos, o => o.activeSelf));
		Assert.True (caneria.GetComponent<Collider2D> ().enabled);

		// The door reacts later than the barrel, so 1.5 s is run before its explosion flag is set
		// and its collider is off. The three sorting orders are the values each piece is left with
		// after the blast.
		EngineHost.RunSeconds (1.5f);
		Assert.True (caneria.GetComponent<Animator> ().GetBool ("explosion"));
		Assert.False (caneria.GetComponent<Collider2D> ().enabled);
		Assert.Equal (210, caneria.GetComponent<SpriteRenderer> ().sortingOrder);
		Assert.Equal (2, barril.GetComponent<SpriteRenderer> ().sortingOrder);
		Assert.Equal (12, puente.GetComponent<SpriteRenderer> ().sortingOrder);
		AssertClean ();
	}

	[Fact]
	public void AMineSteppedOnClicksBeepsAndBlowsUpTheWallBesideIt () {
		// _muerte is static on PlayerPcAnimationManager and outlives a test, so it is cleared
		// first.
		PlayerPcAnimationManager._muerte = false;
		VariablesGlobales.easy = false;
		VariablesGlobales.vidas = 3;
		GameObject player = null;
		Mina mina = null;
		IAMuro muro = null;
		EngineHost.Build (() => {
			player = Body ("Mambo", "Player", new Vector2 (0f, -1.2f), Vector2.zero);
			// The player's first child is the "Caida" box, tagged after creation and reached
			// through GetChild(0).
			Child (player, "Caida").AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 0.1f);
			player.transform.GetChild (0).tag = "Caida";
			GameObject camara = new GameObject ("Main Camera");
			camara.tag = "MainCamera";
			camara.AddComponent<CameraShake> ().cam = camara.AddComponent<Camera> ();
			mina = Mine (Vector2.zero);
			muro = Wall (new Vector2 (0.9f, 0f));
		});
		Animator animador = mina.GetComponent<Animator> ();

		// Moving up into the mine makes it click, set "mina" and disable its own trigger. Moving
		// back down starts the beep without an explosion yet.
		player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 3f);
		Frames (20);
		Assert.True (mina.click.isPlaying);
		Assert.True (animador.GetBool ("mina"));
		Assert.False (mina.GetComponent<Collider2D> ().enabled);
		player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, -3f);
		Frames (20);
		player.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		Assert.True (mina.pitido.isPlaying);
		Assert.False (animador.GetBool ("explosion"));

		// The explosion only comes 0.9 s later. It also sets off the wall 0.9 to the right through
		// the blast wave.
		EngineHost.RunSeconds (0.9f);
		Assert.True (animador.GetBool ("explosion"));
		Assert.True (mina.polvoPrefab.activeSelf);
		Assert.True (mina.explosionAudio.isPlaying);
		Assert.True (mina.hecho);
		Assert.True (muro.GetComponent<Animator> ().GetBool ("explosion"));
		Assert.False (muro.colider.enabled);
		Assert.True (muro.explosionAudio.isPlaying);
		// The implicit bool conversion of UnityEngine.Object is true here, so the player object
		// still exists after the blast.
		Assert.True (player);
		AssertClean ();
	}

	// A flock as the levels place it: its manager with the flock's sounds, and one chicken for each slot of gallinas in
	// a group below it, each pecking in a row at its home waypoint with a far one to run to.
	static ManagerGallinas Flock (GallinaDeGrupo[] gallinas) {
		ManagerGallinas manager = new GameObject ("Gallinas").AddComponent<ManagerGallinas> ();
		manager.gallinas6Audio = Sound (manager.gameObject);
		manager.gallinas3Audio = Sound (manager.gameObject);
		manager.gallinaUnica = Sound (manager.gameObject);
		manager.gallinaAsustada = Sound (manager.gameObject);
		manager.gallinaMuerte = Sound (manager.gameObject);
		// The live count starts at the number of chickens built.
		manager.GallinasVivas = gallinas.Length;
		GameObject grupo = Child (manager.gameObject, "Grupo");
		for (int i = 0; i < gallinas.Length; i++) {
			GameObject go = Child (grupo, "Gallina");
			go.tag = "Enemy";
			// Chicken i rests at (i, 5) on its home waypoint. The far waypoint is 2 units above,
			// at y = 7.
			go.transform.position = new Vector3 (i, 5f, 0f);
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<Animator> ();
			Trigger<BoxCollider2D> (go).size = new Vector2 (0.2f, 0.2f);
			go.AddComponent<Rigidbody2D> ().isKinematic = true;
			Child (go, "Sombra");
			GallinaDeGrupo gallina = go.AddComponent<GallinaDeGrupo> ();
			GameObject casa = new GameObject ("Waypoint Casa");
			casa.transform.position = new Vector3 (i, 5f, 0f);
			GameObject lejos = new GameObject ("Waypoint Lejos");
			lejos.transform.position = new Vector3 (i, 7f, 0f);
			gallina.waypoints = new[] { casa, lejos };
			gallina.coliderMuerte = Child (go, "Colider Muerte", false);
			// Each chicken's death collider has radius 1.2 and stays inactive until the chicken's
			// code turns it on.
			Trigger<CircleCollider2D> (gallina.coliderMuerte).radius = 1.2f;
			gallina.coliderMuerte.AddComponent<GallinaMuerteHuir> ();
			gallinas[i] = gallina;
		}
		return manager;
	}

	[Fact]
	public void TheFlockRunsWhenThePlayerComesAndAShotChickenDiesAndScaresItsNeighbour () {
		ManagerGallinas manager = null;
		GallinaDeGrupo[] gallinas = new GallinaDeGrupo[3];
		GameObject player = null;
		EngineHost.Build (() => {
			manager = Flock (gallinas);
			GameObject zona = Child (gallinas[0].transform.parent.gameObject, "Zona Gallinas");
			zona.transform.position = new Vector3 (1f, 3.5f, 0f);
			// The zone is centred at (1, 3.5) and is 4 × 1, so it spans x from -1 to 3 and y from
			// 3 to 4. The player starts at y = 2 and moves up at 3 units per second into it.
			Trigger<BoxCollider2D> (zona).size = new Vector2 (4f, 1f);
			GallinaZonaCollider zonaCollider = zona.AddComponent<GallinaZonaCollider> ();
			zonaCollider.grupo = true;
			// The zone is given all three chickens of the group.
			zonaCollider.gallinasGrupoGrupo = System.Array.ConvertAll (gallinas, g => g.gameObject);
			player = Body ("Mambo", "Player", new Vector2 (1f, 2f), new Vector2 (0f, 3f));
		});

		Frames (30);
		player.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		// Entering the zone switches the flock to "correr" and plays the scared sound.
		Assert.Equal ("correr", manager.estado);
		Assert.True (manager.gallinaAsustada.isPlaying);
		EngineHost.RunSeconds (1f);
		foreach (GallinaDeGrupo gallina in gallinas) {
			// One second later every chicken is within 0.25 of its far waypoint and has "comer"
			// set. A second after that, the flock is back to "picotear" with the three-chicken
			// loop.
			Assert.InRange (gallina.transform.position.y, 6.75f, 7f);
			Assert.True (gallina.GetComponent<Animator> ().GetBool ("comer"));
		}
		EngineHost.RunSeconds (1f);
		Assert.Equal ("picotear", manager.estado);
		Assert.False (manager.gallinaAsustada.isPlaying);
		Assert.True (manager.gallinas3Audio.isPlaying);

		// The bullet climbs from (0, 6) into chicken 0, which now stands near y = 7.
		Body ("Bullet", "Bullet", new Vector2 (0f, 6f), new Vector2 (0f, 10f));
		Frames (10);
		Assert.True (gallinas[0].GetComponent<Animator> ().GetBool ("muerte"));
		// A dead chicken is retagged "Finish", the bullet is gone and the live count drops by one.
		Assert.Equal ("Finish", gallinas[0].tag);
		Assert.Null (GameObject.Find ("Bullet"));
		Assert.Equal (2, manager.GallinasVivas);
		Assert.True (manager.gallinaMuerte.isPlaying);
		Assert.True (manager.gallinas3Audio.isPlaying);
		EngineHost.RunSeconds (1f);
		// A second later chicken 1 is back near home at y = 5, while chicken 2 and the dead
		// chicken 0 stay near y = 7. Chicken 0's death collider ends inactive.
		Assert.InRange (gallinas[1].transform.position.y, 5f, 5.25f);
		Assert.InRange (gallinas[2].transform.position.y, 6.75f, 7f);
		Assert.InRange (gallinas[0].transform.position.y, 6.75f, 7f);
		Assert.False (gallinas[0].coliderMuerte.activeSelf);
		AssertClean ();
	}

	[Fact]
	public void AsTheFlockIsShotDownItsPeckingLoopGivesWayToTheSmallerOneAndThenStops () {
		ManagerGallinas manager = null;
		GallinaDeGrupo[] gallinas = new GallinaDeGrupo[4];
		EngineHost.Build (() => {
			manager = Flock (gallinas);
			// The six-chicken loop is set to play from the start, as the flock's idle sound.
			manager.gallinas6Audio.loop = true;
			manager.gallinas6Audio.playOnAwake = true;
		});
		Frames (5);
		Assert.True (manager.gallinas6Audio.isPlaying);

		// With no player near, chickens rest at y = 5, and a bullet from y = 4 at x = 0 reaches
		// chicken 0.
		Body ("Bullet", "Bullet", new Vector2 (0f, 4f), new Vector2 (0f, 10f));
		Frames (20);
		// After one kill, three are left, and the loop switches from the six-chicken sound to the
		// three-chicken one.
		Assert.Equal (3, manager.GallinasVivas);
		Assert.True (manager.gallinas3Audio.isPlaying);
		Assert.False (manager.gallinas6Audio.isPlaying);

		// Bullets at x = 1, 2 and 3, each given 20 frames, kill the rest. Once none is left, both
		// loops are stopped.
		for (int i = 1; i < 4; i++) {
			Body ("Bullet", "Bullet", new Vector2 (i, 4f), new Vector2 (0f, 10f));
			Frames (20);
		}
		Assert.Equal (0, manager.GallinasVivas);
		Assert.False (manager.gallinas6Audio.isPlaying);
		Assert.False (manager.gallinas3Audio.isPlaying);
		AssertClean ();
	}

	[Fact]
	public void AGrenadeWallLetsThePlayerAndBulletsBeButARocketBringsItDown () {
		IAMuro muro = null;
		GameObject player = null;
		EngineHost.Build (() => {
			muro = Wall (new Vector2 (0f, 3f));
			player = Body ("Mambo", "Player", new Vector2 (0f, 1.5f), new Vector2 (0f, 2f));
		});
		// The player drives up into the wall for 30 frames, and then a bullet goes up 0.3 to the
		// right of centre.
		Frames (30);
		GameObject bala = Body ("Bullet", "Bullet", new Vector2 (0.3f, 1.5f), new Vector2 (0f, 10f));
		Frames (10);
		// The player and the bullet both still exist, and the wall is whole with its bunker still
		// shown.
		Assert.True (player);
		Assert.True (bala);
		Assert.False (muro.GetComponent<Animator> ().GetBool ("explosion"));
		Assert.True (muro.colider.enabled);
		Assert.True (muro.bunkerAmarillo.activeSelf);

		// Only the object tagged "Bazoka" brings the wall down. The rocket is destroyed, the top
		// sprite and solid collider are off, and the bunker is hidden.
		GameObject cohete = Body ("Bazoka Misil", "Bazoka", new Vector2 (-0.3f, 1.5f), new Vector2 (0f, 10f));
		Frames (10);
		Assert.False (cohete);
		Assert.True (muro.GetComponent<Animator> ().GetBool ("explosion"));
		Assert.False (muro.transform.FindChild ("Top").GetComponent<SpriteRenderer> ().enabled);
		Assert.False (muro.colider.enabled);
		Assert.False (muro.bunkerAmarillo.activeSelf);
		Assert.True (muro.explosionAudio.isPlaying);
		AssertClean ();
	}

	[Fact]
	public void AGrenadeBlowsUpASignAndItsExplosionIsHeard () {
		CartelAnimado cartel = null;
		EngineHost.Build (() => {
			GameObject go = new GameObject ("Cartel");
			go.transform.position = new Vector3 (0f, 3f, 0f);
			go.AddComponent<SpriteRenderer> ();
			// The sign's animator starts disabled, but the grenade still sets "explosion" on it.
			go.AddComponent<Animator> ().enabled = false;
			Sound (go);
			Trigger<BoxCollider2D> (go);
			go.AddComponent<SpriteAtrezo> ().caida = new GameObject ("Caida").transform;
			cartel = go.AddComponent<CartelAnimado> ();
			cartel._sprite = new Sprite[8];
			cartel.impactoClip = new[] { new AudioClip (), new AudioClip () };
			cartel.pequeñoClip = new AudioClip ();
		});
		// The body is tagged "Granada", which is the tag that sets off the sign.
		Body ("Granada", "Granada", new Vector2 (0f, 2f), new Vector2 (0f, 10f));
		Frames (8);
		AudioSource sonido = cartel.GetComponent<AudioSource> ();
		Assert.True (sonido.isPlaying);
		// The hit plays the second impact clip.
		Assert.Same (cartel.impactoClip[1], sonido.clip);
		Assert.True (cartel.GetComponent<Animator> ().GetBool ("explosion"));
		// Ten frames on, the sound is still going. The collider, the SpriteAtrezo and the sign's
		// own component are disabled, leaving the sign drawn at sorting order 2.
		Frames (10);
		Assert.True (sonido.isPlaying);
		Assert.False (cartel.GetComponent<Collider2D> ().enabled);
		Assert.False (cartel.GetComponent<SpriteAtrezo> ().enabled);
		Assert.False (cartel.enabled);
		Assert.Equal (2, cartel.GetComponent<SpriteRenderer> ().sortingOrder);
		AssertClean ();
	}

	[Fact]
	public void TheCatRunsAndMeowsWhenTouchedAndMeowsAgainWhenTheGagLetsThePlayerTouchItOnceMore () {
		PlayerPcAnimationManager._muerte = false;
		GameObject player = null;
		Gato gato = null;
		EngineHost.Build (() => {
			player = Body ("Mambo", "Player", new Vector2 (0f, 1.5f), Vector2.zero);
			player.AddComponent<SpriteRenderer> ();
			GameObject go = new GameObject ("Gato");
			go.transform.position = new Vector3 (0f, 3f, 0f);
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<Animator> ();
			Trigger<PolygonCollider2D> (go);
			gato = go.AddComponent<Gato> ();
			gato.waypoints = new GameObject ("Waypoint Gato").transform;
			gato.waypoints.position = new Vector3 (1f, 3f, 0f);
			gato.gatoMiau = Child (go, "Miau", false);
			gato.susto = Sound (go);
			gato.miau = Sound (go);
			gato.muerteAudio = Sound (go);
			gato.pisadaAudio = Sound (go);
			gato.pisadaClip = new[] { new AudioClip () };
			GameObject gag = new GameObject ("Gato Gag");
			gag.transform.position = new Vector3 (-3f, 0f, 0f);
			Trigger<BoxCollider2D> (gag);
			Child (gag, "Actor Mambo", false);
			gag.AddComponent<GatoGag> ().gato = go;
		});

		// The player is moved by position rather than by velocity, so it lands in the cat's
		// trigger at once.
		player.transform.position = new Vector3 (0f, 2.5f, 0f);
		Frames (5);
		// Rifle2D._clickDisparoActive is static: it is false while the player is touching the cat
		// and true while the player is on the gag at (-3, 0).
		Assert.False (Rifle2D._clickDisparoActive);
		Assert.True (gato.susto.isPlaying);
		EngineHost.RunSeconds (1.5f);
		// Within 1.5 s the cat reaches its waypoint at x = 1 and shows "Miau". The bubble is
		// hidden again 1.5 s later.
		Assert.InRange (gato.transform.position.x, 0.9f, 1f);
		Assert.True (gato.gatoMiau.activeSelf);
		EngineHost.RunSeconds (1.5f);
		Assert.False (gato.gatoMiau.activeSelf);

		player.transform.position = new Vector3 (-3f, 0f, 0f);
		Frames (5);
		Assert.True (Rifle2D._clickDisparoActive);
		// After the gag, touching the cat at its new spot clears the flag again and shows "Miau"
		// once more.
		player.transform.position = new Vector3 (1f, 2.5f, 0f);
		Frames (5);
		Assert.False (Rifle2D._clickDisparoActive);
		Assert.True (gato.gatoMiau.activeSelf);
		AssertClean ();
	}

	[Fact]
	public void ASpriteThatFadesAtOnceFadesOverItsDurationFromWhenItAppears () {
		// Eight seconds pass first, so the fade can only match the asserts if it is timed from
		// when the sprite appears and not from the scene's start.
		EngineHost.RunSeconds (8f);
		SpriteRenderer sprite = null;
		EngineHost.Build (() => {
			GameObject go = new GameObject ("Humo");
			sprite = go.AddComponent<SpriteRenderer> ();
			go.AddComponent<SpriteFade> ().fadeInmediato = true;
		});
		Frames (1);
		Assert.True (sprite.color.a > 0.99f);
		EngineHost.RunSeconds (2.5f);
		// The sprite is about half faded 2.5 s after it appears and fully clear by 5.5 s.
		Assert.InRange (sprite.color.a, 0.45f, 0.55f);
		EngineHost.RunSeconds (3f);
		Assert.Equal (0f, sprite.color.a);
		AssertClean ();
	}

	[Fact]
	public void TheGuideArrowOfATurnedSignSlidesTheWayItPointsTowardTheCross () {
		Transform flecha = null;
		EngineHost.Build (() => {
			GameObject guia = new GameObject ("Guia");
			// The parent is turned 90° about z, so the arrow's local directions are rotated in
			// world space.
			guia.transform.rotation = Quaternion.Euler (0f, 0f, 90f);
			GameObject go = Child (guia, "Flecha");
			go.AddComponent<SpriteRenderer> ();
			FlechaCruz flechaCruz = go.AddComponent<FlechaCruz> ();
			flechaCruz.cruz = new GameObject ("Cruz").transform;
			flechaCruz.cruz.position = new Vector3 (-10f, 0f, 0f);
			flechaCruz.distancia = 1f;
			flechaCruz.velocidad = 1f;
			flecha = go.transform;
		});
		EngineHost.RunSeconds (1f);
		// With distance 1 and speed 1, after one second the arrow has moved 1 unit left toward the
		// cross at x = -10, and y stays at 0.
		Assert.InRange (flecha.position.x, -1.05f, -0.95f);
		Assert.Equal (0f, flecha.position.y, 4);
		AssertClean ();
	}
}
