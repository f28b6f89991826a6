// Stand-in for UnityEngine.Transform: position, rotation and scale in a parent hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value); }
		}

		public void SetParent (Transform newParent) {
			SetParent (newParent, true);
		}

		public void SetParent (Transform newParent, bool worldPositionStays) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentTransform != null)
				parentTransform.RemoveChild (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			// Only position and rotation are kept, and localScale stays as it was, unlike Unity,
			// which also adjusts the scale to keep the world scale.
			if (worldPositionStays) {
				position = worldPosition;
				rotation = worldRotation;
			}
			if (wasActive != gameObject.activeInHierarchy)
				EngineHost.ActiveChanged (gameObject, !wasActive);
		}

		internal void RemoveChild (Transform child) {
			children.Remove (child);
		}

		internal IEnumerable<Transform> Children () {
			return children;
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Scale (parentTransform.lossyScale, localScale); }
		}

		static Vector3 Scale (Vector3 a, Vector3 b) {
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public Vector3 right {
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation (Vector3.right, value); }
		}

		public Vector3 up {
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation (Vector3.up, value); }
		}

		/// <summary>
		/// There is no setter here; Unity's setter turns the transform to face along the value.
		/// </summary>
		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public Vector3 TransformPoint (Vector3 point) {
			return position + rotation * Scale (lossyScale, point);
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 scale = lossyScale;
			Vector3 local = Quaternion.Inverse (rotation) * (point - position);
			return new Vector3 (scale.x == 0 ? 0 : local.x / scale.x, scale.y == 0 ? 0 : local.y / scale.y, scale.z == 0 ? 0 : local.z / scale.z);
		}

		public void Translate (Vector3 translation) {
			Translate (translation, Space.Self);
		}

		public void Translate (Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Translate (float x, float y, float z) {
			Translate (new Vector3 (x, y, z));
		}

		public void Rotate (Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler (eulers);
		}

		public void Rotate (float x, float y, float z) {
			Rotate (new Vector3 (x, y, z));
		}

		public Transform Find (string path) {
			Transform current = this;
			foreach (string part in path.Split ('/')) {
				current = current.children.FirstOrDefault (c => c.name == part);
				if (current == null)
					return null;
			}
			return current;
		}

		[System.Obsolete ("FindChild has been deprecated. Use Find instead.")]
		public Transform FindChild (string path) {
			return Find (path);
		}

		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}

		public new T GetComponentInChildren<T> () {
			return GetComponentsInChildren<T> (false).FirstOrDefault ();
		}

		public new T[] GetComponentsInChildren<T> () {
			return GetComponentsInChildren<T> (false);
		}

		public new T[] GetComponentsInChildren<T> (bool includeInactive) {
			List<T> found = new List<T> ();
			Collect (found, includeInactive);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found, bool includeInactive) {
			if (!includeInactive && !gameObject.activeInHierarchy)
				return;
			found.AddRange (gameObject.GetComponents<T> ());
			foreach (Transform child in children)
				child.Collect (found, includeInactive);
		}

		public new T GetComponentInParent<T> () {
			for (Transform t = this; t != null; t = t.parentTransform) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null)
					return c;
			}
			return default (T);
		}
	}
}
