// Stand-in for the game server's mines: a mine cell of the global map leads to a mine, a map the
// server holds (one a mine cell, "mine_<cell id>"). The opponent search the shared logic asks for
// (server command findMineOpponents, a batch's) gives the cell that mine: held by another player
// (the one whose open cell holds it under its own id), or, while no player holds it, a new mine
// held by an NPC (the buildings of the cell's npcDefaultMapId base, npcBases). A switch to the mine
// answers its map: the player's own mine (map.owner its id) as its own map, another's mine with
// that owner, a new one with its NPC as owner.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The mines by map id: their maps.</summary>
		private readonly Dictionary<string, object> _mines = new Dictionary<string, object>();

		/// <summary>findMineOpponents (a batch's server command, NpcChainsTops.AfterBatch): the cell's mine, held by another player or new.</summary>
		private void FindMineOpponents(User user, string cellId)
		{
			var path = new haxe.root.Array(new object[] { "self", "globalMap", "openCells", cellId });
			var stored = user.Context.storage._get(path);
			var mapId = Mine(user, cellId);
			if (stored == null || mapId == null)
				return;
			var cell = haxe.Json.parse(haxe.Json.stringify(stored));
			foreach (var field in new[] { "playerId", "name", "battleReward" })
				haxe.root.Reflect.deleteField(cell, field);
			haxe.root.Reflect.setField(cell, "playerMapId", mapId);
			haxe.root.Reflect.setField(cell, "time", (double) System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
			var owner = MineOwner(mapId);
			if (owner != null && owner != user)
			{
				haxe.root.Reflect.setField(cell, "playerId", owner.Id);
				if (Self(owner, "player", "name") != null)
					haxe.root.Reflect.setField(cell, "name", Self(owner, "player", "name"));
			}
			user.Context.storage._set(path, cell);
		}

		/// <summary>The id of the cell's mine, made new (held by the cell's NPC) on its first search; null for a cell with no NPC base to hold it.</summary>
		private string Mine(User user, string cellId)
		{
			var mapId = "mine_" + cellId;
			if (_mines.ContainsKey(mapId))
				return mapId;
			var npcBase = haxe.root.Reflect.field(haxe.root.Reflect.field(user.Context.defs.data, "npcBases"),
				haxe.lang.Runtime.toString(user.Context.defs._get(new haxe.root.Array(new object[] { "globalMap", "cells", cellId, "npcDefaultMapId" }))) ?? "");
			if (npcBase == null)
				return null;
			var map = haxe.Json.parse(haxe.Json.stringify(haxe.root.Reflect.field(npcBase, "map")));
			haxe.root.Reflect.setField(map, "id", mapId);
			haxe.root.Reflect.setField(map, "cellId", cellId);
			_mines[mapId] = map;
			return mapId;
		}

		/// <summary>The player who holds the mine: whose open cell holds it under the player's own id; null for none.</summary>
		private User MineOwner(string mapId)
		{
			return _users.Values.FirstOrDefault(u => Self(u, "globalMap", "openCells") is object cells && haxe.root.Reflect.fields(cells).Cast<object>()
				.Select(id => haxe.root.Reflect.field(cells, (string) id))
				.Any(cell => haxe.lang.Runtime.toString(haxe.root.Reflect.field(cell, "playerMapId")) == mapId && haxe.lang.Runtime.toString(haxe.root.Reflect.field(cell, "playerId")) == u.Id));
		}

		/// <summary>A switch to a mine: its map, owned by its holder; null for a map that is no mine.</summary>
		private object MineState(User user, string mapId)
		{
			if (!_mines.TryGetValue(mapId, out var map))
				return null;
			var owner = MineOwner(mapId);
			var state = haxe.Json.parse("{}");
			if (owner != null)
				haxe.root.Reflect.setField(map, "owner", owner.Id);
			else
				haxe.root.Reflect.deleteField(map, "owner");
			haxe.root.Reflect.setField(state, "map", map);
			if (owner == user)
				return state;
			var ownerState = haxe.Json.parse("{\"player\": {\"resources\": {}}, \"heroes\": {}}");
			if (owner != null)
			{
				foreach (var field in new[] { "player", "heroes" })
					haxe.root.Reflect.setField(ownerState, field, haxe.Json.parse(haxe.Json.stringify(Self(owner, field))));
				haxe.root.Reflect.setField(ownerState, "userId", owner.Id);
			}
			haxe.root.Reflect.setField(ownerState, "primaryMap", mapId);
			haxe.root.Reflect.setField(ownerState, "primaryLocation", Self(owner ?? user, "primaryLocation"));
			haxe.root.Reflect.setField(state, "owner", ownerState);
			return state;
		}
	}
}
