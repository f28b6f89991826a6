// Stand-in for UnityEngine.Event: the GUI event being handled; its mousePosition is the mouse in GUI space
// (top-left origin, y down) through the inverse of GUI.matrix, as Unity gives it.
namespace UnityEngine {
	public sealed class Event {
		public Vector2 mousePosition;

		/// <summary>
		/// Never null here; Unity gives null outside OnGUI.
		/// </summary>
		public static Event current {
			get {
				Vector3 mouse = Input.mousePosition;
				Vector3 gui = GUI.matrix.inverse.MultiplyPoint3x4 (new Vector3 (mouse.x, Screen.height - mouse.y, 0f));
				return new Event { mousePosition = new Vector2 (gui.x, gui.y) };
			}
		}
	}
}
