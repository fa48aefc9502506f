// Stand-in for the game server's part in battles against other players: the opponent search
// (matchmaking) that the shared logic asks for with the server command findZoneOpponents (a zone's
// enemy changed, bases spawned), answered after the batch that asked it: each zone gets a base the
// server holds, another registered player's (the first that has a state), its id, map, name and level;
// the changes go back with the batch's answer, which the client applies to its own state. The map
// lock before such a battle (server command lockMap) is ready for a map the server holds; the switch
// to the opponent's map answers that player's base, its owner the opponent.
using System.Collections.Specialized;
using System.Linq;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>findZoneOpponents (a batch's server command, NpcChainsTops.AfterBatch): gives each cell an opponent the server holds.</summary>
		private void FindZoneOpponents(User user, haxe.root.Array cells)
		{
			var opponent = _users.Values.FirstOrDefault(u => u != user && u.Context != null);
			if (opponent == null)
				return;
			var storage = user.Context.storage;
			var player = Self(opponent, "player");
			for (var i = 0; i < cells.length; i++)
			{
				var path = new haxe.root.Array(new object[] { "self", "globalMap", "openCells", haxe.lang.Runtime.toString(cells.__get(i)) });
				var stored = storage._get(path);
				if (stored == null)
					continue;
				// The cell anew: the opponent in the place of the NPC and its reward.
				var cell = haxe.Json.parse(haxe.Json.stringify(stored));
				foreach (var npcField in new[] { "npcMapId", "npcMapHard", "battleReward", "name" })
					haxe.root.Reflect.deleteField(cell, npcField);
				haxe.root.Reflect.setField(cell, "playerId", opponent.Id);
				haxe.root.Reflect.setField(cell, "playerMapId", Self(opponent, "primaryMap"));
				if (haxe.root.Reflect.field(player, "name") != null)
					haxe.root.Reflect.setField(cell, "name", haxe.root.Reflect.field(player, "name"));
				haxe.root.Reflect.setField(cell, "level", opponent.Context.modules.player.getCurrentLevel());
				haxe.root.Reflect.setField(cell, "time", (double) System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
				storage._set(path, cell);
			}
		}

		/// <summary>The answer to a battle's server command (lockMap), null for another command.</summary>
		private string BattleCommand(User user, NameValueCollection f)
		{
			if (f["name"] != "lockMap")
				return null;
			var mapId = haxe.lang.Runtime.toString(((haxe.root.Array) haxe.Json.parse(f["args"] ?? "[]")).__get(0));
			var status = OwnerOfMap(mapId) != null ? "ready" : "mapNotFound";
			// A service the client uses (useServices), as the server's copy of the state does.
			var services = haxe.Json.parse("[{\"id\":\"" + ++_lastServiceId + "\",\"type\":\"lockMap\",\"data\":{\"status\":\"" + status + "\"}}]");
			user.Context.addServices((haxe.root.Array) services);
			return "{\"services\":" + haxe.Json.stringify(services) + "}";
		}

		/// <summary>The player whose base is the map, null for none.</summary>
		private User OwnerOfMap(string mapId)
		{
			return _users.Values.FirstOrDefault(u => u.Context != null && haxe.lang.Runtime.toString(Self(u, "primaryMap")) == mapId);
		}

		/// <summary>Another player's base as a switch to it answers it: the map, its owner the player (public part of its state).</summary>
		private object OtherPlayersBase(User user, string mapId)
		{
			var opponent = OwnerOfMap(mapId);
			if (opponent == null || opponent == user)
				return null;
			var data = opponent.Context.storage.data;
			var map = haxe.root.Reflect.field(data, "owner") == null ? haxe.root.Reflect.field(data, "map") : _homeMaps[opponent.Id];
			var state = haxe.Json.parse("{}");
			var owner = haxe.Json.parse("{}");
			haxe.root.Reflect.setField(owner, "userId", opponent.Id);
			foreach (var field in new[] { "player", "heroes", "primaryMap", "primaryLocation" })
				haxe.root.Reflect.setField(owner, field, Self(opponent, field));
			haxe.root.Reflect.setField(state, "owner", haxe.Json.parse(haxe.Json.stringify(owner)));
			haxe.root.Reflect.setField(state, "map", haxe.Json.parse(haxe.Json.stringify(map)));
			return state;
		}
	}
}
