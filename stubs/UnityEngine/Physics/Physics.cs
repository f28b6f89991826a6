// Stand-in for UnityEngine.Physics: 3D line queries over the colliders' bounds, and the 3D trigger contacts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Physics {
		internal const int DefaultRaycastLayers = ~(1 << 2);

		// Trigger pairs touching after the last step, by the two colliders' instance ids (lower first).
		static readonly Dictionary<(int, int), (Collider a, Collider b)> touching = new Dictionary<(int, int), (Collider, Collider)> ();

		// The nearest enabled collider on an active GameObject in layerMask that the segment enters;
		// colliders around the start point are not seen. Triggers are seen, as by Unity's default.
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers) {
			hitInfo = default (RaycastHit);
			Collider nearest = null;
			float best = float.MaxValue;
			foreach (Collider c in Colliders ()) {
				if (!LayerMask.Includes (layerMask, c.gameObject.layer))
					continue;
				if (c.Cast (start, end, out float t) && t < best) {
					best = t;
					nearest = c;
				}
			}
			if (nearest == null)
				return false;
			Vector3 point = start + (end - start) * best;
			hitInfo = new RaycastHit (nearest, point, (point - start).magnitude);
			return true;
		}

		internal static List<Collider> Colliders () {
			return Object.FindObjectsOfType<Collider> ().Where (c => c.Live).ToList ();
		}

		// Called by Physics2D.Simulate after each step. The game has no 3D Rigidbody, so any two live
		// 3D colliders, one of them a trigger, that overlap make a contact: OnTriggerEnter when it
		// begins, OnTriggerStay while it lasts, OnTriggerExit when it ends (not to destroyed objects).
		internal static void StepTriggers () {
			List<Collider> all = Colliders ();
			var now = new Dictionary<(int, int), (Collider a, Collider b)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (!a.isTrigger && !b.isTrigger || !a.Overlaps (b))
						continue;
					if (a.GetInstanceID () > b.GetInstanceID ())
						(a, b) = (b, a);
					now[(a.GetInstanceID (), b.GetInstanceID ())] = (a, b);
				}
			var exits = touching.Where (p => !now.ContainsKey (p.Key)).Select (p => p.Value).ToList ();
			var enters = now.Where (p => !touching.ContainsKey (p.Key)).Select (p => p.Value).ToList ();
			var stays = now.Where (p => touching.ContainsKey (p.Key)).Select (p => p.Value).ToList ();
			touching.Clear ();
			foreach (var p in now)
				touching[p.Key] = p.Value;
			foreach (var (a, b) in exits) {
				Tell (a, "OnTriggerExit", b);
				Tell (b, "OnTriggerExit", a);
			}
			foreach (var (a, b) in enters) {
				Tell (a, "OnTriggerEnter", b);
				Tell (b, "OnTriggerEnter", a);
			}
			foreach (var (a, b) in stays) {
				Tell (a, "OnTriggerStay", b);
				Tell (b, "OnTriggerStay", a);
			}
		}

		static void Tell (Collider self, string message, Collider other) {
			if (self.destroyed || self.gameObject == null || self.gameObject.destroyed)
				return;
			self.gameObject.SendMessage (message, other, SendMessageOptions.DontRequireReceiver);
		}
	}
}
