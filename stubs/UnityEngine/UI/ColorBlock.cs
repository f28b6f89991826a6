// Stand-in for UnityEngine.UI.ColorBlock: the tints a Selectable takes in its states.
namespace UnityEngine.UI {
	public struct ColorBlock {
		public Color normalColor;
		public Color highlightedColor;
	}
}
