// Stand-in for UnityEngine.Behaviour: a component that can be switched on and off.
namespace UnityEngine {
	public class Behaviour : Component {
		bool enabledFlag = true;

		public bool enabled {
			get { return enabledFlag; }
			set {
				if (value == enabledFlag)
					return;
				enabledFlag = value;
				EngineHost.EnabledChanged (this);
			}
		}

		public bool isActiveAndEnabled {
			get { return enabledFlag && gameObject.activeInHierarchy; }
		}
	}
}
