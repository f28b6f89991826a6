// Stand-in for UnityEngine.Collider: a 3D shape on a GameObject, with its enabled and trigger flags and world bounds.
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		public Bounds bounds {
			get {
				WorldBox (out Vector3 min, out Vector3 max, out bool _);
				return new Bounds ((min + max) * 0.5f, max - min);
			}
		}

		internal bool Live {
			get { return !destroyed && enabled && gameObject != null && gameObject.activeInHierarchy; }
		}

		// World axis-aligned box; flat says the shape has no depth and is taken as endless along z
		// (the game is 2D). A bare Collider is a point at its transform.
		internal virtual void WorldBox (out Vector3 min, out Vector3 max, out bool flat) {
			min = max = transform.position;
			flat = true;
		}

		// Where the segment from a to b first enters the shape, as a fraction of the segment;
		// false when it misses or when a lies inside the shape.
		internal virtual bool Cast (Vector3 a, Vector3 b, out float t) {
			t = 0f;
			return false;
		}

		internal bool Overlaps (Collider other) {
			WorldBox (out Vector3 min1, out Vector3 max1, out bool flat1);
			other.WorldBox (out Vector3 min2, out Vector3 max2, out bool flat2);
			if (!(min1.x < max2.x && min2.x < max1.x && min1.y < max2.y && min2.y < max1.y))
				return false;
			return flat1 || flat2 || min1.z < max2.z && min2.z < max1.z;
		}
	}
}
