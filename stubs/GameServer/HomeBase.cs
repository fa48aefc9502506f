// Stand-in for the game server's routes of the home base: the session switching back to the player's own map
// (after a base skin changes its location, say).
namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>Moves the session to a map: "-1" or the player's primary map is its own base, answered with the
		/// base's map as the server holds it; other players' and NPC maps are not held here.</summary>
		private string Switch(User user, string mapId)
		{
			var data = user.Context.storage.data;
			if (mapId != "-1" && mapId != haxe.lang.Runtime.toString(haxe.root.Reflect.field(haxe.root.Reflect.field(data, "self"), "primaryMap")))
				return Error("CommonError", "no map " + mapId);
			return "{\"state\":{\"map\":" + haxe.Json.stringify(haxe.root.Reflect.field(data, "map")) + "}}";
		}
	}
}
