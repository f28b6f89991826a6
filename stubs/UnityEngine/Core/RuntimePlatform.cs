// Stand-in for UnityEngine.RuntimePlatform: the platforms the scripts test for.
namespace UnityEngine {
	public enum RuntimePlatform {
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		Android = 11,
		LinuxPlayer = 13
	}
}
