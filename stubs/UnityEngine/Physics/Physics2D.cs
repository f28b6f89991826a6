// Stand-in for UnityEngine.Physics2D: 2D line queries over the colliders' shapes, and the step that moves
// the bodies and reports the contacts (OnTriggerEnter2D/Stay2D/Exit2D, OnCollisionEnter2D).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Physics2D {
		internal const int DefaultRaycastLayers = ~(1 << 2);

		// Pairs touching after the last step, by the two colliders' instance ids (lower first).
		static readonly Dictionary<(int, int), Contact> touching = new Dictionary<(int, int), Contact> ();

		// Colliders switched off since the last step: their contacts end (Unity's callbacksOnDisable), so one that is
		// switched on again before the step touches anew.
		static readonly HashSet<int> switchedOff = new HashSet<int> ();

		internal static void ColliderSwitchedOff (Collider2D c) {
			switchedOff.Add (c.GetInstanceID ());
		}

		static bool SwitchedOff ((int, int) pair) {
			return switchedOff.Contains (pair.Item1) || switchedOff.Contains (pair.Item2);
		}

		struct Contact {
			public Collider2D a, b;
			public bool trigger;
		}

		// The nearest enabled collider on an active GameObject in layerMask that the segment enters
		// (z ignored); colliders around the start point are not seen. Triggers are seen, as by Unity's default.
		public static RaycastHit2D Linecast (Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers) {
			Collider2D nearest = null;
			float best = float.MaxValue;
			foreach (Collider2D c in Colliders ()) {
				if (!LayerMask.Includes (layerMask, c.gameObject.layer))
					continue;
				if (c.Cast (start, end, out float t) && t < best) {
					best = t;
					nearest = c;
				}
			}
			if (nearest == null)
				return default (RaycastHit2D);
			Vector2 point = start + (end - start) * best;
			return new RaycastHit2D (nearest, point, (point - start).magnitude, best);
		}

		static List<Collider2D> Colliders () {
			return Object.FindObjectsOfType<Collider2D> ().Where (c => c.Live).ToList ();
		}

		// One fixed step (the host calls it after each FixedUpdate): forces and velocities move the
		// bodies (no collision response: they pass through), then the contacts are reported. Two live
		// colliders touch when their shapes overlap and at least one belongs to a Rigidbody2D (its own
		// or a parent's), not both to the same one. With a trigger among them the pair gets
		// OnTriggerEnter2D, then OnTriggerStay2D each step, then OnTriggerExit2D when it ends (not to
		// destroyed objects); otherwise, when one body is not kinematic, OnCollisionEnter2D. Each
		// message goes to the collider's GameObject and to its body's GameObject if that is another.
		// The 3D trigger contacts are reported too.
		public static bool Simulate (float step) {
			foreach (GameObject go in EngineHost.SceneObjects ()) {
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components.ToList ())
					if (c is Rigidbody2D rb && !rb.destroyed)
						rb.Step (step);
			}

			List<Collider2D> all = Colliders ();
			List<Rigidbody2D> bodies = all.Select (c => c.Body).ToList ();
			var now = new Dictionary<(int, int), Contact> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Rigidbody2D ba = bodies[i], bb = bodies[j];
					if (ba == null && bb == null || ReferenceEquals (ba, bb))
						continue;
					Collider2D a = all[i], b = all[j];
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && (ba == null || ba.isKinematic) && (bb == null || bb.isKinematic))
						continue;
					if (!a.Overlaps (b))
						continue;
					if (a.GetInstanceID () > b.GetInstanceID ())
						(a, b) = (b, a);
					now[(a.GetInstanceID (), b.GetInstanceID ())] = new Contact { a = a, b = b, trigger = trigger };
				}

			List<Contact> exits = new List<Contact> (), enters = new List<Contact> (), stays = new List<Contact> ();
			foreach (var p in touching)
				if (!now.TryGetValue (p.Key, out Contact c) || c.trigger != p.Value.trigger || SwitchedOff (p.Key))
					exits.Add (p.Value);
			foreach (var p in now)
				if (touching.TryGetValue (p.Key, out Contact c) && c.trigger == p.Value.trigger && !SwitchedOff (p.Key))
					stays.Add (p.Value);
				else
					enters.Add (p.Value);
			switchedOff.Clear ();
			touching.Clear ();
			foreach (var p in now)
				touching[p.Key] = p.Value;

			foreach (Contact c in exits.Where (c => c.trigger)) {
				Tell (c.a, "OnTriggerExit2D", c.b);
				Tell (c.b, "OnTriggerExit2D", c.a);
			}
			foreach (Contact c in enters) {
				if (c.trigger) {
					Tell (c.a, "OnTriggerEnter2D", c.b);
					Tell (c.b, "OnTriggerEnter2D", c.a);
				} else {
					Tell (c.a, "OnCollisionEnter2D", Collide (c.a, c.b));
					Tell (c.b, "OnCollisionEnter2D", Collide (c.b, c.a));
				}
			}
			foreach (Contact c in stays.Where (c => c.trigger)) {
				Tell (c.a, "OnTriggerStay2D", c.b);
				Tell (c.b, "OnTriggerStay2D", c.a);
			}

			Physics.StepTriggers ();
			return true;
		}

		// What self is told about other: one contact point in the middle of the overlap, its normal
		// pointing from other to self.
		static Collision2D Collide (Collider2D self, Collider2D other) {
			self.WorldBox (out Vector2 min1, out Vector2 max1);
			other.WorldBox (out Vector2 min2, out Vector2 max2);
			Vector2 lo = new Vector2 (System.Math.Max (min1.x, min2.x), System.Math.Max (min1.y, min2.y));
			Vector2 hi = new Vector2 (System.Math.Min (max1.x, max2.x), System.Math.Min (max1.y, max2.y));
			Vector2 point = (lo + hi) * 0.5f;
			Vector2 away = (min1 + max1) * 0.5f - (min2 + max2) * 0.5f;
			Vector2 normal;
			if (self is CircleCollider2D && other is CircleCollider2D)
				normal = away.normalized;
			else if (hi.x - lo.x < hi.y - lo.y)
				normal = new Vector2 (away.x < 0f ? -1f : 1f, 0f);
			else
				normal = new Vector2 (0f, away.y < 0f ? -1f : 1f);
			return new Collision2D (other, other.destroyed ? null : other.Body, new[] { new ContactPoint2D (point, normal) });
		}

		static void Tell (Collider2D self, string message, object argument) {
			if (self.destroyed || self.gameObject == null || self.gameObject.destroyed)
				return;
			GameObject go = self.gameObject;
			go.SendMessage (message, argument, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D rb = self.Body;
			if (rb != null && rb.gameObject != go)
				rb.gameObject.SendMessage (message, argument, SendMessageOptions.DontRequireReceiver);
		}
	}
}
