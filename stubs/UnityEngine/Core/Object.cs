// Stand-in for UnityEngine.Object: a destroyed object compares equal to null; Instantiate, Destroy and the Find family.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int nextId = 1;
		readonly int instanceId = nextId++;
		internal bool destroyed;
		string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public int GetInstanceID () {
			return instanceId;
		}

		public override string ToString () {
			return name + " (" + GetType ().Name + ")";
		}

		static bool IsNull (Object o) {
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object o ? this == o : other == null && IsNull (this);
		}

		public override int GetHashCode () {
			return instanceId;
		}

		public static implicit operator bool (Object o) {
			return !IsNull (o);
		}

		public static void Destroy (Object obj) {
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t) {
			if (IsNull (obj))
				return;
			EngineHost.ScheduleDestroy (obj, t);
		}

		public static void DestroyImmediate (Object obj) {
			if (!IsNull (obj))
				obj.DestroyNow ();
		}

		internal virtual void DestroyNow () {
			destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// For an object under a parent, this marks the root of its hierarchy, unlike Unity,
			// which only accepts root objects and warns for the others.
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T> (T original) where T : Object {
			return (T)Clone (original, null, null, null);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Clone (original, position, rotation, null);
		}

		public static T Instantiate<T> (T original, Transform parent) where T : Object {
			return (T)Clone (original, null, null, parent);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object {
			return (T)Clone (original, position, rotation, parent);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Clone (original, position, rotation, null);
		}

		static Object Clone (Object original, Vector3? position, Quaternion? rotation, Transform parent) {
			if (IsNull (original))
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				// This is a shallow member copy that keeps the original's instance id and shares
				// its reference fields, while Unity gives the copy a new instance id and copies
				// its serialized data.
				Object copy = (Object)original.MemberwiseClone ();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject clone = ObjectCloner.CloneHierarchy (source, parent, position, rotation);
			if (original is GameObject)
				return clone;
			return clone.GetComponent (original.GetType ());
		}

		public static T FindObjectOfType<T> () where T : Object {
			return (T)FindObjectOfType (typeof (T));
		}

		public static Object FindObjectOfType (Type type) {
			return FindObjectsOfType (type).Cast<Object> ().FirstOrDefault ();
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return (T[])FindObjectsOfType (typeof (T));
		}

		public static Object[] FindObjectsOfType (Type type) {
			List<Object> found = new List<Object> ();
			foreach (GameObject go in EngineHost.SceneObjects ()) {
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType (go))
					found.Add (go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType (c))
						found.Add (c);
			}
			Array result = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue (found[i], i);
			return (Object[])result;
		}
	}
}
