/*
 * Tests that build screen-effect objects, advance simulated time and read back what the IMGUI
 * layer and UI components show: the fade texture's alpha and screen rectangle, the damage image's
 * visibility and alpha, and which icon textures are drawn and in what order. Each test creates its
 * objects either inside a registered scene that is then loaded, or directly. It moves time forward
 * with RunSeconds or Frames and then inspects GUI.drawnThisFrame. Textures are told apart only by
 * the names Textura gives them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 19: screen fades and HUD effects: the IMGUI scene fade, the red damage flash and the weapon icons.
public class ScreenEffectsTests : EngineTest {
	/// <summary>
	/// The 8x8 size plays no part in any assertion; the name is the only key the lookups use to
	/// find a texture among the frame's draws.
	/// </summary>
	static Texture2D Textura (string name) {
		Texture2D texture = new Texture2D (8, 8);
		texture.name = name;
		return texture;
	}

	static float AlphaFundido () {
		// Single throws unless the fade texture was drawn exactly once in the frame, so every
		// alpha read also checks that the fade drew once.
		return GUI.drawnThisFrame.Single (d => d.image.name == "Fundido").color.a;
	}

	[Fact]
	public void FadeOutDarkensTheScreenAndFadeInClearsIt () {
		SceneFade fade = null;
		EngineHost.RegisterScene ("Nivel 1", () => {
			fade = new GameObject ("Scene Fade").AddComponent<SceneFade> ();
			fade.fadeTexture = Textura ("Fundido");
		});
		EngineHost.LoadScene ("Nivel 1");
		// The fade must have cleared within four seconds of the scene loading; the test checks for
		// alpha 0 before sending any message.
		EngineHost.RunSeconds (4f);
		Assert.Equal (0f, AlphaFundido (), 2);

		// The alpha reaches 0.5 after 2 s and 1 after 4 s, so with this argument it rises linearly
		// at 0.25 per second.
		fade.SendMessage ("FadeOut", 2f);
		EngineHost.RunSeconds (2f);
		Assert.Equal (0.5f, AlphaFundido (), 2);
		EngineHost.RunSeconds (2f);
		Assert.Equal (1f, AlphaFundido (), 2);

		// With the same argument, the fade has fully cleared by the end of the same four-second
		// span.
		fade.SendMessage ("FadeIn", 2f);
		EngineHost.RunSeconds (4f);
		Assert.Equal (0f, AlphaFundido (), 2);
		// The log must be completely empty, so this test fails on any logged line at all, not only
		// on exceptions.
		Assert.Empty (EngineHost.log);
	}

	[Fact]
	public void TheFadeCoversTheWholeScreenAtASizeOtherThanItsNativeOne () {
		// No scene is loaded here; the component is added straight to the running host.
		new GameObject ("Scene Fade").AddComponent<SceneFade> ().fadeTexture = Textura ("Fundido");
		Frames (1);
		Rect rect = GUI.drawnThisFrame.Single (d => d.image.name == "Fundido").screenRect;
		Assert.Equal (0f, rect.x);
		Assert.Equal (0f, rect.y);
		// The rectangle is compared with Screen's size whatever that size is, so the fade has to
		// stretch the 8x8 texture to the screen.
		Assert.Equal (Screen.width, rect.width, 2);
		Assert.Equal (Screen.height, rect.height, 2);
	}

	[Fact]
	public void TheDamageFlashShowsAndFadesAway () {
		ImagenDaño daño = null;
		EngineHost.RegisterScene ("Nivel 1", () => {
			GameObject go = new GameObject ("Imagen Daño");
			daño = go.AddComponent<ImagenDaño> ();
			daño.imagen = go.AddComponent<Image> ();
			daño.imagen.enabled = false;
			// Two sprites; one frame after loading, the image must show the first one.
			daño.spriteImagen = new[] { new Sprite (), new Sprite () };
			daño._borde = true;
		});
		EngineHost.LoadScene ("Nivel 1");
		Frames (1);
		Assert.Equal (daño.spriteImagen[0], daño.imagen.sprite);

		// SendMessage runs the handler at once, so the image is enabled at full alpha before any
		// frame runs.
		daño.SendMessage ("IniciarIntermitente");
		Assert.True (daño.imagen.enabled);
		Assert.Equal (1f, daño.imagen.color.a);
		EngineHost.RunSeconds (0.6f);
		Assert.True (daño.imagen.enabled);
		// At 0.6 s the image is still enabled but fully transparent; it is switched off at some
		// point before 1.0 s in total.
		Assert.Equal (0f, daño.imagen.color.a, 2);
		EngineHost.RunSeconds (0.4f);
		Assert.False (daño.imagen.enabled);
	}

	[Fact]
	public void APickedUpGrenadeShowsItsIcon () {
		GameObject armas = null;
		EngineHost.RegisterScene ("Nivel 1", () => {
			armas = new GameObject ("Canvas Armas");
			ManagerWeapon manager = armas.AddComponent<ManagerWeapon> ();
			// Two weapon slots, each an inactive Image with an ArmaObject holding four empty
			// sprite slots and a "Contador" Text child.
			manager.container = Enumerable.Range (0, 2).Select (i => {
				GameObject container = new GameObject ("Container " + i, typeof (Image));
				container.transform.SetParent (armas.transform);
				container.AddComponent<ArmaObject> ().armaSpriteOff = new Sprite[4];
				new GameObject ("Contador", typeof (Text)).transform.SetParent (container.transform);
				container.SetActive (false);
				return container;
			}).ToArray ();
			manager._select = new GameObject ("Select");
			manager.puntero = new GameObject ("Puntero");
			GUIInterfaz iconos = new GameObject ("GUI Interfaz").AddComponent<GUIInterfaz> ();
			iconos.background = new[] { Textura ("Granada"), Textura ("Granada encima") };
			iconos.bTexture = new[] { Textura ("AK 47"), Textura ("AK 47 encima") };
			// Both icons are 100 by 100; xPos2 = 200 sets the second icon's position apart from
			// the first.
			iconos.xAncho1 = iconos.yAlto1 = iconos.xAncho2 = iconos.yAlto2 = 100;
			iconos.xPos2 = 200;
		});
		EngineHost.LoadScene ("Nivel 1");
		Frames (1);
		// Before anything is picked up, only the rifle icon is drawn.
		Assert.Equal (new[] { "AK 47" }, GUI.drawnThisFrame.Select (d => d.image.name));

		// After picking up the grenade, the grenade icon is drawn before the rifle's, and the
		// assertion checks that order.
		armas.SendMessage ("CajonRecogido", "Granada");
		EngineHost.RunSeconds (0.2f);
		Assert.Equal (new[] { "Granada", "AK 47" }, GUI.drawnThisFrame.Select (d => d.image.name));
	}
}
