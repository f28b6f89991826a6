// Stand-in for UnityEngine.RuntimeAnimatorController: the state machine an Animator runs (only its identity is kept).
namespace UnityEngine {
	public class RuntimeAnimatorController : Object {
		protected RuntimeAnimatorController () {
		}
	}
}
