// Stand-in for UnityEngine.CircleCollider2D: a circle of a given radius around the collider's offset.
namespace UnityEngine {
	public class CircleCollider2D : Collider2D {
		public float radius { get; set; } = 0.5f;

		internal Vector2 WorldCenter {
			get { return ToWorld (offset); }
		}

		// As in Unity, the circle stays round: its radius grows with the larger of the x and y scales.
		internal float WorldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * System.Math.Max (System.Math.Abs (s.x), System.Math.Abs (s.y));
			}
		}

		internal override void WorldBox (out Vector2 min, out Vector2 max) {
			Vector2 c = WorldCenter;
			float r = WorldRadius;
			min = new Vector2 (c.x - r, c.y - r);
			max = new Vector2 (c.x + r, c.y + r);
		}

		internal override bool Cast (Vector2 a, Vector2 b, out float t) {
			t = 0f;
			Vector2 c = WorldCenter;
			float r = WorldRadius;
			Vector2 d = b - a, f = a - c;
			float cc = f.sqrMagnitude - r * r;
			// A segment that starts inside the circle gives no hit here. Unity's 2D queries report
			// a collider that the ray starts in by default, because
			// Physics2D.queriesStartInColliders is true.
			if (cc < 0f)
				return false;
			float aa = d.sqrMagnitude;
			if (aa < 1e-12f)
				return cc == 0f;
			float bb = 2f * (f.x * d.x + f.y * d.y);
			float disc = bb * bb - 4f * aa * cc;
			if (disc < 0f)
				return false;
			t = (-bb - (float)System.Math.Sqrt (disc)) / (2f * aa);
			return t >= 0f && t <= 1f;
		}

		internal override bool Overlaps (Collider2D other) {
			Vector2 c = WorldCenter;
			float r = WorldRadius;
			if (other is CircleCollider2D circle) {
				float sum = r + circle.WorldRadius;
				return (circle.WorldCenter - c).sqrMagnitude < sum * sum;
			}
			other.WorldBox (out Vector2 min, out Vector2 max);
			float x = System.Math.Max (min.x, System.Math.Min (c.x, max.x));
			float y = System.Math.Max (min.y, System.Math.Min (c.y, max.y));
			return (new Vector2 (x, y) - c).sqrMagnitude < r * r;
		}
	}
}
