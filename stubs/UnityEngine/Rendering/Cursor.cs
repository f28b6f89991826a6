// Stand-in for UnityEngine.Cursor: the mouse pointer's visibility and image (visibility is kept; the image is not drawn).
namespace UnityEngine {
	public static class Cursor {
		public static bool visible { get; set; } = true;

		public static void SetCursor (Texture2D texture, Vector2 hotspot, CursorMode cursorMode) {
		}
	}
}
