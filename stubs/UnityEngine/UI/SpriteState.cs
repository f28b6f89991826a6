// Stand-in for UnityEngine.UI.SpriteState: the sprites a Selectable swaps to in its states.
namespace UnityEngine.UI {
	public struct SpriteState {
		public Sprite highlightedSprite;
		public Sprite pressedSprite;
	}
}
