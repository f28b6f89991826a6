// Part of the engine stand-in: calls script methods by name, as Unity's SendMessage, Invoke and the loop's messages do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	static class Messenger {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]> ();

		static MethodInfo[] Methods (Type type, string name) {
			if (!cache.TryGetValue ((type, name), out MethodInfo[] found)) {
				List<MethodInfo> list = new List<MethodInfo> ();
				for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType)
					list.AddRange (t.GetMethods (Flags).Where (m => m.Name == name && m.GetParameters ().Length <= 1 && !m.IsGenericMethod));
				found = list.ToArray ();
				cache[(type, name)] = found;
			}
			return found;
		}

		internal static bool Has (MonoBehaviour target, string name) {
			return Methods (target.GetType (), name).Length > 0;
		}

		static MethodInfo Pick (MethodInfo[] methods, object value, bool hasValue) {
			if (hasValue) {
				foreach (MethodInfo m in methods) {
					ParameterInfo[] p = m.GetParameters ();
					if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType (value)))
						return m;
				}
			}
			return methods.FirstOrDefault (m => m.GetParameters ().Length == 0) ?? methods.FirstOrDefault ();
		}

		// Calls the method and returns what it returned; logs what it threw, as Unity does, and goes on.
		internal static object Call (MonoBehaviour target, string name, object value, bool hasValue) {
			MethodInfo[] methods = Methods (target.GetType (), name);
			// A missing method returns null with no log; Unity logs an error when Invoke or
			// StartCoroutine names one.
			if (methods.Length == 0)
				return null;
			MethodInfo method = Pick (methods, value, hasValue);
			object[] args = new object[0];
			if (method.GetParameters ().Length == 1) {
				Type wanted = method.GetParameters ()[0].ParameterType;
				if (!hasValue || (value != null && !wanted.IsInstanceOfType (value))) {
					Debug.LogError ("Failed to call function " + name + " of class " + target.GetType ().Name + ": the function needs a " + wanted.Name);
					return null;
				}
				args = new object[] { value };
			}
			try {
				return method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
				return null;
			}
		}

		static bool Deliver (GameObject go, string name, object value, bool hasValue) {
			bool received = false;
			if (go == null || !go.activeInHierarchy)
				return false;
			foreach (Component c in go.components.ToList ()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || !Has (mb, name))
					continue;
				received = true;
				object result = Call (mb, name, value, hasValue);
				if (result is IEnumerator routine && !mb.destroyed)
					EngineHost.StartCoroutine (mb, routine, name);
			}
			return received;
		}

		static void Report (GameObject go, string name, bool received, SendMessageOptions options) {
			if (!received && options == SendMessageOptions.RequireReceiver && go != null && go.activeInHierarchy)
				Debug.LogError ("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		internal static void Send (GameObject go, string name, object value, bool hasValue, SendMessageOptions options) {
			Report (go, name, Deliver (go, name, value, hasValue), options);
		}

		internal static void SendUpwards (GameObject go, string name, object value, bool hasValue, SendMessageOptions options) {
			bool received = false;
			for (Transform t = go.transform; t != null; t = t.parent)
				received |= Deliver (t.gameObject, name, value, hasValue);
			Report (go, name, received, options);
		}

		internal static void Broadcast (GameObject go, string name, object value, bool hasValue, SendMessageOptions options) {
			bool received = false;
			foreach (Transform t in go.GetComponentsInChildren<Transform> ())
				received |= Deliver (t.gameObject, name, value, hasValue);
			Report (go, name, received, options);
		}
	}
}
