// Stand-in for UnityEngine.Renderer: whether an object is drawn and in which order (state only; nothing is drawn).
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
	}
}
