// Stand-in for UnityEngine.Collider2D: a 2D shape on a GameObject, with its trigger flag, offset and world bounds.
namespace UnityEngine {
	public class Collider2D : Behaviour {
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }

		public Bounds bounds {
			get {
				WorldBox (out Vector2 min, out Vector2 max);
				Vector3 center = new Vector3 ((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f, transform.position.z);
				return new Bounds (center, new Vector3 (max.x - min.x, max.y - min.y, 0f));
			}
		}

		// The Rigidbody2D that the collider belongs to: on its own GameObject or the nearest parent.
		internal Rigidbody2D Body {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D> ();
					if (rb != null)
						return rb;
				}
				return null;
			}
		}

		// Taking part in queries and contacts: enabled, on an active GameObject, not destroyed.
		internal bool Live {
			get { return !destroyed && enabled && gameObject != null && gameObject.activeInHierarchy; }
		}

		// Switched off (disabled or its object deactivated): its contacts end at the next step.
		internal override void HostDisabled () {
			Physics2D.ColliderSwitchedOff (this);
		}

		// Local (collider space, offset included) point to world, in the plane.
		internal Vector2 ToWorld (Vector2 local) {
			return transform.TransformPoint (new Vector3 (local.x, local.y, 0f));
		}

		internal Vector2 ToLocal (Vector2 world) {
			return transform.InverseTransformPoint (new Vector3 (world.x, world.y, transform.position.z));
		}

		// World axis-aligned box of the shape. A bare Collider2D is a point at its offset.
		internal virtual void WorldBox (out Vector2 min, out Vector2 max) {
			min = max = ToWorld (offset);
		}

		// Where the segment from a to b first enters the shape, as a fraction of the segment;
		// false when it misses or when a lies inside the shape.
		internal virtual bool Cast (Vector2 a, Vector2 b, out float t) {
			t = 0f;
			return false;
		}

		internal virtual bool Overlaps (Collider2D other) {
			WorldBox (out Vector2 min1, out Vector2 max1);
			other.WorldBox (out Vector2 min2, out Vector2 max2);
			return min1.x < max2.x && min2.x < max1.x && min1.y < max2.y && min2.y < max1.y;
		}

		// Slab test of the segment a->b against the box [min,max] in the same space.
		internal static bool SegmentBox (Vector2 a, Vector2 b, Vector2 min, Vector2 max, out float t) {
			t = 0f;
			// A segment that starts inside the box gives no hit here, whereas Unity, with
			// queriesStartInColliders left on, reports that collider at fraction 0.
			if (a.x > min.x && a.x < max.x && a.y > min.y && a.y < max.y)
				return false;
			float enter = 0f, exit = 1f;
			if (!Slab (a.x, b.x - a.x, min.x, max.x, ref enter, ref exit) || !Slab (a.y, b.y - a.y, min.y, max.y, ref enter, ref exit))
				return false;
			t = enter;
			return true;
		}

		internal static bool Slab (float start, float delta, float min, float max, ref float enter, ref float exit) {
			if (System.Math.Abs (delta) < 1e-9f)
				return start >= min && start <= max;
			float t1 = (min - start) / delta, t2 = (max - start) / delta;
			if (t1 > t2) {
				float s = t1;
				t1 = t2;
				t2 = s;
			}
			if (t1 > enter)
				enter = t1;
			if (t2 < exit)
				exit = t2;
			return enter <= exit;
		}
	}
}
