// Stand-in for UnityEngine.GUITexture (obsolete, still used by the touch buttons): a texture shown on the screen at the
// object's viewport position, its size in viewport units from the localScale, plus the pixelInset rectangle.
namespace UnityEngine {
	public sealed class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The rectangle it covers on the screen, in pixels from the bottom-left corner.
		public Rect GetScreenRect () {
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			float w = Screen.width;
			float h = Screen.height;
			return new Rect (
				p.x * w - s.x * w * 0.5f + pixelInset.x,
				p.y * h - s.y * h * 0.5f + pixelInset.y,
				s.x * w + pixelInset.width,
				s.y * h + pixelInset.height);
		}

		// Whether a screen point (pixels from the bottom-left corner) falls on it.
		public bool HitTest (Vector3 screenPosition) {
			return GetScreenRect ().Contains (new Vector2 (screenPosition.x, screenPosition.y));
		}

		public bool HitTest (Vector3 screenPosition, Camera camera) {
			return HitTest (screenPosition);
		}
	}
}
