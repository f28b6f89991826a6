/*
 * Builds the main menu scene on the test engine host and drives it the way a player would: it
 * steers the gamepad pointer with the right-stick axes and presses Fire over BotonMenu buttons.
 * BuildMenu registers a builder lambda that creates the camera, pointer, fade, background, menu
 * canvas and hidden level-select canvas, and wires every CanvasMenu and CanvasNiveles field. It
 * then loads the scene and runs one frame. Tests find buttons by name through MenuScene.Boton,
 * which searches the live scene, so they can only use it after loading. The static
 * VariablesGlobales.internet and the joystick names are set before building, and results are
 * checked on component state and the host log.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 2: the main menu ("Menu" scene): CanvasMenu panels driven by BotonMenu buttons under the gamepad pointer.
public class MenuTests : EngineTest {
	// The "Menu" scene as the game lays it out: the camera with VariablesGlobales, the pointer, the fade, the moving
	// background, the menu canvas (buttons under Canvas/Botones) and the level-select canvas, hidden.
	internal class MenuScene {
		/// <summary>
		/// These fields are assigned inside the lambda that BuildMenu registers, so they stay null
		/// until EngineHost.LoadScene runs it.
		/// </summary>
		public GameObject puntero, fade, fondo, canvasMenu, canvasNiveles;
		public CanvasMenu menu;
		public CanvasNiveles niveles;
		public RecordTimeManager records;

		/// <summary>
		/// Only objects carrying a BotonMenu match, so plain children with a button's name are
		/// skipped; First throws when nothing matches.
		/// </summary>
		public GameObject Boton (string name) {
			return EngineHost.SceneObjects ().First (g => g.name == name && g.GetComponent<BotonMenu> () != null);
		}
	}

	/// <summary>
	/// Each sprite has a blank 8x8 texture, so only its name and reference tell sprites apart.
	/// </summary>
	internal static Sprite S (string name) {
		Sprite s = Sprite.Create (new Texture2D (8, 8), new Rect (0, 0, 8, 8), Vector2.zero);
		s.name = name;
		return s;
	}

	// One sprite per language: [0] Spanish, [1] English.
	internal static Sprite[] Idiomas (string name) {
		return new[] { S (name + " ES"), S (name + " EN") };
	}

	/// <summary>
	/// The listed component types are added when the object is created, before it is parented.
	/// </summary>
	internal static GameObject Child (GameObject parent, string name, params Type[] types) {
		GameObject go = new GameObject (name, types);
		go.transform.SetParent (parent.transform);
		return go;
	}

	/// <summary>
	/// Counts the buttons created since BuildMenu last reset it; Boton uses it to give each button
	/// its own grid cell.
	/// </summary>
	static int botones;

	// A button that the pointer can touch: Image, Button, a trigger box and BotonMenu, laid on a grid.
	internal static GameObject Boton (GameObject grupo, string name) {
		GameObject go = Child (grupo, name, typeof (Image), typeof (Button), typeof (BoxCollider2D), typeof (BotonMenu));
		// Seven columns two units apart from x = -6 to 6, with rows going down two units from y =
		// 3. For example, the ninth button (botones = 8) lands in column 1, row 1, at (-4, 1, 0).
		go.transform.position = new Vector3 (-6f + 2f * (botones % 7), 3f - 2f * (botones / 7), 0f);
		botones++;
		return go;
	}

	// The menu camera: VariablesGlobales with its click and explosion sounds (the receiver of "AudioMenu").
	internal static VariablesGlobales Camara () {
		// The camera is tagged MainCamera and placed at z = -10, so the z = 0 plane where the
		// buttons lie is in front of it.
		GameObject camara = new GameObject ("Main Camera", typeof (Camera), typeof (AudioListener));
		camara.tag = "MainCamera";
		camara.transform.position = new Vector3 (0f, 0f, -10f);
		VariablesGlobales globales = camara.AddComponent<VariablesGlobales> ();
		globales.audioMenu = camara.AddComponent<AudioSource> ();
		globales.audioMenuExplosion = camara.AddComponent<AudioSource> ();
		// With playOnAwake off, isPlaying only turns true when something plays the click; the
		// old-menu test relies on this.
		globales.audioMenu.playOnAwake = globales.audioMenuExplosion.playOnAwake = false;
		globales.audioMenu.clip = new AudioClip ();
		globales.audioMenuExplosion.clip = new AudioClip ();
		globales.botonesXbox = new GameObject[0];
		return globales;
	}

	internal static MenuScene BuildMenu () {
		MenuScene m = new MenuScene ();
		// Resetting here, before the lambda runs at load, starts this scene's buttons from the
		// first grid cell in every test.
		botones = 0;
		// The lambda captures m, so the objects it creates can be read from the returned MenuScene
		// after LoadScene.
		EngineHost.RegisterScene ("Menu", () => {
			VariablesGlobales globales = Camara ();
			AudioMenu sonido = globales.gameObject.AddComponent<AudioMenu> ();
			sonido.menuAudio = globales.gameObject.AddComponent<AudioSource> ();
			sonido.fxAudio = new[] { globales.audioMenu, globales.audioMenuExplosion };
			new GameObject ("Detect Joystick").AddComponent<DetectJoystickPC> ();

			// The pointer carries a trigger circle of radius 0.2 and a kinematic body, so its
			// trigger contacts with the buttons' boxes are reported without physics pushing
			// anything.
			m.puntero = new GameObject ("Puntero", typeof (SpriteRenderer), typeof (CircleCollider2D), typeof (Rigidbody2D));
			m.puntero.tag = "Puntero";
			m.puntero.GetComponent<CircleCollider2D> ().isTrigger = true;
			m.puntero.GetComponent<CircleCollider2D> ().radius = 0.2f;
			m.puntero.GetComponent<Rigidbody2D> ().isKinematic = true;
			XboX360Cursor cursor = m.puntero.AddComponent<XboX360Cursor> ();
			cursor.fusilAsalto = S ("Puntero fusil");
			cursor.granadaSprite = new[] { S ("Puntero granada"), S ("Puntero granada en rango") };

			m.fade = new GameObject ("Scene Fade");
			m.fade.AddComponent<SceneFade> ().fadeTexture = new Texture2D (8, 8);
			m.fondo = new GameObject ("Fondo", typeof (RectTransform), typeof (Image));
			CameraEffectMenu efecto = m.fondo.AddComponent<CameraEffectMenu> ();
			efecto.point = new GameObject ("Punto Fondo").transform;
			efecto.point.position = new Vector3 (-3f, 0f, 0f);

			// Main menu canvas.
			m.canvasMenu = new GameObject ("Canvas Menu");
			m.menu = m.canvasMenu.AddComponent<CanvasMenu> ();
			sonido.canvasMenu = m.canvasMenu;
			GameObject b = Child (m.canvasMenu, "Botones");
			// The order of these calls fixes each button's grid cell, because Boton places buttons
			// by creation count.
			GameObject dificultad = Boton (b, "Menu Dificultad"), creditosBoton = Boton (b, "Creditos Boton"), audio = Boton (b, "Audio"), idioma = Boton (b, "Idioma");
			GameObject easy = Boton (b, "Dificultad Easy"), hard = Boton (b, "Dificultad Hard"), jugar = Boton (b, "Jugar");
			GameObject menu = Boton (b, "Menu"), menuAudio = Boton (b, "Menu Audio");
			GameObject salir = Boton (b, "Salir");
			salir.GetComponent<BotonMenu> ().salirSprite = new[] { S ("Salir"), S ("Salir over") };
			Boton (b, "f");
			Boton (b, "t");
			Boton (b, "Ralrarix Games");
			GameObject noticias = Boton (b, "Noticias");
			noticias.AddComponent<MenuNews> ().spriteOffline = S ("News offline");
			GameObject creditos = Child (m.canvasMenu, "Creditos"), fondoAudio = Child (m.canvasMenu, "Fondo Audio");
			GameObject highScoreImage = Child (m.canvasMenu, "High Score Image");
			GameObject highScoreButton = Boton (b, "High Score");
			// These are the pages that start closed: difficulty choices, back buttons, credits,
			// audio panel and high-score panel.
			foreach (GameObject go in new[] { easy, hard, jugar, menu, menuAudio, creditos, fondoAudio, highScoreImage })
				go.SetActive (false);

			m.menu.sceneFade = m.fade;
			m.menu.fondo = m.fondo;
			m.menu.noticias = noticias;
			m.menu.controlesSprite = Idiomas ("Controles");
			m.menu.controlesGamepadSprite = Idiomas ("Controles mando");
			m.menu.controlesImage = Child (m.canvasMenu, "Controles", typeof (Image)).GetComponent<Image> ();
			m.menu.jugarSprite = Idiomas ("Jugar");
			m.menu.jugarImage = dificultad.GetComponent<Image> ();
			m.menu.creditosSprite = Idiomas ("Creditos");
			m.menu.creditosImage = creditosBoton.GetComponent<Image> ();
			m.menu.audioSprite = new[] { S ("Audio on"), S ("Audio off") };
			m.menu.audioImage = audio.GetComponent<Image> ();
			m.menu.idiomaSprite = Idiomas ("Idioma");
			m.menu.idiomaImage = idioma.GetComponent<Image> ();
			m.menu.dificultadSprite = Idiomas ("Dificultad");
			m.menu.dificultadImage = Child (m.canvasMenu, "Titulo Dificultad", typeof (Image)).GetComponent<Image> ();
			m.menu.dificultadEasySprite = Idiomas ("Easy");
			m.menu.dificultadEasyImage = easy.GetComponent<Image> ();
			m.menu.dificultadHardSprite = Idiomas ("Hard");
			m.menu.dificultadHardImage = hard.GetComponent<Image> ();
			// Credits: [0..1] the credits page and its back button, then the main menu buttons.
			m.menu.creditosObjetos = new[] { creditos, menu, dificultad, creditosBoton, audio, idioma };
			// Difficulty: [0..3] the main menu buttons, then the difficulty page.
			m.menu.jugarObjetos = new[] { dificultad, creditosBoton, audio, idioma, easy, hard, jugar };
			m.menu.fondoAudio = fondoAudio;
			m.menu.menuAudio = menuAudio;
			m.menu.ObjetosAudio = new[] { dificultad, creditosBoton, audio, idioma };
			// The whole Botones group is listed, so while the high-score panel is open the High
			// Score button is inactive in the hierarchy but not in itself.
			m.menu.objetosHighScore = new[] { b };
			m.menu.highScoreButton = highScoreButton;
			m.menu.highScoreObjectImage = highScoreImage;

			// BuildNiveles reads m.fade, m.fondo and m.canvasMenu, so it must run after they are
			// assigned.
			BuildNiveles (m);
			m.menu.canvasNiveles = m.canvasNiveles;
		});
		EngineHost.LoadScene ("Menu");
		// One frame after loading lets the new components' Awake and Start run before a test acts.
		EngineHost.Frame ();
		return m;
	}

	// The level-select canvas (hidden until a difficulty is chosen): four level cards with their padlocks,
	// Seleccion/Volver, the completion stamps, the best score and the record times with stars.
	static void BuildNiveles (MenuScene m) {
		m.canvasNiveles = new GameObject ("Canvas Niveles");
		// The canvas is deactivated before its components are added, so their Awake and Start wait
		// until the canvas is first shown.
		m.canvasNiveles.SetActive (false);
		m.niveles = m.canvasNiveles.AddComponent<CanvasNiveles> ();
		m.records = m.canvasNiveles.AddComponent<RecordTimeManager> ();
		CanvasNiveles n = m.niveles;
		GameObject fichas = Child (m.canvasNiveles, "Fichas");
		GameObject[] cartas = new GameObject[4];
		// Each card is a button with a hidden "Ficha" as child 0 and a padlock as child 1.
		for (int i = 0; i < 4; i++) {
			cartas[i] = Boton (fichas, "Mambo Ficha " + (i + 1));
			Child (cartas[i], "Ficha").SetActive (false);
			Child (cartas[i], "Candado");
		}
		// A second loop is needed because every card refers to the others. Where skips the card's
		// own index, so each card gets child 0 of the other three; card 2 (i = 1), for example,
		// gets those of cards 1, 3 and 4.
		for (int i = 0; i < 4; i++)
			cartas[i].AddComponent<MamboFichaManager> ().otrasFichas = cartas.Where ((c, j) => j != i).Select (c => c.transform.GetChild (0).gameObject).ToArray ();
		GameObject b = Child (m.canvasNiveles, "Botones");
		GameObject seleccion = Boton (b, "Seleccion"), volver = Boton (b, "Volver");

		n.sceneFade = m.fade;
		n.canvasMenu = m.canvasMenu;
		n.fondo = m.fondo;
		n.mapaSprite = Idiomas ("Mapa");
		n.mapaImage = Child (m.canvasNiveles, "Mapa", typeof (Image)).GetComponent<Image> ();
		n.cabeceraSprite = Idiomas ("Cabecera");
		n.cabeceraImage = Child (m.canvasNiveles, "Cabecera", typeof (Image)).GetComponent<Image> ();
		n.mision1Sprite = Idiomas ("Mision 1");
		n.mision2Sprite = Idiomas ("Mision 2");
		n.mision3Sprite = Idiomas ("Mision 3");
		n.mision4Sprite = Idiomas ("Mision 4");
		n.misionImage = Child (m.canvasNiveles, "Mision", typeof (Image), typeof (Animator)).GetComponent<Image> ();
		n.seleccionSprite = Idiomas ("Seleccion");
		n.seleccionPressedSprite = Idiomas ("Seleccion pulsado");
		n.seleccionImage = seleccion.GetComponent<Image> ();
		n.seleccionButton = seleccion.GetComponent<Button> ();
		n.volverSprite = Idiomas ("Volver");
		n.volverImage = volver.GetComponent<Image> ();
		n.completadoSprite = Idiomas ("Completado");
		// One hidden stamp per card, kept in card order so that completados[0..3] map to
		// completado1Image..completado4Image.
		Image[] completados = cartas.Select (c => Child (c, "Completado", typeof (Image)).GetComponent<Image> ()).ToArray ();
		foreach (Image sello in completados)
			sello.gameObject.SetActive (false);
		n.completado1Image = completados[0];
		n.completado2Image = completados[1];
		n.completado3Image = completados[2];
		n.completado4Image = completados[3];
		n.textScoreNivel = Child (Child (m.canvasNiveles, "Score"), "Texto Score", typeof (Text)).GetComponent<Text> ();
		n.misionAudio = m.canvasNiveles.AddComponent<AudioSource> ();
		n.misionAudio.playOnAwake = false;
		// Each difficulty has one frame object; the hard-mode test checks that only the hard frame
		// is shown.
		n.objetosEasy = new[] { Child (m.canvasNiveles, "Marco Easy") };
		n.objetosHard = new[] { Child (m.canvasNiveles, "Marco Hard") };
		GameObject completado = Child (m.canvasNiveles, "Completado Mision", typeof (Image));
		completado.AddComponent<CompletadoImage> ();
		n.completaadoMisionGameObject = completado;

		m.records.record = new Text[4];
		m.records.imagenEstrella = new Image[4];
		// Each of the four record texts gets a star Image as its child.
		for (int i = 0; i < 4; i++) {
			m.records.record[i] = Child (m.canvasNiveles, "Record " + (i + 1), typeof (Text)).GetComponent<Text> ();
			m.records.imagenEstrella[i] = Child (m.records.record[i].gameObject, "Estrellas", typeof (Image)).GetComponent<Image> ();
		}
		// Four sprites, named for zero to three stars, in that order.
		m.records.spriteEstrellas = new[] { S ("0 estrellas"), S ("1 estrella"), S ("2 estrellas"), S ("3 estrellas") };
	}

	// Moves the pointer with the right stick ("Puntero H/V") until it is over the button.
	internal static void Apuntar (MenuScene m, GameObject boton) {
		// Steps for at most 200 frames, stopping as soon as the pointer is over the button. Each
		// axis is the remaining distance clamped to -1..1: far away the stick is fully deflected,
		// and within one unit it eases off so the pointer settles inside Encima's 0.3 window. If
		// the pointer never arrives, the loop simply ends and the caller's assertion fails.
		for (int i = 0; i < 200 && !Encima (m, boton); i++) {
			Vector3 d = boton.transform.position - m.puntero.transform.position;
			Input.SetAxis ("Puntero H", Mathf.Clamp (d.x, -1f, 1f));
			Input.SetAxis ("Puntero V", Mathf.Clamp (d.y, -1f, 1f));
			EngineHost.Frame ();
		}
		// The axes are zeroed and a frame is run so the pointer holds still over the button for
		// the next press.
		Input.SetAxis ("Puntero H", 0f);
		Input.SetAxis ("Puntero V", 0f);
		EngineHost.Frame ();
	}

	static bool Encima (MenuScene m, GameObject boton) {
		Vector3 d = boton.transform.position - m.puntero.transform.position;
		// A square test of 0.3 on x and y only; z is ignored.
		return Mathf.Abs (d.x) < 0.3f && Mathf.Abs (d.y) < 0.3f;
	}

	// Presses and releases the gamepad's "Fire".
	internal static void Pulsar () {
		// The press and the release each get their own frame, so the button is seen going down and
		// coming up.
		Input.SetButton ("Fire", true);
		EngineHost.Frame ();
		Input.SetButton ("Fire", false);
		EngineHost.Frame ();
	}

	internal static void Elegir (MenuScene m, string boton) {
		Apuntar (m, m.Boton (boton));
		Pulsar ();
	}

	// The menu with a gamepad connected (so the pointer stays) and the connection check already answered.
	internal static MenuScene Abrir () {
		// The connection check is answered first, and the joystick name is set before the scene is
		// built, so the menu starts out seeing a connected pad.
		VariablesGlobales.internet = true;
		Input.SetJoystickNames ("Xbox 360 Controller");
		return BuildMenu ();
	}

	internal static void Boton360 (string boton) {
		Input.SetButton (boton, true);
		EngineHost.Frame ();
		Input.SetButton (boton, false);
		EngineHost.Frame ();
	}

	static void SinErrores () {
		// Fails if any host log line starts with "Error" or "Exception".
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("Error") || l.StartsWith ("Exception"));
	}

	[Fact]
	public void ChoosingHardWithThePointerOpensTheLevelSelectInHard () {
		MenuScene m = Abrir ();
		Elegir (m, "Menu Dificultad");
		Assert.True (m.Boton ("Dificultad Hard").activeSelf);
		Elegir (m, "Dificultad Hard");
		Assert.False (VariablesGlobales.easy);
		// The background starts moving as soon as hard is chosen; the canvas swap is checked after
		// waiting 2.1 s.
		Assert.True (m.fondo.GetComponent<CameraEffectMenu> ().move);
		EngineHost.RunSeconds (2.1f);
		Assert.True (m.canvasNiveles.activeSelf);
		Assert.False (m.canvasMenu.activeSelf);
		Assert.True (m.niveles.objetosHard[0].activeSelf);
		Assert.False (m.niveles.objetosEasy[0].activeSelf);
		SinErrores ();
	}

	// High Score: Fire off the button opens nothing; on it, the panel replaces the buttons until any key.
	[Fact]
	public void TheHighScoreButtonOpensThePanelUntilAKey () {
		MenuScene m = Abrir ();
		// The pointer is still at its starting spot, over no button, so this Fire must not open
		// the panel.
		Pulsar ();
		Assert.False (m.menu.highScoreObjectImage.activeSelf);
		Elegir (m, "High Score");
		Assert.True (m.menu.highScoreObjectImage.activeSelf);
		// This checks activeInHierarchy because the whole Botones group is what gets hidden, not
		// the button itself.
		Assert.False (m.menu.highScoreButton.activeInHierarchy);
		// "Accion" stands in for any key that closes the panel.
		Boton360 ("Accion");
		Assert.False (m.menu.highScoreObjectImage.activeSelf);
		Assert.True (m.menu.highScoreButton.activeInHierarchy);
		SinErrores ();
	}

	[Fact]
	public void ALinkOpensOnlyWithAConnection () {
		MenuScene m = Abrir ();
		// The connection is turned off after building, so the press on "f" happens with no
		// connection.
		VariablesGlobales.internet = false;
		Elegir (m, "f");
		EngineHost.RunSeconds (0.3f);
		Assert.DoesNotContain (EngineHost.log, l => l.StartsWith ("OpenURL"));
		VariablesGlobales.internet = true;
		// The pointer is still over "f" from Elegir, so a bare Pulsar presses the same button
		// again, this time with a connection.
		Pulsar ();
		EngineHost.RunSeconds (0.3f);
		Assert.Contains ("OpenURL: https://www.facebook.com/ExampleStudio/", EngineHost.log);
	}

	// The older menu (UIGUIMenu): Start opens the difficulty panel (the camera clicks), X chooses hard.
	[Fact]
	public void TheOldMenuChoosesADifficultyWithTheGamepadButtons () {
		VariablesGlobales.internet = true;
		VariablesGlobales globales = null;
		UIGUIMenu menu = null;
		EngineHost.RegisterScene ("Menu", () => {
			globales = Camara ();
			// Builds a separate "Menu" scene for UIGUIMenu and wires its fields by hand instead of
			// using BuildMenu.
			GameObject c = new GameObject ("Canvas Fondo Manager");
			foreach (string n in new[] { "Jugar (SP)", "Jugar (EN)", "Creditos (SP)", "Creditos (EN)", "Salir (SP)", "Salir (EN)" })
				Child (c, n);
			Child (c, "Panel Dificultad").SetActive (false);
			menu = c.AddComponent<UIGUIMenu> ();
			menu.easy = Child (c, "Easy", typeof (Image), typeof (Button)).GetComponent<Image> ();
			menu.hard = Child (c, "Hard", typeof (Image), typeof (Button)).GetComponent<Image> ();
			menu.easyButton = menu.easy.GetComponent<Button> ();
			menu.hardButton = menu.hard.GetComponent<Button> ();
			menu.easySprite = menu.easyHighlightedSprite = Idiomas ("Easy");
			menu.hardSprite = menu.hardHighlightedSprite = Idiomas ("Hard");
			menu.DificultadImage = Child (c, "Dificultad", typeof (Image)).GetComponent<Image> ();
			menu.DificultadSprite = Idiomas ("Dificultad");
			menu.controlesSprite = new[] { S ("Mando ES"), S ("Mando EN"), S ("Teclado ES"), S ("Teclado EN") };
			menu.controlesImage = Child (c, "Controles", typeof (Image)).GetComponent<Image> ();
			menu.newsSprite = Idiomas ("News");
			menu.newsImage = Child (c, "News", typeof (Image)).GetComponent<Image> ();
			menu.testerNewSP = Child (c, "Tester SP");
			menu.testerNewEN = Child (c, "Tester EN");
			menu.botonAudio = c.AddComponent<AudioSource> ();
			menu.canvasSeleccionNiveles = new GameObject ("Canvas Seleccion Niveles");
			menu.canvasSeleccionNiveles.SetActive (false);
		});
		EngineHost.LoadScene ("Menu");
		EngineHost.Frame ();
		// The test never assigns panelDificultad, so this assertion depends on UIGUIMenu setting
		// it from its children.
		Boton360 ("360_Button7");
		Assert.True (menu.panelDificultad.activeSelf);
		// The click plays on the camera's audioMenu source, which only plays when something
		// triggers it.
		Assert.True (globales.audioMenu.isPlaying);
		Boton360 ("360_XButton");
		Assert.False (VariablesGlobales.easy);
		Assert.True (menu.canvasSeleccionNiveles.activeSelf);
		Assert.False (menu.gameObject.activeSelf);
		SinErrores ();
	}
}
