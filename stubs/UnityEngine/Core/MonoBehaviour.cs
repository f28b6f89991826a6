// Stand-in for UnityEngine.MonoBehaviour: the scripts' base class, with Invoke and coroutines run by the host's loop.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awakened;
		internal bool started;

		public void Invoke (string methodName, float time) {
			EngineHost.AddInvoke (this, methodName, time, -1f);
		}

		/// <summary>
		/// A negative repeatRate gives one call here; Unity throws for it.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			EngineHost.AddInvoke (this, methodName, time, repeatRate);
		}

		public void CancelInvoke () {
			EngineHost.CancelInvokes (this, null);
		}

		public void CancelInvoke (string methodName) {
			EngineHost.CancelInvokes (this, methodName);
		}

		public bool IsInvoking () {
			return EngineHost.IsInvoking (this, null);
		}

		public bool IsInvoking (string methodName) {
			return EngineHost.IsInvoking (this, methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			return EngineHost.StartCoroutine (this, routine, null);
		}

		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine (methodName, null);
		}

		public Coroutine StartCoroutine (string methodName, object value) {
			IEnumerator routine = (IEnumerator)Messenger.Call (this, methodName, value, value != null);
			return routine == null ? null : EngineHost.StartCoroutine (this, routine, methodName);
		}

		public void StopCoroutine (string methodName) {
			EngineHost.StopCoroutines (this, c => c.methodName == methodName);
		}

		public void StopCoroutine (IEnumerator routine) {
			EngineHost.StopCoroutines (this, c => c.routine == routine);
		}

		public void StopCoroutine (Coroutine routine) {
			EngineHost.StopCoroutines (this, c => c == routine);
		}

		public void StopAllCoroutines () {
			EngineHost.StopCoroutines (this, c => true);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}
}
