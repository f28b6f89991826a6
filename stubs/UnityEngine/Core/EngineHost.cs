// Part of the engine stand-in: the host's side of Unity, i.e. the live objects, the frame loop with its
// messages, Invokes and coroutines, delayed destroys and the scenes that the host registers by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	/// <summary>
	/// Keeps the live objects and runs one Unity-style frame at a time: Start, fixed steps with
	/// FixedUpdate, 2D physics and fixed-step coroutines, then Update, due Invokes, other
	/// coroutines, LateUpdate, OnGUI, due destroys, the input's next frame and any scene requested
	/// during the frame. Scene builders run inside Build, which collects the objects registered
	/// meanwhile and wakes them only when the outermost builder returns, so fields set after
	/// creation are in place before Awake and OnEnable. LoadScene destroys the root objects not
	/// kept on load, marks the level's start time and builds the registered scene. A coroutine runs
	/// as a stack of nested enumerators, each step going on to its next yield.
	/// </summary>
	public static class EngineHost {
		class InvokeEntry {
			public MonoBehaviour target;
			public string method;
			public double time;
			public float repeat;
		}

		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<(Object obj, double time)> destroys = new List<(Object, double)> ();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		static readonly List<GameObject> built = new List<GameObject> ();
		static int building;
		static string pendingScene;

		// What Debug.Log and its kin printed, for the host and the tests to read.
		public static readonly List<string> log = new List<string> ();

		// Set by Application.Quit: the host's loop ends.
		public static bool quitRequested;

		public static string activeScene { get; private set; } = "";

		// The scenes that the game may load, in build order (the index is LoadScene's int).
		public static void RegisterScene (string name, Action build) {
			scenes.RemoveAll (s => s.name == name);
			scenes.Add ((name, build));
		}

		internal static int SceneIndex (string name) {
			return scenes.FindIndex (s => s.name == name);
		}

		internal static string SceneName (int index) {
			return index >= 0 && index < scenes.Count ? scenes[index].name : null;
		}

		internal static void RequestScene (string name) {
			if (SceneIndex (name) < 0) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingScene = name;
		}

		// Loads a registered scene at once: ends the current one and builds the next.
		public static void LoadScene (string name) {
			int index = SceneIndex (name);
			if (index < 0)
				throw new ArgumentException ("No builder registered for scene " + name);
			pendingScene = null;
			foreach (GameObject go in objects.Where (g => g.transform.parent == null && !g.keepOnLoad).ToList ())
				go.DestroyNow ();
			activeScene = name;
			Time.levelStart = Time.now;
			Build (scenes[index].build);
		}

		// Runs a builder that creates objects and sets their fields, then wakes them as a scene load does.
		public static void Build (Action build) {
			building++;
			try {
				build ();
			} finally {
				building--;
			}
			if (building > 0)
				return;
			List<GameObject> toWake = built.ToList ();
			built.Clear ();
			foreach (GameObject go in toWake)
				if (!go.destroyed && !go.isPrefab && go.activeInHierarchy)
					foreach (Component c in go.components.ToList ())
						Wake (c);
		}

		// Marks an object as an asset (a prefab): not in the scene, found by no search, run by no loop.
		public static GameObject MakePrefab (GameObject go) {
			foreach (Transform t in go.GetComponentsInChildren<Transform> (true)) {
				t.gameObject.isPrefab = true;
				t.gameObject.keepOnLoad = true;
				objects.Remove (t.gameObject);
			}
			return go;
		}

		internal static void Register (GameObject go) {
			objects.Add (go);
			if (building > 0)
				built.Add (go);
		}

		internal static void Instantiated (GameObject root) {
			foreach (Transform t in root.GetComponentsInChildren<Transform> (true))
				Register (t.gameObject);
			// While a builder runs, Awake and OnEnable of instantiated objects wait until Build
			// ends, unlike Unity, where Instantiate runs them before returning.
			if (building == 0 && root.activeInHierarchy)
				foreach (GameObject g in Hierarchy (root))
					foreach (Component c in g.components.ToList ())
						Wake (c);
		}

		internal static void Unregister (GameObject go) {
			objects.Remove (go);
		}

		public static IEnumerable<GameObject> SceneObjects () {
			return objects.Where (g => !g.destroyed).ToList ();
		}

		static void Wake (Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) {
				if (c is Behaviour b && b.enabled && !c.destroyed)
					c.HostEnabled ();
				return;
			}
			if (mb.destroyed || mb.awakened)
				return;
			mb.awakened = true;
			Message (mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				Message (mb, "OnEnable");
		}

		static void Message (MonoBehaviour mb, string name) {
			if (!Messenger.Has (mb, name))
				return;
			object result = Messenger.Call (mb, name, null, false);
			if (result is IEnumerator routine && !mb.destroyed && mb.gameObject.activeInHierarchy)
				StartCoroutine (mb, routine, name);
		}

		internal static void ComponentAdded (Component c) {
			// A component added while building is not woken here, whereas Unity's AddComponent
			// calls Awake at once.
			if (building == 0 && !c.gameObject.isPrefab && c.gameObject.activeInHierarchy)
				Wake (c);
		}

		internal static void ActiveChanged (GameObject go, bool nowActive) {
			if (go.isPrefab || (building > 0 && nowActive))
				return;
			foreach (GameObject g in Hierarchy (go)) {
				foreach (Component c in g.components.ToList ()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null && c is Behaviour b && b.enabled) {
						if (nowActive)
							c.HostEnabled ();
						else
							c.HostDisabled ();
					}
					if (mb == null || mb.destroyed)
						continue;
					if (nowActive) {
						if (!mb.awakened)
							Wake (mb);
						else if (mb.enabled)
							Message (mb, "OnEnable");
					} else if (mb.awakened) {
						StopCoroutines (mb, co => true);
						if (mb.enabled)
							Message (mb, "OnDisable");
					}
				}
			}
		}

		// The object and those of its descendants whose own flag is on.
		static IEnumerable<GameObject> Hierarchy (GameObject go) {
			yield return go;
			foreach (Transform child in go.transform.Children ().ToList ())
				if (child.gameObject.activeSelf)
					foreach (GameObject g in Hierarchy (child.gameObject))
						yield return g;
		}

		internal static void EnabledChanged (Behaviour b) {
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null && building == 0 && !b.gameObject.isPrefab && b.gameObject.activeInHierarchy) {
				if (b.enabled)
					b.HostEnabled ();
				else
					b.HostDisabled ();
			}
			if (mb == null || !mb.awakened || !mb.gameObject.activeInHierarchy)
				return;
			Message (mb, mb.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void ComponentDestroyed (Component c, bool sendDisable) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
				return;
			StopCoroutines (mb, co => true);
			invokes.RemoveAll (i => i.target == mb);
			if (!mb.awakened)
				return;
			if (sendDisable && mb.enabled && mb.gameObject.activeInHierarchy)
				Message (mb, "OnDisable");
			Message (mb, "OnDestroy");
		}

		internal static void ScheduleDestroy (Object obj, float delay) {
			destroys.Add ((obj, Time.now + delay));
		}

		internal static void AddInvoke (MonoBehaviour target, string method, float delay, float repeat) {
			invokes.Add (new InvokeEntry { target = target, method = method, time = Time.now + delay, repeat = repeat });
		}

		internal static void CancelInvokes (MonoBehaviour target, string method) {
			invokes.RemoveAll (i => i.target == target && (method == null || i.method == method));
		}

		internal static bool IsInvoking (MonoBehaviour target, string method) {
			return invokes.Any (i => i.target == target && (method == null || i.method == method));
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string methodName) {
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine (owner, routine, methodName);
			coroutines.Add (co);
			Step (co);
			return co;
		}

		internal static void StopCoroutines (MonoBehaviour owner, Func<Coroutine, bool> which) {
			foreach (Coroutine co in coroutines.Where (c => c.owner == owner && which (c)).ToList ()) {
				co.done = true;
				coroutines.Remove (co);
			}
		}

		// Runs the routine up to its next yield and notes what it waits for.
		static void Step (Coroutine co) {
			co.waitFixed = false;
			co.waitFor = null;
			while (!co.done) {
				if (co.stack.Count == 0) {
					co.done = true;
					break;
				}
				IEnumerator top = co.stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					Debug.LogException (e);
					co.done = true;
					break;
				}
				if (!more) {
					co.stack.Pop ();
					continue;
				}
				object y = top.Current;
				co.resumeAt = Time.now;
				co.resumeFrame = Time.frameCount + 1;
				if (y is WaitForSeconds wait)
					co.resumeAt = Time.now + wait.seconds;
				else if (y is WaitForFixedUpdate)
					co.waitFixed = true;
				else if (y is Coroutine other) {
					if (other.done)
						continue;
					co.waitFor = other;
				} else if (y is IEnumerator nested) {
					co.stack.Push (nested);
					continue;
				}
				return;
			}
			coroutines.Remove (co);
		}

		static void ResumeCoroutines (bool afterFixedStep) {
			foreach (Coroutine co in coroutines.ToList ()) {
				if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
					continue;
				bool due = afterFixedStep ? co.waitFixed : !co.waitFixed && (co.waitFor == null || co.waitFor.done) && co.resumeFrame <= Time.frameCount && co.resumeAt <= Time.now + 1e-6;
				if (due)
					Step (co);
			}
		}

		static List<MonoBehaviour> Running () {
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToList ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.enabled && mb.awakened && !mb.destroyed)
							list.Add (mb);
			return list;
		}

		static void Broadcast (string message) {
			foreach (MonoBehaviour mb in Running ())
				if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && Messenger.Has (mb, message)) {
					if (message == "OnGUI")
						GUI.BeginOnGUI ();
					Message (mb, message);
				}
		}

		static void RunStarts () {
			foreach (MonoBehaviour mb in Running ())
				if (!mb.started && !mb.destroyed) {
					mb.started = true;
					Message (mb, "Start");
				}
		}

		// One frame of the game, as Unity runs it.
		public static void Frame () {
			Time.BeginFrame ();
			RunStarts ();
			while (Time.NextFixedStep ()) {
				Broadcast ("FixedUpdate");
				Physics2D.Simulate (Time.fixedDeltaTime);
				ResumeCoroutines (true);
			}
			Time.EndFixedSteps ();
			RunStarts ();
			Broadcast ("Update");
			RunInvokes ();
			ResumeCoroutines (false);
			Broadcast ("LateUpdate");
			Broadcast ("OnGUI");
			RunDestroys ();
			Input.NextFrame ();
			if (pendingScene != null)
				LoadScene (pendingScene);
		}

		// Runs frames for that many seconds of unscaled time.
		public static void RunSeconds (float seconds) {
			int frames = (int)Math.Round (seconds / Time.frameStep);
			for (int i = 0; i < frames && !quitRequested; i++)
				Frame ();
		}

		static void RunInvokes () {
			foreach (InvokeEntry entry in invokes.OrderBy (i => i.time).ToList ()) {
				if (!invokes.Contains (entry) || entry.time > Time.now + 1e-6)
					continue;
				if (entry.target.destroyed) {
					invokes.Remove (entry);
					continue;
				}
				if (entry.repeat > 0)
					entry.time += entry.repeat;
				else
					invokes.Remove (entry);
				Messenger.Call (entry.target, entry.method, null, false);
			}
		}

		static void RunDestroys () {
			foreach (var d in destroys.Where (d => d.time <= Time.now + 1e-6).ToList ()) {
				destroys.Remove (d);
				if (d.obj)
					d.obj.DestroyNow ();
			}
		}

		// Ends everything: objects, prefabs, scenes, timers, input and saved prefs, and starts the random numbers
		// from one seed, so that each test runs the same way every time.
		public static void Reset () {
			foreach (GameObject go in objects.ToList ())
				if (go.transform.parent == null)
					go.DestroyNow ();
			objects.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			scenes.Clear ();
			built.Clear ();
			building = 0;
			pendingScene = null;
			activeScene = "";
			quitRequested = false;
			log.Clear ();
			Time.Reset ();
			GUI.Clear ();
			Input.Clear ();
			PlayerPrefs.DeleteAll ();
			AudioListener.volume = 1f;
			Random.InitState (0);
		}
	}
}
