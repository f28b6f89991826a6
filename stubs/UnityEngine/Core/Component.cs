// Stand-in for UnityEngine.Component: a part of a GameObject, with the GameObject's shortcuts.
using System;

namespace UnityEngine {
	public class Component : Object {
		GameObject owner;

		internal virtual void AttachTo (GameObject go) {
			owner = go;
		}

		public GameObject gameObject {
			get { return owner; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public override string name {
			get { return owner == null ? base.name : owner.name; }
			set { if (owner == null) base.name = value; else owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public bool CompareTag (string t) {
			return owner.tag == t;
		}

		public Component GetComponent (Type type) {
			return owner.GetComponent (type);
		}

		public T GetComponent<T> () {
			return owner.GetComponent<T> ();
		}

		public Component GetComponent (string type) {
			return owner.GetComponent (type);
		}

		public T[] GetComponents<T> () {
			return owner.GetComponents<T> ();
		}

		public T GetComponentInChildren<T> () {
			return owner.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () {
			return owner.GetComponentsInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive) {
			return owner.GetComponentsInChildren<T> (includeInactive);
		}

		public T GetComponentInParent<T> () {
			return owner.GetComponentInParent<T> ();
		}

		public void SendMessage (string methodName) {
			owner.SendMessage (methodName);
		}

		public void SendMessage (string methodName, object value) {
			owner.SendMessage (methodName, value);
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			owner.SendMessage (methodName, options);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			owner.SendMessage (methodName, value, options);
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			owner.SendMessageUpwards (methodName, value, options);
		}

		public void BroadcastMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			owner.BroadcastMessage (methodName, value, options);
		}

		// The engine's own components (sound, say) hear here what a script hears as OnEnable and OnDisable.
		internal virtual void HostEnabled () {
		}

		internal virtual void HostDisabled () {
		}

		internal override void DestroyNow () {
			if (destroyed)
				return;
			// Destroying a Transform here destroys its whole GameObject, unlike Unity, which will
			// not destroy a Transform and logs an error that the GameObject should be destroyed
			// instead.
			if (this is Transform && !owner.dying) {
				owner.DestroyNow ();
				return;
			}
			EngineHost.ComponentDestroyed (this, !owner.dying);
			destroyed = true;
			if (!owner.dying)
				owner.components.Remove (this);
		}
	}
}
