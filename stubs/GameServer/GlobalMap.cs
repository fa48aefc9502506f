// Stand-in for the game server's location switch (the global map's bases, a base skin's new location):
// the session moves to a map, its own (the player's home: "-1" or its primary map), an NPC base's or another player's
// base (Battle.cs), and the answer holds that map's state. An NPC base is built from its definition (npcBases: name, level and the buildings of its map),
// plainest form: a map of its own, its owner the NPC. The server's copy of the state follows the client's switch
// (evtedor.Context.switchToSelf/switchToOther), so the commands that follow run on the same map.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The user's own map (the one its state was given), kept while it visits another.</summary>
		private readonly Dictionary<string, object> _homeMaps = new Dictionary<string, object>();

		private string Switch(User user, string mapId, string isNpc)
		{
			var data = user.Context.storage.data;
			var self = haxe.root.Reflect.field(data, "self");
			var map = haxe.root.Reflect.field(data, "map");
			if (haxe.root.Reflect.field(data, "owner") == null)
				_homeMaps[user.Id] = map;
			object state;
			if (string.Equals(isNpc, "true", StringComparison.OrdinalIgnoreCase))
			{
				var npcBase = haxe.root.Reflect.field(haxe.root.Reflect.field(user.Context.defs.data, "npcBases"), mapId);
				if (npcBase == null)
					return Error("CommonError", "no npc base " + mapId);
				state = haxe.Json.parse("{\"owner\": {\"player\": {\"resources\": {}}, \"heroes\": {}}, \"map\": {\"items\": {}, \"lastItemId\": 0}}");
				var owner = haxe.root.Reflect.field(state, "owner");
				haxe.root.Reflect.setField(haxe.root.Reflect.field(owner, "player"), "name", haxe.root.Reflect.field(npcBase, "name"));
				haxe.root.Reflect.setField(owner, "primaryMap", mapId);
				haxe.root.Reflect.setField(owner, "primaryLocation", haxe.root.Reflect.field(self, "primaryLocation"));
				var npcMap = haxe.root.Reflect.field(state, "map");
				// The buildings its definition lays out (npcBases.<id>.map), a copy for each visit.
				if (haxe.root.Reflect.field(npcBase, "map") != null)
					haxe.root.Reflect.setField(state, "map", npcMap = haxe.Json.parse(haxe.Json.stringify(haxe.root.Reflect.field(npcBase, "map"))));
				haxe.root.Reflect.setField(npcMap, "id", mapId);
				haxe.root.Reflect.setField(npcMap, "npcId", mapId);
				user.Context.switchToOther(state);
			}
			else if (mapId == "-1" || mapId == haxe.lang.Runtime.toString(haxe.root.Reflect.field(self, "primaryMap")))
			{
				state = haxe.Json.parse("{}");
				haxe.root.Reflect.setField(state, "map", _homeMaps.TryGetValue(user.Id, out var home) ? home : map);
				user.Context.switchToSelf(state);
			}
			else if ((state = OtherPlayersBase(user, mapId)) != null)
			{
				user.Context.switchToOther(state);
			}
			else
			{
				return Error("CommonError", "no map " + mapId);
			}
			return "{\"state\":" + haxe.Json.stringify(state) + "}";
		}
	}
}
