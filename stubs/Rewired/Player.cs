// Stand-in for Rewired.Player: one player's actions, each read from UnityEngine.Input's virtual button or axis of the action's name.
namespace Rewired {
	public sealed class Player {
		readonly int playerId;
		readonly PlayerControllerHelper controllerHelper;

		internal Player (int id) {
			playerId = id;
			controllerHelper = new PlayerControllerHelper (this);
		}

		public int id {
			get { return playerId; }
		}

		public PlayerControllerHelper controllers {
			get { return controllerHelper; }
		}

		// Every player reads the same Input names; the co-op player's actions have their own names ("Fire2", "Horizontal2").
		public bool GetButton (string actionName) {
			return UnityEngine.Input.GetButton (actionName);
		}

		public bool GetButtonDown (string actionName) {
			return UnityEngine.Input.GetButtonDown (actionName);
		}

		public bool GetButtonUp (string actionName) {
			return UnityEngine.Input.GetButtonUp (actionName);
		}

		public float GetAxis (string actionName) {
			return UnityEngine.Input.GetAxis (actionName);
		}

		public float GetAxisRaw (string actionName) {
			return UnityEngine.Input.GetAxisRaw (actionName);
		}
	}
}
