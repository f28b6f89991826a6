// Stand-in for UnityEngine.RectTransform: the Transform of a UI element, with the pivot its rectangle turns and scales about.
namespace UnityEngine {
	public sealed class RectTransform : Transform {
		// Normalized point of the rectangle, (0,0) bottom-left to (1,1) top-right.
		public Vector2 pivot = new Vector2 (0.5f, 0.5f);
	}
}
