// Stand-in for Rewired.ReInput: the plug-in's entry point, giving the players and the controllers.
namespace Rewired {
	public static class ReInput {
		static readonly PlayerHelper playerHelper = new PlayerHelper ();
		static readonly ControllerHelper controllerHelper = new ControllerHelper ();

		public static PlayerHelper players {
			get { return playerHelper; }
		}

		public static ControllerHelper controllers {
			get { return controllerHelper; }
		}
	}
}
