// Stand-in for UnityEngine.CursorMode: whether a custom cursor is drawn by the system or by the game.
namespace UnityEngine {
	public enum CursorMode {
		Auto = 0,
		ForceSoftware = 1
	}
}
