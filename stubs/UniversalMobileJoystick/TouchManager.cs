// Stand-in for UniversalMobileJoystick.TouchManager: hands UnityEngine.Input.touches to the touch controls, each frame, one finger per control.
using System.Collections.Generic;
using UnityEngine;

namespace UniversalMobileJoystick {
	public static class TouchManager {
		static readonly List<ControllerBase> controllers = new List<ControllerBase> ();
		static bool obsolete;

		internal static void Register (ControllerBase controller) {
			controllers.RemoveAll (c => c == null);
			if (!controllers.Contains (controller))
				controllers.Add (controller);
		}

		// A control is going away: the list is cleaned before the next hand-out.
		public static void Obsolete () {
			obsolete = true;
		}

		// Hands this frame's touches to one control (each control asks in its Update). A control keeps its finger until that
		// finger is lifted or gone; a free control takes a finger that begins on it and that no other control holds.
		internal static void UpdateController (ControllerBase c) {
			if (obsolete) {
				controllers.RemoveAll (other => other == null);
				obsolete = false;
			}
			Touch[] touches = Input.touches;
			if (c.touchId >= 0) {
				Touch? touch = Find (touches, c.touchId);
				if (touch == null || touch.Value.phase == TouchPhase.Ended || touch.Value.phase == TouchPhase.Canceled)
					c.ControlReset ();
				else {
					c.UpdatePosition (touch.Value.position);
					return;
				}
			}
			foreach (Touch t in touches) {
				if (t.phase != TouchPhase.Began || HeldByOther (c, t.fingerId) || !c.CheckTouchPosition (t.position))
					continue;
				c.touchId = t.fingerId;
				c.UpdatePosition (t.position);
				return;
			}
		}

		static bool HeldByOther (ControllerBase c, int fingerId) {
			foreach (ControllerBase other in controllers)
				if (other != c && other != null && other.isActiveAndEnabled && other.touchId == fingerId)
					return true;
			return false;
		}

		static Touch? Find (Touch[] touches, int fingerId) {
			foreach (Touch t in touches)
				if (t.fingerId == fingerId)
					return t;
			return null;
		}
	}
}
