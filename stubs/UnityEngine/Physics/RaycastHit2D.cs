// Stand-in for UnityEngine.RaycastHit2D: what Physics2D.Linecast found; true when it hit something.
namespace UnityEngine {
	/// <summary>
	/// No hit normal is kept, unlike Unity's RaycastHit2D.
	/// </summary>
	public struct RaycastHit2D {
		internal RaycastHit2D (Collider2D collider, Vector2 point, float distance, float fraction) {
			this.collider = collider;
			this.point = point;
			this.distance = distance;
			this.fraction = fraction;
		}

		public Collider2D collider { get; }
		public Vector2 point { get; }
		public float distance { get; }
		public float fraction { get; }

		public Transform transform {
			get { return collider == null ? null : collider.transform; }
		}

		public static implicit operator bool (RaycastHit2D hit) {
			return hit.collider != null;
		}
	}
}
