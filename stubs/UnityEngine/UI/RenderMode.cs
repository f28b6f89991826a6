// Stand-in for UnityEngine.RenderMode: where a Canvas draws, over the screen, through a camera, or in the world.
namespace UnityEngine {
	public enum RenderMode {
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1,
		WorldSpace = 2
	}
}
