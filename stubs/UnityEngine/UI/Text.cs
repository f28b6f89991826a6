// Stand-in for UnityEngine.UI.Text: a UI element that shows a string (state only).
namespace UnityEngine.UI {
	public class Text : Graphic {
		public string text = "";
	}
}
