// Stand-in for Rewired.Joystick: a connected gamepad (an Xbox 360-style pad with two rumble motors) that records the vibration it was asked for.
namespace Rewired {
	public sealed class Joystick {
		readonly int joystickId;
		readonly string joystickName;
		readonly float[] levels = new float[2];

		internal Joystick (int id, string name) {
			joystickId = id;
			joystickName = name;
		}

		public int id {
			get { return joystickId; }
		}

		public string name {
			get { return joystickName; }
		}

		public bool supportsVibration {
			get { return true; }
		}

		public int vibrationMotorCount {
			get { return levels.Length; }
		}

		// Records the request; there is no motor to turn.
		public void SetVibration (int motorIndex, float motorLevel, float duration) {
			if (motorIndex < 0 || motorIndex >= levels.Length)
				return;
			levels[motorIndex] = UnityEngine.Mathf.Clamp01 (motorLevel);
			lastMotorIndex = motorIndex;
			lastDuration = duration;
			vibrationRequests++;
		}

		// ---- host-side, for the host and tests (not in Rewired) ----

		// The last level asked of each motor.
		public float GetMotorLevel (int motorIndex) {
			return levels[motorIndex];
		}

		public int lastMotorIndex { get; private set; } = -1;

		public float lastDuration { get; private set; }

		// How many SetVibration calls this joystick has had.
		public int vibrationRequests { get; private set; }
	}
}
