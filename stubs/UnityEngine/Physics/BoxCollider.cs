// Stand-in for UnityEngine.BoxCollider: a box of a given size around a local centre.
namespace UnityEngine {
	public class BoxCollider : Collider {
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		bool Flat {
			get { return size.z == 0f || transform.lossyScale.z == 0f; }
		}

		internal override void WorldBox (out Vector3 min, out Vector3 max, out bool flat) {
			Vector3 h = size * 0.5f;
			min = new Vector3 (float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3 (float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++) {
				Vector3 corner = new Vector3 ((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
				Vector3 p = transform.TransformPoint (center + corner);
				min = new Vector3 (System.Math.Min (min.x, p.x), System.Math.Min (min.y, p.y), System.Math.Min (min.z, p.z));
				max = new Vector3 (System.Math.Max (max.x, p.x), System.Math.Max (max.y, p.y), System.Math.Max (max.z, p.z));
			}
			flat = Flat;
		}

		// The segment is taken into the collider's space, where the box is axis-aligned.
		internal override bool Cast (Vector3 a, Vector3 b, out float t) {
			t = 0f;
			Vector3 la = transform.InverseTransformPoint (a), lb = transform.InverseTransformPoint (b);
			Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
			bool flat = Flat;
			if (la.x > min.x && la.x < max.x && la.y > min.y && la.y < max.y && (flat || la.z > min.z && la.z < max.z))
				return false;
			float enter = 0f, exit = 1f;
			if (!Collider2D.Slab (la.x, lb.x - la.x, min.x, max.x, ref enter, ref exit))
				return false;
			if (!Collider2D.Slab (la.y, lb.y - la.y, min.y, max.y, ref enter, ref exit))
				return false;
			if (!flat && !Collider2D.Slab (la.z, lb.z - la.z, min.z, max.z, ref enter, ref exit))
				return false;
			t = enter;
			return true;
		}
	}
}
