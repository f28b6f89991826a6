// Stand-in for UnityEngine.Coroutine: a running routine with its stack of nested routines and what it waits for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal double resumeAt;
		internal int resumeFrame;
		internal bool waitFixed;
		internal Coroutine waitFor;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine, string methodName) {
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
			stack.Push (routine);
		}
	}
}
