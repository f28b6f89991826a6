// Stand-in for UnityEngine.Collision2D: what OnCollisionEnter2D is told about the other collider.
namespace UnityEngine {
	public class Collision2D {
		readonly Rigidbody2D body;

		internal Collision2D (Collider2D collider, Rigidbody2D body, ContactPoint2D[] contacts) {
			this.collider = collider;
			this.body = body;
			this.contacts = contacts;
		}

		// The other collider.
		public Collider2D collider { get; }

		public ContactPoint2D[] contacts { get; }

		// The other side's Rigidbody2D GameObject, or its collider's when it has no body.
		public GameObject gameObject {
			get { return body != null ? body.gameObject : collider.gameObject; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}
	}
}
