// Stand-in for UnityEngine.SpriteRenderer: the sprite an object shows, its tint and horizontal flip (state only).
namespace UnityEngine {
	public sealed class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}
}
