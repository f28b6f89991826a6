/*
 * Drives a UniversalMobileJoystick.Button with simulated single-finger touches and checks what it
 * shows, what it reports and which nonpublic flags it raises. FireButton builds the button on an
 * object that also carries a GUITexture and an Oyente, which records the messages the button
 * sends. Finger sets one touch and runs one frame, and State reads the button's flags by
 * reflection. The flags and messages are checked frame by frame, because some flags hold for only
 * one frame.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 20: the touch controls.
public class TouchTests : EngineTest {
	// What a script beside the button hears from it.
	class Oyente : MonoBehaviour {
		/// <summary>
		/// The messages are kept in arrival order because the tests compare the whole list, order
		/// included.
		/// </summary>
		public readonly List<string> heard = new List<string> ();

		/// <summary>
		/// Nothing here calls these private handlers, so the button can only reach them by name.
		/// </summary>
		void OnButtonDown (string name) {
			heard.Add ("OnButtonDown " + name);
		}

		void OnButtonPress (string name) {
			heard.Add ("OnButtonPress " + name);
		}

		void OnButtonUp (string name) {
			heard.Add ("OnButtonUp " + name);
		}
	}

	/// <summary>
	/// Assert.Same compares identity, so the tests check which of these two instances the
	/// GUITexture holds.
	/// </summary>
	static readonly Texture2D up = new Texture2D (64, 64), down = new Texture2D (64, 64);

	// A fire button 100 px square at (100, 100) from the screen's lower-left corner, its GUITexture showing textureUP.
	static UniversalMobileJoystick.Button FireButton (out Oyente oyente) {
		// These locals are needed because a lambda cannot capture the out parameter; they are
		// copied out after Build returns.
		UniversalMobileJoystick.Button button = null;
		Oyente o = null;
		EngineHost.Build (() => {
			GameObject go = new GameObject ("Fire");
			go.AddComponent<GUITexture> ().texture = up;
			button = go.AddComponent<UniversalMobileJoystick.Button> ();
			button.textureUP = up;
			button.textureDOWN = down;
			// This base position gives the pixelInset Rect(100, 100, 100, 100) asserted in the
			// first test, so touches at (150, 150) land inside.
			button.basePosition = new Vector2 (100f, 100f);
			o = go.AddComponent<Oyente> ();
		});
		oyente = o;
		return button;
	}

	static void Finger (TouchPhase phase, float x, float y) {
		// Each call sets one touch with fingerId 0 and then runs one frame, so the button sees one
		// phase per call.
		Input.SetTouches (new Touch { fingerId = 0, position = new Vector2 (x, y), phase = phase });
		Frames (1);
	}

	static bool State (UniversalMobileJoystick.Button button, string name) {
		// If the property is renamed or made public, GetProperty returns null and GetValue throws
		// a NullReferenceException.
		return (bool)typeof (UniversalMobileJoystick.Button).GetProperty (name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (button);
	}

	static Texture Shown (UniversalMobileJoystick.Button button) {
		return button.GetComponent<GUITexture> ().texture;
	}

	[Fact]
	public void ATouchOnTheButtonPressesHoldsAndReleasesIt () {
		Oyente oyente;
		UniversalMobileJoystick.Button button = FireButton (out oyente);
		BotonMoviles weapon = null;
		Sprite[] ak47 = { new Sprite (), new Sprite () };
		EngineHost.Build (() => {
			GameObject go = new GameObject ("Boton Arma");
			weapon = go.AddComponent<BotonMoviles> ();
			weapon.imagenArma = go.AddComponent<Image> ();
			weapon.botonArma = go.AddComponent<Button> ();
			weapon.ak47 = ak47;
		});
		Assert.Same (ak47[0], weapon.imagenArma.sprite);
		Assert.Same (ak47[1], weapon.botonArma.spriteState.pressedSprite);
		Assert.Equal (new Rect (100f, 100f, 100f, 100f), button.GetComponent<GUITexture> ().pixelInset);

		// At (150, 150) the touch lies inside the 100–200 square, so the down texture and
		// OnButtonDown appear in that same frame.
		Finger (TouchPhase.Began, 150f, 150f);
		Assert.Same (down, Shown (button));
		Assert.Equal (new[] { "OnButtonDown Fire" }, oyente.heard);
		// On the next frame ButtonDOWN and ButtonPRESSED are set and OnButtonPress follows. One
		// frame after that, ButtonDOWN is cleared.
		Frames (1);
		Assert.True (State (button, "ButtonDOWN"));
		Assert.True (State (button, "ButtonPRESSED"));
		Assert.Equal (new[] { "OnButtonDown Fire", "OnButtonPress Fire" }, oyente.heard);
		Frames (1);
		Assert.False (State (button, "ButtonDOWN"));

		Finger (TouchPhase.Ended, 150f, 150f);
		Assert.Same (up, Shown (button));
		Assert.Equal ("OnButtonUp Fire", oyente.heard[oyente.heard.Count - 1]);
		// ButtonUP is likewise set for one frame and cleared on the next.
		Frames (1);
		Assert.True (State (button, "ButtonUP"));
		Assert.False (State (button, "ButtonPRESSED"));
		Frames (1);
		Assert.False (State (button, "ButtonUP"));
	}

	[Fact]
	public void ATouchThatBeginsOutsideTheButtonDoesNothing () {
		Oyente oyente;
		UniversalMobileJoystick.Button button = FireButton (out oyente);
		// At x = 500 the touch begins outside the square. Moving it inside and ending it there
		// must still produce no messages and no texture change.
		Finger (TouchPhase.Began, 500f, 150f);
		Finger (TouchPhase.Moved, 150f, 150f);
		Frames (1);
		Finger (TouchPhase.Ended, 150f, 150f);
		Frames (1);
		Assert.Empty (oyente.heard);
		Assert.Same (up, Shown (button));
		Assert.False (State (button, "ButtonPRESSED"));
		Assert.False (State (button, "ButtonUP"));
	}
}
