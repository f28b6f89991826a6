// Stand-in for UnityEngine.Sprite: a rectangle of a texture with a pivot; its bounds in world units follow from pixelsPerUnit.
namespace UnityEngine {
	public sealed class Sprite : Object {
		Rect pixelRect;
		Vector2 normalizedPivot;
		float unitPixels = 100f;

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) {
			return Create (texture, rect, pivot, 100f);
		}

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
			// texture is ignored here; Unity keeps it as Sprite.texture.
			Sprite s = new Sprite ();
			s.pixelRect = rect;
			s.normalizedPivot = pivot;
			s.unitPixels = pixelsPerUnit <= 0 ? 100f : pixelsPerUnit;
			return s;
		}

		// Local bounds: the rectangle in world units, centred on the pivot.
		public Bounds bounds {
			get {
				float w = pixelRect.width / unitPixels;
				float h = pixelRect.height / unitPixels;
				Vector3 center = new Vector3 ((0.5f - normalizedPivot.x) * w, (0.5f - normalizedPivot.y) * h, 0f);
				return new Bounds (center, new Vector3 (w, h, 0f));
			}
		}
	}
}
