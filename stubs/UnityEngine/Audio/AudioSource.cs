// Stand-in for UnityEngine.AudioSource: plays a clip (no sound is made); isPlaying is true from Play until Stop or,
// for a clip of known length that does not loop, until the clip has run out. Like Unity's audio it runs in real
// (unscaled) time, so a paused game (timeScale 0) does not hold a sound back.
namespace UnityEngine {
	public sealed class AudioSource : Behaviour {
		AudioClip current;
		public bool loop;
		public bool playOnAwake = true;
		float level = 1f;
		float speed = 1f;
		bool playing;
		// Real time at which the clip position was last known, and that position in seconds.
		double markClock;
		double markPosition;

		static double Clock {
			get { return Time.frameCount * (double)Time.frameStep; }
		}

		// As in Unity, another clip put in its place stops the one that was playing (the new one waits for Play).
		public AudioClip clip {
			get { return current; }
			set {
				if (!ReferenceEquals (value, current))
					playing = false;
				current = value;
			}
		}

		public float volume {
			get { return level; }
			set { level = Mathf.Clamp01 (value); }
		}

		public float pitch {
			get { return speed; }
			set {
				markPosition = Position ();
				markClock = Clock;
				speed = Mathf.Clamp (value, -3f, 3f);
			}
		}

		double Position () {
			return markPosition + (Clock - markClock) * System.Math.Abs (speed);
		}

		public bool isPlaying {
			get {
				if (!playing)
					return false;
				if (!isActiveAndEnabled || clip == null) {
					playing = false;
					return false;
				}
				if (!loop && clip.length > 0 && Position () >= clip.length - 1e-6) {
					playing = false;
					return false;
				}
				return true;
			}
		}

		// Plays the clip from its start (a playing clip starts over); a disabled source or one with no clip stays silent.
		public void Play () {
			if (!isActiveAndEnabled) {
				Debug.LogWarning ("Can not play a disabled audio source");
				return;
			}
			if (clip == null)
				return;
			playing = true;
			markClock = Clock;
			markPosition = 0;
		}

		public void Stop () {
			playing = false;
		}

		// For the engine: the source's object became active or the source was enabled (Play On Awake starts it).
		internal override void HostEnabled () {
			if (playOnAwake)
				Play ();
		}

		// For the engine: the source's object became inactive or the source was disabled (the sound stops).
		internal override void HostDisabled () {
			playing = false;
		}
	}
}
