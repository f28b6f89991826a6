// Stand-in for UnityEngine.Debug: messages go to the console and to EngineHost.log; drawing is a no-op.
using System;

namespace UnityEngine {
	/// <summary>
	/// Prefixes each message by kind, stores and prints it; the context argument is ignored.
	/// </summary>
	public static class Debug {
		static void Write (string kind, object message) {
			string line = kind + message;
			EngineHost.log.Add (line);
			Console.WriteLine (line);
		}

		public static void Log (object message) {
			Write ("", message);
		}

		public static void Log (object message, Object context) {
			Write ("", message);
		}

		public static void LogWarning (object message) {
			Write ("Warning: ", message);
		}

		public static void LogError (object message) {
			Write ("Error: ", message);
		}

		public static void LogException (Exception exception) {
			Write ("Exception: ", exception);
		}

		public static void DrawLine (Vector3 start, Vector3 end) {
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color) {
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration) {
		}
	}
}
