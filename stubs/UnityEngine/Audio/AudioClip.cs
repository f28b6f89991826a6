// Stand-in for UnityEngine.AudioClip: a named sound of a known length (no samples are kept).
namespace UnityEngine {
	public sealed class AudioClip : Object {
		float seconds;

		// For the host: a clip of unknown length (0), which plays until it is stopped.
		public AudioClip () {
		}

		// Unity's way to make a clip in code: its length is lengthSamples / frequency seconds.
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			AudioClip clip = new AudioClip ();
			clip.name = name;
			clip.seconds = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return clip;
		}

		public float length {
			get { return seconds; }
		}
	}
}
