// Stand-in for UnityEngine.AnimationClip: a named animation (no curves are kept).
namespace UnityEngine {
	public class AnimationClip : Object {
	}
}
