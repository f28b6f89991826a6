/*
 * Builds the menu scene in code: it creates each GameObject, adds its components and wires the
 * references between them before any frame runs. The camera carries the globals and joystick
 * detection, the pointer picks buttons through trigger contacts, and both canvases share one
 * SceneFade and one Fondo object. Placeholders.Fill is called only after the real references are
 * set, so it fills only the fields still left empty. The difficulty buttons, the title, the high
 * score panel and the whole level-select canvas are switched off at the end, so only Jugar,
 * Creditos, Salir and High Score show at first.
 */
using UnityEngine;
using UnityEngine.UI;

// The "Menu" scene as the editor would lay it out: the camera with the game's globals, the main menu canvas with
// its buttons, the gamepad pointer, and the level-select canvas (hidden until a difficulty is chosen).
public static class EscenaMenu {
	public static void Construir () {
		// DetectJoystickPC here refreshes its static mandoDetectado flag in Awake and again every
		// frame.
		GameObject camara = new GameObject ("Main Camera", typeof (Camera), typeof (DetectJoystickPC));
		camara.tag = "MainCamera";
		camara.transform.position = new Vector3 (0, 0, -10);
		// The two menu AudioSources live on child objects of the camera, so the globals can hold
		// separate sources for music and the explosion sound.
		VariablesGlobales globales = camara.AddComponent<VariablesGlobales> ();
		globales.audioMenu = Placeholders.Object ("Audio Menu", camara.transform, typeof (AudioSource)).GetComponent<AudioSource> ();
		globales.audioMenuExplosion = Placeholders.Object ("Audio Explosion", camara.transform, typeof (AudioSource)).GetComponent<AudioSource> ();

		GameObject sceneFade = new GameObject ("Scene Fade", typeof (SceneFade));
		Placeholders.Fill (sceneFade.GetComponent<SceneFade> ());
		GameObject fondo = new GameObject ("Fondo", typeof (RectTransform), typeof (CameraEffectMenu));
		// The background effect's point is a fresh object at the origin with no parent.
		fondo.GetComponent<CameraEffectMenu> ().point = new GameObject ("Punto Fondo").transform;

		// The pointer carries the scene's only kinematic Rigidbody2D for the menu, and a 2D
		// trigger contact needs a Rigidbody2D on at least one side, so the button colliders, which
		// have none, register the pointer through it.
		GameObject puntero = new GameObject ("Puntero", typeof (SpriteRenderer), typeof (CircleCollider2D), typeof (Rigidbody2D), typeof (XboX360Cursor));
		puntero.tag = "Puntero";
		puntero.GetComponent<CircleCollider2D> ().isTrigger = true;
		puntero.GetComponent<CircleCollider2D> ().radius = 0.1f;
		puntero.GetComponent<Rigidbody2D> ().isKinematic = true;
		Placeholders.Fill (puntero.GetComponent<XboX360Cursor> ());

		// The level select, switched on by CanvasMenu.JugarOn.
		GameObject niveles = new GameObject ("Canvas Niveles", typeof (Canvas));
		Transform fichas = Placeholders.Object ("Fichas", niveles.transform).transform;
		GameObject[] ficha = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// The four level cards sit in a row at y = 1: x = -4.5 + 3i gives -4.5, -1.5, 1.5 and
			// 4.5.
			ficha[i] = Boton ("Mambo Ficha " + (i + 1), fichas, new Vector2 (-4.5f + 3 * i, 1));
			Placeholders.Object ("Ficha", ficha[i].transform);
			Placeholders.Object ("Candado", ficha[i].transform);
		}
		// FindAll runs at once inside each pass, so the lambda reads that pass's i; each card gets
		// an array of the other three cards.
		for (int i = 0; i < 4; i++)
			ficha[i].AddComponent<MamboFichaManager> ().otrasFichas = System.Array.FindAll (ficha, f => f != ficha[i]);
		Boton ("Seleccion", fichas, new Vector2 (0, -3));
		GameObject completado = Placeholders.Object ("Completado Mision", niveles.transform, typeof (Image), typeof (CompletadoImage));
		CanvasNiveles canvasNiveles = niveles.AddComponent<CanvasNiveles> ();
		canvasNiveles.sceneFade = sceneFade;
		canvasNiveles.fondo = fondo;
		canvasNiveles.completaadoMisionGameObject = completado;
		// Objects with a count of 1 gives one-element arrays, named "Marco Easy 0" and "Marco Hard
		// 0".
		canvasNiveles.objetosEasy = Placeholders.Objects ("Marco Easy", niveles.transform, 1);
		canvasNiveles.objetosHard = Placeholders.Objects ("Marco Hard", niveles.transform, 1);
		canvasNiveles.misionImage = Placeholders.Object ("Mision", niveles.transform, typeof (Image), typeof (Animator)).GetComponent<Image> ();
		// Fill comes after the assignments above, so it keeps them and only fills the empty art
		// fields.
		Placeholders.Fill (canvasNiveles);
		Placeholders.Fill (niveles.AddComponent<RecordTimeManager> ());

		// The main menu.
		GameObject noticias = new GameObject ("Noticias", typeof (Image), typeof (MenuNews));
		Placeholders.Fill (noticias.GetComponent<MenuNews> ());
		GameObject menu = new GameObject ("Canvas Menu", typeof (Canvas));
		Transform botones = Placeholders.Object ("Botones", menu.transform).transform;
		GameObject jugar = Boton ("Jugar", botones, new Vector2 (0, 2));
		GameObject creditos = Boton ("Creditos Boton", botones, new Vector2 (0, 0));
		GameObject salir = Boton ("Salir", botones, new Vector2 (0, -2));
		GameObject easy = Boton ("Dificultad Easy", botones, new Vector2 (-3, 0));
		GameObject hard = Boton ("Dificultad Hard", botones, new Vector2 (3, 0));
		GameObject volver = Boton ("Menu", botones, new Vector2 (0, -3));
		CanvasMenu canvasMenu = menu.AddComponent<CanvasMenu> ();
		canvasMenu.sceneFade = sceneFade;
		canvasMenu.fondo = fondo;
		canvasMenu.canvasNiveles = niveles;
		canvasMenu.noticias = noticias;
		// Index 3 of this array is the difficulty title, which is hidden again below together with
		// the difficulty buttons.
		canvasMenu.jugarObjetos = new[] { easy, hard, volver, Placeholders.Object ("Titulo Dificultad", menu.transform), jugar, creditos, salir };
		canvasMenu.highScoreButton = Boton ("High Score", botones, new Vector2 (3, 2));
		canvasMenu.highScoreObjectImage = Placeholders.Object ("High Score Panel", menu.transform);
		canvasMenu.fondoAudio = Placeholders.Object ("Fondo Audio", menu.transform);
		canvasMenu.menuAudio = Placeholders.Object ("Menu Audio", menu.transform);
		canvasMenu.creditosObjetos = Placeholders.Objects ("Creditos", menu.transform, 3);
		canvasMenu.ObjetosAudio = Placeholders.Objects ("Objeto Audio", menu.transform, 2);
		// The high score view's object list holds the whole button container, so every button is
		// switched together.
		canvasMenu.objetosHighScore = new[] { botones.gameObject };
		Placeholders.Fill (canvasMenu);
		// Jugar, Creditos, Salir and High Score stay active; everything in this list starts
		// hidden.
		foreach (GameObject boton in new[] { easy, hard, volver, canvasMenu.jugarObjetos[3], canvasMenu.highScoreObjectImage })
			boton.SetActive (false);
		// The level-select canvas is deactivated last, after all its components have been added
		// and filled.
		niveles.SetActive (false);
	}

	// A menu button: BotonMenu (selected by the pointer's trigger, pressed by "Fire") on a UI Button and Image.
	static GameObject Boton (string nombre, Transform padre, Vector2 posicion) {
		// Each button is a 2 × 0.8 trigger box that the pointer's collider can enter. Its world
		// position is set after parenting, so the Vector2 is the button's place in the scene and
		// not an offset from the container.
		GameObject boton = Placeholders.Object (nombre, padre, typeof (Image), typeof (Button), typeof (BoxCollider2D));
		boton.transform.position = posicion;
		boton.GetComponent<BoxCollider2D> ().size = new Vector2 (2, 0.8f);
		boton.GetComponent<BoxCollider2D> ().isTrigger = true;
		Placeholders.Fill (boton.AddComponent<BotonMenu> ());
		return boton;
	}
}
