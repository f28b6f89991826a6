// Stand-in for UnityEngine.Touch: one finger on the screen (which finger, where, in which phase); the host fills it in.
namespace UnityEngine {
	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}
}
