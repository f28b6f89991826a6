// Stand-in for UnityEngine.UI.Selectable: a UI control with state tints and sprites, which can be made non-interactable.
namespace UnityEngine.UI {
	public class Selectable : Behaviour {
		// Unity's default tints: white, highlighted 245/255 grey.
		public ColorBlock colors = new ColorBlock {
			normalColor = Color.white,
			highlightedColor = new Color (245f / 255f, 245f / 255f, 245f / 255f, 1f)
		};
		public SpriteState spriteState;
		public bool interactable = true;
	}
}
