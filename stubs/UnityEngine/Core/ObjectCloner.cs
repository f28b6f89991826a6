// Part of the engine stand-in: Instantiate's copy of a hierarchy, with each component's serialized fields,
// references into the copied hierarchy pointing at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	static class ObjectCloner {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		// The engine's own bookkeeping, which a copy gets anew.
		static readonly string[] bookkeeping = { "owner", "destroyed", "instanceId", "objectName", "awakened", "started", "parentTransform", "children" };

		internal static GameObject CloneHierarchy (GameObject source, Transform parent, Vector3? position, Quaternion? rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<(Component from, Component to)> pairs = new List<(Component, Component)> ();
			GameObject clone = CopyTree (source, map, pairs);
			foreach (var pair in pairs)
				CopyFields (pair.from, pair.to, map);
			clone.name = source.name + "(Clone)";
			if (parent != null) {
				clone.transform.parentTransform = parent;
				parent.children.Add (clone.transform);
			}
			if (position.HasValue) {
				clone.transform.position = position.Value;
				clone.transform.rotation = rotation.Value;
			}
			EngineHost.Instantiated (clone);
			return clone;
		}

		static GameObject CopyTree (GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs) {
			GameObject copy = new GameObject (source.name, false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			foreach (Component c in source.components.Where (c => !c.destroyed)) {
				Component to = copy.AddComponentInternal (c.GetType ());
				map[c] = to;
				pairs.Add ((c, to));
			}
			foreach (Transform child in source.transform.Children ()) {
				GameObject childCopy = CopyTree (child.gameObject, map, pairs);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add (childCopy.transform);
			}
			return copy;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType (); t != typeof (Object); t = t.BaseType) {
				bool engine = t.Assembly == typeof (Object).Assembly;
				foreach (FieldInfo f in t.GetFields (Flags)) {
					if (f.IsLiteral || bookkeeping.Contains (f.Name) && engine)
						continue;
					// Any public field is copied, even one of a type Unity does not serialize,
					// which Unity would leave at its new default.
					if (!engine && (f.IsDefined (typeof (NonSerializedAttribute)) || f.IsInitOnly || !f.IsPublic && f.GetCustomAttribute<SerializeField> () == null))
						continue;
					f.SetValue (to, Remap (f.GetValue (from), map));
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			if (value is Object o)
				return map.TryGetValue (o, out Object mapped) ? mapped : o;
			if (value is Array array) {
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType ().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list)
					copy.Add (Remap (item, map));
				return copy;
			}
			if (value is ICollection && value.GetType ().IsGenericType)
				return Activator.CreateInstance (value.GetType (), value);
			// Other reference values, such as an instance of a [Serializable] class, are shared
			// with the original here, while Unity's copy gets its own deep copy.
			return value;
		}
	}
}
