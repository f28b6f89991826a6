// Stand-in for UniversalMobileJoystick.ControllerBase: an on-screen touch control drawn by a GUITexture; TouchManager hands it the touches on its screen rectangle and it posts its messages to its own GameObject.
using UnityEngine;

namespace UniversalMobileJoystick {
	public abstract class ControllerBase : MonoBehaviour {
		// Inspector: the control's lower-left corner and its size, in screen pixels.
		public Vector2 basePosition;
		public float calcWidth = 100f;
		public float calcHeight = 100f;
		// Inspector: the name posted with the messages; the GameObject's name when left empty.
		public string myName;

		// The control's texture (the GUITexture on its GameObject).
		protected internal GUITexture touchZoneTexture;
		// The finger holding the control, -1 when none.
		protected internal int touchId = -1;
		protected internal bool touchDown;
		// The screen rectangle that takes touches, set by RectCalculation.
		protected internal Rect touchZone;

		void Awake () {
			ControlAwake ();
			TouchManager.Register (this);
		}

		void Update () {
			TouchManager.UpdateController (this);
		}

		internal virtual void ControlAwake () {
			if (touchZoneTexture == null)
				touchZoneTexture = GetComponent<GUITexture> ();
			if (touchZoneTexture == null)
				touchZoneTexture = gameObject.AddComponent<GUITexture> ();
			if (string.IsNullOrEmpty (myName))
				myName = gameObject.name;
			touchId = -1;
			touchDown = false;
		}

		internal virtual void CalculationSizeAndPosition () {
			RectCalculation (calcWidth, calcHeight);
		}

		internal virtual bool CheckTouchPosition (Vector2 touchPos) {
			return CheckPosition (touchPos, calcWidth, calcHeight);
		}

		// A finger that holds the control is at touchPos this frame.
		internal virtual void UpdatePosition (Vector2 touchPos) {
			touchDown = true;
		}

		// The finger has left the control.
		internal virtual void ControlReset () {
			touchId = -1;
			touchDown = false;
		}

		// Places the touch rectangle at basePosition with that size.
		internal void RectCalculation (float width, float height) {
			touchZone = UpdateRect (basePosition, width, height);
		}

		internal Rect UpdateRect (Vector2 position, float width, float height) {
			return new Rect (position.x, position.y, width, height);
		}

		internal bool CheckPosition (Vector2 touchPos, float width, float height) {
			return UpdateRect (basePosition, width, height).Contains (touchPos);
		}

		// The handlers post the message with the control's name to the scripts on its GameObject; nobody has to receive it.
		internal void DownHandler (string methodName, string controlName) {
			Post (methodName, controlName);
		}

		internal void PressHandler (string methodName, string controlName) {
			Post (methodName, controlName);
		}

		internal void UpHandler (string methodName, string controlName) {
			Post (methodName, controlName);
		}

		void Post (string methodName, string controlName) {
			gameObject.SendMessage (methodName, controlName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
