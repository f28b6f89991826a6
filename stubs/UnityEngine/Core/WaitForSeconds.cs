// Stand-in for UnityEngine.WaitForSeconds: resumes a coroutine after that many seconds of scaled time.
namespace UnityEngine {
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
