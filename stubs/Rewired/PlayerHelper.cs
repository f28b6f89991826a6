// Stand-in for Rewired.ReInput.PlayerHelper (ReInput.players): the players by id.
using System.Collections.Generic;

namespace Rewired {
	public sealed class PlayerHelper {
		readonly Dictionary<int, Player> byId = new Dictionary<int, Player> ();

		internal PlayerHelper () {
		}

		// The same Player object for the same id every time.
		public Player GetPlayer (int playerId) {
			if (playerId < 0) {
				UnityEngine.Debug.LogError ("Rewired: invalid player id " + playerId);
				return null;
			}
			Player player;
			if (!byId.TryGetValue (playerId, out player)) {
				player = new Player (playerId);
				byId[playerId] = player;
			}
			return player;
		}
	}
}
