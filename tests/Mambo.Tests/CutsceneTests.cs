/*
 * Registers small scenes with the engine host and checks timed story screens: the four comic
 * panels of the first mission briefing, the key that skips them, a loading screen, the opening
 * intro and a report camera. Objects made inside a scene builder, such as the panels in
 * RegistrarComic, are read only after LoadScene. Destino registers a target scene whose builder
 * only counts its builds, which is how a test shows a scene was loaded exactly once. The last two
 * tests make their objects directly in the running engine and only advance time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 6: cutscenes, mission briefings and loading screens.
public class CutsceneTests : EngineTest {
	// How many times each scene the test registered was built.
	static readonly Dictionary<string, int> cargas = new Dictionary<string, int> ();

	static void Destino (string name) {
		// The count is reset before registering, so a count of 1 means exactly one build in this
		// test.
		cargas[name] = 0;
		EngineHost.RegisterScene (name, () => cargas[name]++);
	}

	static GameObject Fade () {
		GameObject fade = new GameObject ("Scene Fade");
		Texture2D negro = new Texture2D (8, 8);
		negro.name = "Fundido";
		// An 8 by 8 named texture is handed to SceneFade to fade with.
		fade.AddComponent<SceneFade> ().fadeTexture = negro;
		return fade;
	}

	static GameObject Hijo (GameObject padre, string name, bool activo = false) {
		GameObject go = new GameObject (name);
		go.transform.SetParent (padre.transform);
		// Children start inactive by default, so a text counts as shown only once a script
		// activates it.
		go.SetActive (activo);
		return go;
	}

	// The texts of a panel in one language: hidden children named "<panel> <idioma> <n>".
	static GameObject[] Textos (GameObject panel, string idioma, int n) {
		// For a panel named "Canvas Mision I", language EN and n = 2, this makes "Canvas Mision I
		// EN 0" and "Canvas Mision I EN 1".
		return Enumerable.Range (0, n).Select (i => Hijo (panel, panel.name + " " + idioma + " " + i)).ToArray ();
	}

	static GameObject Panel (string name, bool activo = false) {
		GameObject go = new GameObject (name);
		go.SetActive (activo);
		return go;
	}

	// "Nivel 1 Intro", its last part: the comic panels I..L (FMV), each activated by the one before; L loads
	// "Nivel 1 Intro2". Any key skips to it (InterrumpirScena).
	static GameObject[] RegistrarComic () {
		// p is assigned only when the builder runs, so the array is returned after LoadScene.
		GameObject[] p = null;
		EngineHost.RegisterScene ("Nivel 1 Intro", () => {
			GameObject fade = Fade ();
			InterrumpirScena saltar = new GameObject ("Interrumpir Scena").AddComponent<InterrumpirScena> ();
			saltar.levelName = "Nivel 1 Intro2";
			saltar.sceneFade = fade;
			// Only panel I (index 0) starts active; J, K and L are switched on by the panel before
			// them.
			p = new[] { "I", "J", "K", "L" }.Select ((l, n) => Panel ("Canvas Mision " + l, n == 0)).ToArray ();
			IntroMision1I i = p[0].AddComponent<IntroMision1I> ();
			i.versionEspañol = Textos (p[0], "ES", 2);
			i.versionIngles = Textos (p[0], "EN", 2);
			i.siguienteCanvas = p[1];
			IntroMision1J j = p[1].AddComponent<IntroMision1J> ();
			j.versionEspañol = Textos (p[1], "ES", 1);
			j.versionIngles = Textos (p[1], "EN", 1);
			j.siguienteCanvas = p[2];
			IntroMision1K k = p[2].AddComponent<IntroMision1K> ();
			k.versionEspañol = Textos (p[2], "ES", 1);
			k.versionIngles = Textos (p[2], "EN", 1);
			k.siguienteCanvas = p[3];
			IntroMision1L l = p[3].AddComponent<IntroMision1L> ();
			l.versionEspañol = Textos (p[3], "ES", 1);
			l.versionIngles = Textos (p[3], "EN", 1);
			l.sceneFade = fade;
		});
		Destino ("Nivel 1 Intro2");
		EngineHost.LoadScene ("Nivel 1 Intro");
		return p;
	}

	static bool Visto (GameObject[] paneles, string texto) {
		// Each panel is searched for its own child "<panel> <texto>". Every panel has index-0
		// texts in both languages, so a lookup of "EN 0" or "ES 0" finds a child in all four.
		return paneles.Any (p => p.transform.FindChild (p.name + " " + texto).gameObject.activeSelf);
	}

	[Fact]
	public void TheComicPanelsPlayInEnglishAndLoadTheLevelIntro () {
		// With idioma 1 the test expects the EN texts to show and the ES ones to stay hidden.
		VariablesGlobales.idioma = 1;
		GameObject[] paneles = RegistrarComic ();
		// By 13 s all four panels must be on while the scene has not changed. The switch to Nivel
		// 1 Intro2 must come within the next second, with a single build.
		EngineHost.RunSeconds (13f);
		Assert.Equal ("Nivel 1 Intro", SceneManager.GetActiveScene ().name);
		Assert.True (paneles.All (p => p.activeSelf));
		Assert.True (Visto (paneles, "EN 0"));
		Assert.False (Visto (paneles, "ES 0"));

		EngineHost.RunSeconds (1f);
		Assert.Equal ("Nivel 1 Intro2", SceneManager.GetActiveScene ().name);
		Assert.Equal (1, cargas["Nivel 1 Intro2"]);
		Assert.DoesNotContain (EngineHost.log, line => line.StartsWith ("Error") || line.StartsWith ("Exception"));
	}

	[Fact]
	public void AKeySkipsTheBriefingToTheLevelIntro () {
		VariablesGlobales.idioma = 0;
		// Sound is on at full volume so the skip's lowering of the listener volume can be
		// measured.
		VariablesGlobales.audioIn = true;
		AudioListener.volume = 1f;
		RegistrarComic ();
		EngineHost.RunSeconds (1f);
		// The key is held for a single frame, one second into the comic.
		Input.SetKey (KeyCode.Alpha0, true);
		Frames (1);
		Input.SetKey (KeyCode.Alpha0, false);
		EngineHost.RunSeconds (1f);
		Assert.Equal ("Nivel 1 Intro", SceneManager.GetActiveScene ().name);
		// A second after the key the scene has not changed yet, but the volume is partway down,
		// between 0.4 and 0.6.
		Assert.InRange (AudioListener.volume, 0.4f, 0.6f);

		EngineHost.RunSeconds (1f);
		Assert.Equal ("Nivel 1 Intro2", SceneManager.GetActiveScene ().name);
		Assert.Equal (1, cargas["Nivel 1 Intro2"]);
	}

	[Fact]
	public void TheLoadingScreenLoadsItsLevelAfterItsTime () {
		EngineHost.RegisterScene ("Nivel 2 Intro2", () => {
			CargarNivel cargar = new GameObject ("Cargar Nivel").AddComponent<CargarNivel> ();
			cargar.levelName = "Nivel 2";
			// With tiempoCarga at 10, the test expects no switch to Nivel 2 by 11.9 s but a switch
			// by 12.1 s.
			cargar.tiempoCarga = 10f;
			cargar.scenefade = Fade ();
		});
		Destino ("Nivel 2");
		EngineHost.LoadScene ("Nivel 2 Intro2");
		EngineHost.RunSeconds (11.9f);
		Assert.Equal ("Nivel 2 Intro2", SceneManager.GetActiveScene ().name);
		EngineHost.RunSeconds (0.2f);
		Assert.Equal ("Nivel 2", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void TheIntroShowsTheLogoAndThenTheFirstCaptionInTheirTimes () {
		VariablesGlobales.idioma = 1;
		// No scene is loaded; the manager and its objects are made directly after the reset and
		// run from time 0.
		IntroManager intro = new GameObject ("Intro Manager").AddComponent<IntroManager> ();
		intro.camara = new GameObject ("Main Camera").transform;
		intro.barca = new GameObject ("Barca").transform;
		intro.olas1 = Panel ("Olas 1");
		intro.olas2 = Panel ("Olas 2");
		intro.logo = Panel ("Logo", true);
		intro.tituloMambo = Panel ("Titulo Mambo");
		// Both first captions start active, so the assertions below show the manager hiding them
		// and then showing the EN one.
		intro.rotulo1 = new[] { Panel ("Rotulo 1 ES", true), Panel ("Rotulo 1 EN", true) };
		intro.rotulo2 = new[] { Panel ("Rotulo 2 ES"), Panel ("Rotulo 2 EN") };
		intro.desplazarTituloAnimator = new GameObject ("Titulo").AddComponent<Animator> ();
		intro.lanchaAudio = new GameObject ("Lancha").AddComponent<AudioSource> ();
		// Expected timeline: the logo is off by 0.5 s and on by 2 s; by 4.5 s the logo is off and
		// the EN caption is on; by 6 s that caption is off.
		EngineHost.RunSeconds (0.5f);
		Assert.False (intro.logo.activeSelf);
		EngineHost.RunSeconds (1.5f);
		Assert.True (intro.logo.activeSelf);
		Assert.False (intro.rotulo1[1].activeSelf);

		EngineHost.RunSeconds (2.5f);
		Assert.False (intro.logo.activeSelf);
		Assert.True (intro.rotulo1[1].activeSelf);
		EngineHost.RunSeconds (1.5f);
		Assert.False (intro.rotulo1[1].activeSelf);
	}

	[Fact]
	public void TheReportCameraGoesDownToItsTargetWhenToldAndKeepsItsDepth () {
		CamaraInforme1 camara = new GameObject ("Camara Informe").AddComponent<CamaraInforme1> ();
		camara.transform.position = new Vector3 (0f, 5f, -10f);
		// At speed 2 from y = 5 toward the target at y = 1, one second of movement leaves the
		// camera near 3, and the remaining 2 units take one more second.
		camara.speed = 2f;
		camara.target = new GameObject ("Target Camara Informe").transform;
		camara.target.position = new Vector3 (0f, 1f, 0f);
		EngineHost.RunSeconds (1f);
		// Without the CamaraDown message the camera does not move.
		Assert.Equal (5f, camara.transform.position.y);

		camara.SendMessage ("CamaraDown");
		EngineHost.RunSeconds (1f);
		Assert.InRange (camara.transform.position.y, 2.9f, 3.1f);
		Assert.Equal (-10f, camara.transform.position.z);
		EngineHost.RunSeconds (2f);
		// Two further seconds end exactly on the target's x and y, with the camera's own z of -10
		// kept.
		Assert.Equal (new Vector3 (0f, 1f, -10f), camara.transform.position);
	}
}
