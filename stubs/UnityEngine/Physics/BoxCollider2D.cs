// Stand-in for UnityEngine.BoxCollider2D: a rectangle of a given size around the collider's offset.
namespace UnityEngine {
	public class BoxCollider2D : Collider2D {
		public Vector2 size { get; set; } = Vector2.one;

		Vector2 LocalMin {
			get { return offset - size * 0.5f; }
		}

		Vector2 LocalMax {
			get { return offset + size * 0.5f; }
		}

		internal override void WorldBox (out Vector2 min, out Vector2 max) {
			Vector2 lo = LocalMin, hi = LocalMax;
			Vector2 p = ToWorld (lo);
			min = max = p;
			Grow (ref min, ref max, ToWorld (new Vector2 (hi.x, lo.y)));
			Grow (ref min, ref max, ToWorld (new Vector2 (lo.x, hi.y)));
			Grow (ref min, ref max, ToWorld (hi));
		}

		internal static void Grow (ref Vector2 min, ref Vector2 max, Vector2 p) {
			min = new Vector2 (System.Math.Min (min.x, p.x), System.Math.Min (min.y, p.y));
			max = new Vector2 (System.Math.Max (max.x, p.x), System.Math.Max (max.y, p.y));
		}

		// The segment is taken into the collider's space, where the box is axis-aligned.
		internal override bool Cast (Vector2 a, Vector2 b, out float t) {
			return SegmentBox (ToLocal (a), ToLocal (b), LocalMin, LocalMax, out t);
		}
	}
}
