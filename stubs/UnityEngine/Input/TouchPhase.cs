// Stand-in for UnityEngine.TouchPhase: where a finger's touch is in its life, in Unity's order.
namespace UnityEngine {
	public enum TouchPhase {
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}
}
