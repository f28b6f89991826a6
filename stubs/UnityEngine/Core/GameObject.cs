// Stand-in for UnityEngine.GameObject: components, tag and layer, activation and the Find family.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		internal bool isPrefab;
		internal bool dying;
		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name) : this (name, new Type[0]) {
		}

		public GameObject (string name, params Type[] components) {
			this.name = name;
			Type transformType = components.FirstOrDefault (t => typeof (Transform).IsAssignableFrom (t)) ?? typeof (Transform);
			AddComponentInternal (transformType);
			EngineHost.Register (this);
			foreach (Type t in components.Where (t => t != transformType))
				AddComponent (t);
		}

		internal GameObject (string name, bool registered) {
			this.name = name;
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return activeSelfFlag; }
		}

		public bool activeInHierarchy {
			get {
				if (destroyed || !activeSelfFlag)
					return false;
				Transform parent = transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public bool CompareTag (string t) {
			return tag == t;
		}

		public void SetActive (bool value) {
			if (value == activeSelfFlag || destroyed)
				return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			if (before != activeInHierarchy)
				EngineHost.ActiveChanged (this, !before);
		}

		internal Component AddComponentInternal (Type type) {
			Component c = (Component)Activator.CreateInstance (type, true);
			c.AttachTo (this);
			// Any Transform type added after the first one replaces it here, a plain Transform
			// too, while Unity refuses to add a second plain Transform and logs an error.
			if (c is Transform replacement && components.Count > 0) {
				// A RectTransform takes the place of the plain Transform, as in Unity.
				Transform old = transform;
				replacement.localPosition = old.localPosition;
				replacement.localRotation = old.localRotation;
				replacement.localScale = old.localScale;
				replacement.parentTransform = old.parentTransform;
				replacement.children.AddRange (old.children);
				foreach (Transform child in old.children)
					child.parentTransform = replacement;
				if (old.parentTransform != null)
					old.parentTransform.children[old.parentTransform.children.IndexOf (old)] = replacement;
				components[0] = replacement;
				return replacement;
			}
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Types named by RequireComponent on the new component are not added here, unlike Unity,
		/// which adds any required component that is missing along with it.
		/// </summary>
		public Component AddComponent (Type type) {
			Component c = AddComponentInternal (type);
			EngineHost.ComponentAdded (c);
			return c;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault (c => type.IsInstanceOfType (c) && !c.destroyed);
		}

		public T GetComponent<T> () {
			return (T)(object)GetComponent (typeof (T));
		}

		public Component GetComponent (string type) {
			return components.FirstOrDefault (c => c.GetType ().Name == type && !c.destroyed);
		}

		public T[] GetComponents<T> () {
			return components.Where (c => c is T && !c.destroyed).Cast<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> () {
			return transform.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () {
			return transform.GetComponentsInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive) {
			return transform.GetComponentsInChildren<T> (includeInactive);
		}

		public T GetComponentInParent<T> () {
			return transform.GetComponentInParent<T> ();
		}

		public void SendMessage (string methodName) {
			Messenger.Send (this, methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, object value) {
			Messenger.Send (this, methodName, value, true, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			Messenger.Send (this, methodName, null, false, options);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			Messenger.Send (this, methodName, value, true, options);
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Messenger.SendUpwards (this, methodName, value, value != null, options);
		}

		public void BroadcastMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Messenger.Broadcast (this, methodName, value, value != null, options);
		}

		public static GameObject Find (string name) {
			if (name.Contains ("/")) {
				string[] parts = name.TrimStart ('/').Split ('/');
				GameObject root = Find (parts[0]);
				Transform t = root == null ? null : root.transform.Find (string.Join ("/", parts.Skip (1)));
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return EngineHost.SceneObjects ().FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectWithTag (tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return EngineHost.SceneObjects ().FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return EngineHost.SceneObjects ().Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		internal override void DestroyNow () {
			if (destroyed)
				return;
			foreach (Transform child in transform.Children ().ToList ())
				child.gameObject.DestroyNow ();
			if (activeInHierarchy)
				EngineHost.ActiveChanged (this, false);
			dying = true;
			foreach (Component c in components.ToList ())
				c.DestroyNow ();
			destroyed = true;
			if (transform.parent != null)
				transform.parent.RemoveChild (transform);
			EngineHost.Unregister (this);
		}
	}
}
