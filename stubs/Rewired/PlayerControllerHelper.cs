// Stand-in for Rewired.Player.ControllerHelper (player.controllers): the joysticks assigned to one player.
using System.Collections.Generic;
using System.Linq;

namespace Rewired {
	public sealed class PlayerControllerHelper {
		readonly Player player;

		internal PlayerControllerHelper (Player owner) {
			player = owner;
		}

		// Rewired's auto-assignment gives joystick i to player i.
		public IList<Joystick> Joysticks {
			get { return ReInput.controllers.Joysticks.Where (j => j.id == player.id).ToList ().AsReadOnly (); }
		}
	}
}
