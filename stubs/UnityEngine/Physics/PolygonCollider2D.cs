// Stand-in for UnityEngine.PolygonCollider2D: a closed outline of points around the collider's offset.
namespace UnityEngine {
	public class PolygonCollider2D : Collider2D {
		public Vector2[] points { get; set; } = {
			new Vector2 (-0.5f, -0.5f), new Vector2 (0.5f, -0.5f), new Vector2 (0.5f, 0.5f), new Vector2 (-0.5f, 0.5f)
		};

		internal override void WorldBox (out Vector2 min, out Vector2 max) {
			if (points == null || points.Length == 0) {
				base.WorldBox (out min, out max);
				return;
			}
			min = max = ToWorld (offset + points[0]);
			foreach (Vector2 p in points)
				BoxCollider2D.Grow (ref min, ref max, ToWorld (offset + p));
		}

		// Exact against the outline's edges, in the collider's space.
		internal override bool Cast (Vector2 a, Vector2 b, out float t) {
			t = 0f;
			if (points == null || points.Length < 2)
				return false;
			Vector2 la = ToLocal (a) - offset, lb = ToLocal (b) - offset;
			// A start inside the outline gives no hit here, unlike Unity, whose default
			// queriesStartInColliders reports that collider at fraction 0.
			if (Inside (la))
				return false;
			Vector2 d = lb - la;
			bool hit = false;
			float best = float.MaxValue;
			for (int i = 0; i < points.Length; i++) {
				Vector2 p = points[i], q = points[(i + 1) % points.Length];
				Vector2 e = q - p;
				float denom = d.x * e.y - d.y * e.x;
				if (System.Math.Abs (denom) < 1e-12f)
					continue;
				Vector2 w = p - la;
				float s = (w.x * e.y - w.y * e.x) / denom;
				float u = (w.x * d.y - w.y * d.x) / denom;
				if (s >= 0f && s <= 1f && u >= 0f && u <= 1f && s < best) {
					best = s;
					hit = true;
				}
			}
			if (hit)
				t = best;
			return hit;
		}

		bool Inside (Vector2 p) {
			bool inside = false;
			for (int i = 0, j = points.Length - 1; i < points.Length; j = i++) {
				Vector2 pi = points[i], pj = points[j];
				if ((pi.y > p.y) != (pj.y > p.y) && p.x < (pj.x - pi.x) * (p.y - pi.y) / (pj.y - pi.y) + pi.x)
					inside = !inside;
			}
			return inside;
		}
	}
}
