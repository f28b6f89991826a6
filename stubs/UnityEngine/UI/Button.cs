// Stand-in for UnityEngine.UI.Button: a Selectable whose onClick the host invokes for a click.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Button : Selectable {
		public UnityEvent onClick = new UnityEvent ();
	}
}
