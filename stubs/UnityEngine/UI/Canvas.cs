// Stand-in for UnityEngine.Canvas: the root of a UI, with its render mode and camera (state only).
namespace UnityEngine {
	public sealed class Canvas : Behaviour {
		public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
		public Camera worldCamera;
	}
}
