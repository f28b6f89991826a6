// Stand-in for Rewired.ReInput.ControllerHelper (ReInput.controllers): the joysticks connected, one per name in UnityEngine.Input.GetJoystickNames().
using System.Collections.Generic;

namespace Rewired {
	public sealed class ControllerHelper {
		// A Joystick object lives while its name stays connected at the same place, so what it was asked stays readable.
		readonly List<Joystick> known = new List<Joystick> ();

		internal ControllerHelper () {
		}

		// Joysticks in connection order; an empty name (a joystick that was unplugged) is skipped. Joystick i goes to player i.
		public IList<Joystick> Joysticks {
			get {
				string[] names = UnityEngine.Input.GetJoystickNames ();
				List<Joystick> connected = new List<Joystick> ();
				for (int i = 0; i < names.Length; i++) {
					if (string.IsNullOrEmpty (names[i]))
						continue;
					int id = connected.Count;
					Joystick joystick = known.Find (j => j.id == id && j.name == names[i]);
					if (joystick == null) {
						known.RemoveAll (j => j.id == id);
						joystick = new Joystick (id, names[i]);
						known.Add (joystick);
					}
					connected.Add (joystick);
				}
				known.RemoveAll (j => !connected.Contains (j));
				return connected.AsReadOnly ();
			}
		}

		// Whether the joystick with that id is connected, and so assigned to its player.
		public bool IsJoystickAssigned (int joystickId) {
			return joystickId >= 0 && joystickId < Joysticks.Count;
		}
	}
}
