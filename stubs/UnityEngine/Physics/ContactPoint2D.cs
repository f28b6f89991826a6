// Stand-in for UnityEngine.ContactPoint2D: where two 2D colliders touch, with the normal pointing from the other collider to this one.
namespace UnityEngine {
	public struct ContactPoint2D {
		internal ContactPoint2D (Vector2 point, Vector2 normal) {
			this.point = point;
			this.normal = normal;
		}

		public Vector2 point { get; }
		public Vector2 normal { get; }
	}
}
