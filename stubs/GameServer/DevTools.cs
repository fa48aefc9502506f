// Stand-in for the game server's developer routes, the ones the editor's state tools call
// (UserProvider, StateImporter): the users that own links (link_users), a link made for a user
// (create_link, as createLink), the admin devtools (a player's state read or replaced, its auth data)
// and the clan schema API (the state of a clan the server holds downloaded, or replaced). They answer from the
// users and clans the server holds; a replaced state is the one the player's next init gets, a clan's members
// get its change with their next answer.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>admin/support/devtools: {"method":"exec","params":{"methodId":..,"params":{"userId":..,..}}}.</summary>
		private string DevTools(string json)
		{
			var call = JsonDocument.Parse(json ?? "{}").RootElement.GetProperty("params");
			var args = call.GetProperty("params");
			if (!_users.TryGetValue(args.GetProperty("userId").ToString(), out var user))
				return Error("OdinUserNotFound", "unknown user " + args.GetProperty("userId"));
			switch (call.GetProperty("methodId").GetString())
			{
				case "editState":
					// An empty state asks for the current one; a player who never opened a session gets a new player's state.
					if (user.Context == null)
						Init(user);
					var state = args.GetProperty("state");
					if (state.EnumerateObject().Any())
						SetState(user, state.GetRawText());
					return "{\"params\":{\"state\":" + haxe.Json.stringify(user.Context.storage.data) + "}}";
				case "downloadAuthData":
					return Json(new Dictionary<string, object> { { "userId", user.Id }, { "authKey", user.AuthKey }, { "links", user.Links } });
			}
			return Error("CommonError", "no devtools method " + call.GetProperty("methodId"));
		}

		/// <summary>Runs the user's state from the given JSON on, as its first init does with a new player's; the services
		/// delivered and not yet used stay with it (the player's next session uses them).</summary>
		private void SetState(User user, string json)
		{
			user.Context = new evtedor.Context(new TraceLogger());
			var defs = user.Context.getPatchedDefs(haxe.Json.parse(Data("defs.json")), new string[0]);
			user.Context.init(haxe.Json.parse(json), defs, (haxe.root.Array) haxe.Json.parse(new System.Text.Json.Nodes.JsonArray(Services(_unused, user).Select(s => s.DeepClone()).ToArray()).ToJsonString()));
		}

		/// <summary>schema_api/1/clans/{id}: {"method":"download"} answers {"result": the clan's state}; {"method":"upload","params":{"state":..}}
		/// makes it the clan's state (its id and version kept), a change of the clan (ClanDataStorage) its members get.</summary>
		private string ClanSchema(string clanId, string json)
		{
			var request = JsonDocument.Parse(json ?? "{}").RootElement;
			if (!_clans.TryGetValue(clanId, out var clan))
				return Error("CommonError", "no clan " + clanId);
			switch (request.GetProperty("method").GetString())
			{
				case "download":
					return "{\"result\":" + haxe.Json.stringify(clan.Storage.data) + "}";
				case "upload":
					var state = haxe.Json.parse(request.GetProperty("params").GetProperty("state").GetRawText());
					foreach (var field in Ids(clan.Storage.data).Union(Ids(state)).Where(name => name != "id" && name != "version"))
						if (!haxe.root.Reflect.hasField(state, field))
							clan.Delete(field);
						else if (haxe.Json.stringify(haxe.root.Reflect.field(state, field)) != haxe.Json.stringify(clan.Get(field)))
							clan.Set(haxe.root.Reflect.field(state, field), field);
					CommitClan(clan);
					return "{}";
			}
			return Error("CommonError", "no clan method " + request.GetProperty("method"));
		}
	}
}
