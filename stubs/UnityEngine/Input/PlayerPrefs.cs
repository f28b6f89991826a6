// Stand-in for UnityEngine.PlayerPrefs: saved int/float/string values by key, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine {
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		// A key saved as another type reads as the default, as in Unity.
		static T Get<T> (string key, T defaultValue) {
			object value;
			if (key != null && values.TryGetValue (key, out value) && value is T typed)
				return typed;
			return defaultValue;
		}

		static void Set (string key, object value) {
			if (key == null)
				throw new System.ArgumentNullException ("key");
			values[key] = value;
		}

		public static int GetInt (string key) {
			return Get (key, 0);
		}

		public static int GetInt (string key, int defaultValue) {
			return Get (key, defaultValue);
		}

		public static void SetInt (string key, int value) {
			Set (key, value);
		}

		public static float GetFloat (string key) {
			return Get (key, 0f);
		}

		public static float GetFloat (string key, float defaultValue) {
			return Get (key, defaultValue);
		}

		public static void SetFloat (string key, float value) {
			Set (key, value);
		}

		public static string GetString (string key) {
			return Get (key, "");
		}

		public static string GetString (string key, string defaultValue) {
			return Get (key, defaultValue);
		}

		public static void SetString (string key, string value) {
			Set (key, value ?? "");
		}

		public static bool HasKey (string key) {
			return key != null && values.ContainsKey (key);
		}

		public static void DeleteKey (string key) {
			if (key != null)
				values.Remove (key);
		}

		public static void DeleteAll () {
			values.Clear ();
		}

		// The values live in memory only, so there is nothing to write out.
		public static void Save () {
		}
	}
}
