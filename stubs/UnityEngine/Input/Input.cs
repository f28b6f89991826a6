// Stand-in for UnityEngine.Input: the keys, virtual buttons and axes, mouse, touches and joysticks that the host sets and the scripts read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Input {
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode> ();
		static readonly HashSet<string> buttonsHeld = new HashSet<string> ();
		static readonly HashSet<string> buttonsDown = new HashSet<string> ();
		static readonly HashSet<string> buttonsUp = new HashSet<string> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static Vector3 mouse;
		static string[] joystickNames = new string[0];
		static Touch[] currentTouches = new Touch[0];
		// Set by ResetInputAxes: every key, button and axis reads as released until the frame ends.
		static bool resetThisFrame;

		// ---- what the scripts read ----

		public static bool GetKey (KeyCode key) {
			return !resetThisFrame && keysHeld.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return !resetThisFrame && keysDown.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return !resetThisFrame && keysUp.Contains (key);
		}

		// Buttons and axes are the Input Manager's virtual ones, by name; one that was never set reads as released.
		public static bool GetButton (string buttonName) {
			return !resetThisFrame && buttonName != null && buttonsHeld.Contains (buttonName);
		}

		public static bool GetButtonDown (string buttonName) {
			return !resetThisFrame && buttonName != null && buttonsDown.Contains (buttonName);
		}

		public static bool GetButtonUp (string buttonName) {
			return !resetThisFrame && buttonName != null && buttonsUp.Contains (buttonName);
		}

		public static float GetAxis (string axisName) {
			float value;
			if (resetThisFrame || axisName == null || !axes.TryGetValue (axisName, out value))
				return 0f;
			return value;
		}

		// No smoothing is applied, so the raw value is the value the host set.
		public static float GetAxisRaw (string axisName) {
			return GetAxis (axisName);
		}

		// Any key or virtual button held (Unity also counts mouse buttons, which reach the scripts as virtual buttons here).
		public static bool anyKey {
			get { return !resetThisFrame && (keysHeld.Count > 0 || buttonsHeld.Count > 0); }
		}

		public static bool anyKeyDown {
			get { return !resetThisFrame && (keysDown.Count > 0 || buttonsDown.Count > 0); }
		}

		public static Vector3 mousePosition {
			get { return mouse; }
		}

		// An empty name stands for a joystick that was connected and is gone, as in Unity.
		public static string[] GetJoystickNames () {
			return (string[])joystickNames.Clone ();
		}

		public static Touch[] touches {
			get { return (Touch[])currentTouches.Clone (); }
		}

		// All input reads as released, and all axes as 0, for the rest of this frame.
		public static void ResetInputAxes () {
			resetThisFrame = true;
			keysDown.Clear ();
			keysUp.Clear ();
			buttonsDown.Clear ();
			buttonsUp.Clear ();
		}

		// ---- what the host sets (not in Unity) ----

		// Presses or releases a key; the change shows in GetKeyDown/GetKeyUp until the end of the frame.
		public static void SetKey (KeyCode key, bool pressed) {
			if (pressed && keysHeld.Add (key))
				keysDown.Add (key);
			else if (!pressed && keysHeld.Remove (key))
				keysUp.Add (key);
		}

		// Presses or releases a virtual button (e.g. "Fire", "Pausa", "360_BButton"); Down/Up hold for the frame of the change.
		public static void SetButton (string buttonName, bool pressed) {
			if (buttonName == null)
				throw new System.ArgumentNullException ("buttonName");
			if (pressed && buttonsHeld.Add (buttonName))
				buttonsDown.Add (buttonName);
			else if (!pressed && buttonsHeld.Remove (buttonName))
				buttonsUp.Add (buttonName);
		}

		// Sets a virtual axis (e.g. "Horizontal", "Mouse ScrollWheel"); it keeps that value until set again.
		public static void SetAxis (string axisName, float value) {
			if (axisName == null)
				throw new System.ArgumentNullException ("axisName");
			axes[axisName] = value;
		}

		// The mouse position in screen pixels.
		public static void SetMousePosition (Vector3 position) {
			mouse = position;
		}

		public static void SetJoystickNames (params string[] names) {
			joystickNames = names == null ? new string[0] : (string[])names.Clone ();
		}

		// The fingers on the screen this frame. A touch left as it is goes on the next frame as Stationary, and an Ended or Canceled one is gone.
		public static void SetTouches (params Touch[] fingers) {
			currentTouches = fingers == null ? new Touch[0] : (Touch[])fingers.Clone ();
		}

		// ---- the engine loop ----

		// End of the frame: Down/Up flags go, touches move on.
		internal static void NextFrame () {
			keysDown.Clear ();
			keysUp.Clear ();
			buttonsDown.Clear ();
			buttonsUp.Clear ();
			resetThisFrame = false;
			currentTouches = currentTouches
				.Where (t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select (t => { t.phase = TouchPhase.Stationary; return t; })
				.ToArray ();
		}

		// Forgets all input (EngineHost.Reset).
		internal static void Clear () {
			keysHeld.Clear ();
			buttonsHeld.Clear ();
			axes.Clear ();
			mouse = Vector3.zero;
			joystickNames = new string[0];
			currentTouches = new Touch[0];
			NextFrame ();
		}
	}
}
