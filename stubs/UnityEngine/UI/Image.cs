// Stand-in for UnityEngine.UI.Image: a UI element that shows a sprite (state only).
namespace UnityEngine.UI {
	public class Image : Graphic {
		public Sprite sprite;
	}
}
