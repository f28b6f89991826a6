// Stand-in for UnityEngine.RaycastHit: what Physics.Linecast found.
namespace UnityEngine {
	/// <summary>
	/// Unlike Unity's RaycastHit, no hit normal is kept.
	/// </summary>
	public struct RaycastHit {
		internal RaycastHit (Collider collider, Vector3 point, float distance) {
			this.collider = collider;
			this.point = point;
			this.distance = distance;
		}

		public Collider collider { get; }
		public Vector3 point { get; }
		public float distance { get; }

		public Transform transform {
			get { return collider == null ? null : collider.transform; }
		}
	}
}
