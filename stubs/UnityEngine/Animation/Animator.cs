// Stand-in for UnityEngine.Animator: keeps the parameters the scripts set and answers them back (no animation is played).
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();
		readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		// Playback speed multiplier.
		public float speed { get; set; } = 1f;

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		// An unset parameter reads as false.
		public bool GetBool (string name) {
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}

		public void SetFloat (string name, float value) {
			floats[name] = value;
		}

		public float GetFloat (string name) {
			float value;
			return floats.TryGetValue (name, out value) ? value : 0f;
		}

		public void SetInteger (string name, int value) {
			ints[name] = value;
		}

		public int GetInteger (string name) {
			int value;
			return ints.TryGetValue (name, out value) ? value : 0;
		}
	}
}
