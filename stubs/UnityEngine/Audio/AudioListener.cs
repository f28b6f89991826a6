// Stand-in for UnityEngine.AudioListener: the ear of the scene; its static volume is the game's master volume.
namespace UnityEngine {
	public sealed class AudioListener : Behaviour {
		public static float volume { get; set; } = 1f;
	}
}
