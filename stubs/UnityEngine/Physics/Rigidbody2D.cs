// Stand-in for UnityEngine.Rigidbody2D: a body that Physics2D.Simulate moves by its velocity each fixed step.
// No gravity (the game is seen from above and its scripts never rely on it), no drag, no collision response.
namespace UnityEngine {
	public class Rigidbody2D : Component {
		Vector2 pendingForce;

		public Vector2 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool isKinematic { get; set; }

		// Force acts over the next step; Impulse changes the velocity at once. A kinematic body takes no forces.
		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			if (isKinematic)
				return;
			if (mode == ForceMode2D.Impulse)
				velocity += force / Mass;
			else
				pendingForce += force;
		}

		float Mass {
			get { return mass > 0f ? mass : 1f; }
		}

		internal void Step (float step) {
			if (!isKinematic && (pendingForce.x != 0f || pendingForce.y != 0f))
				velocity += pendingForce / Mass * step;
			pendingForce = Vector2.zero;
			Vector2 v = velocity;
			if (v.x != 0f || v.y != 0f)
				transform.position += new Vector3 (v.x * step, v.y * step, 0f);
		}
	}
}
