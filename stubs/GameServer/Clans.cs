// Stand-in for the game server's clans: the clans in memory, each a clan state in a ClanDataStorage
// (the shared logic's clan store, which records each write as a clan change). The clan server
// commands (route `execute`) change them by their name and arguments; a command's answer holds its
// result, the changes it made to the player's own state, the services the shared logic's handlers
// apply (createClan, joinClanSuccess and getClan, clanRequestReject, clanRoleChanged, leaveClan),
// and the clan changes the member has not had yet (`clanChanges`, each set raising the clan's
// version by one); a batch's answer brings a member the same. The routes ClansList, ClansTop and
// ClanInfo answer from the clans held, ClanLogs from the player's clan's logs.
// The commands on the clan's map and perks: ClanMap.cs.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>A clan: its state (a clan store that records its changes), the change sets made (the n-th
		/// brings version n to n + 1) and its logs by log type.</summary>
		private class Clan
		{
			public evtedor.ClanDataStorage Storage;
			public readonly List<object> ChangeSets = new List<object>();
			public readonly Dictionary<int, List<object>> Logs = new Dictionary<int, List<object>>();
			public string Id { get { return haxe.lang.Runtime.toString(Get("id")); } }
			public int Version { get { return haxe.lang.Runtime.toInt(Get("version")); } }
			public object Members { get { return Get("members"); } }

			public object Get(params object[] path)
			{
				return Storage._get(new haxe.root.Array(path));
			}

			public void Set(object value, params object[] path)
			{
				Storage._set(new haxe.root.Array(path), value);
			}

			public void Delete(params object[] path)
			{
				Storage._delete(new haxe.root.Array(path));
			}
		}

		private readonly Dictionary<string, Clan> _clans = new Dictionary<string, Clan>();
		/// <summary>The version of its clan each user's client has (its clan's change sets from there on are still to send).</summary>
		private readonly Dictionary<string, int> _clanVersionSent = new Dictionary<string, int>();
		/// <summary>The services waiting for each user, sent with the next answer to the user.</summary>
		private readonly Dictionary<string, List<object>> _clanServices = new Dictionary<string, List<object>>();

		/// <summary>The answer to a clan server command, null for another command.</summary>
		private string ClanCommand(User user, NameValueCollection f)
		{
			var args = (haxe.root.Array) haxe.Json.parse(f["args"] ?? "[]");
			double time = long.Parse(f["commandTime"] ?? "0");
			var clan = ClanOf(user);
			object result = null;
			try
			{
				switch (f["name"])
				{
					case "createClan":
						// name, desc, open, minLevel, minRating, logo, spendReal
						var name = haxe.lang.Runtime.toString(args.__get(0)).Trim();
						if (_clans.Values.Any(c => haxe.lang.Runtime.toString(c.Get("name")).ToLowerInvariant() == name.ToLowerInvariant()))
							return Error("CommonError", "clan name exists");
						clan = NewClan(user, name, args, time);
						result = clan.Storage.data;
						AddService(user, "createClan", Hx("result", Hx("clan", clan.Storage.data, "spendReal", args.__get(6))));
						break;
					case "joinClan":
						// clanId, message: an open clan takes the player at once, a closed one keeps its request for its leader
						clan = _clans[haxe.lang.Runtime.toString(args.__get(0))];
						user.Context.storage._set(new haxe.root.Array(new object[] { "self", "clanRequestId" }), clan.Id);
						if (haxe.lang.Runtime.toBool(clan.Get("open")))
							Join(user, clan, time);
						else
							clan.Set(Hx("userName", Self(user, "player", "name") ?? "", "message", args.__get(1)), "requests", user.Id);
						break;
					case "withdrawClanRequest":
						clan = _clans[haxe.lang.Runtime.toString(Self(user, "clanRequestId"))];
						clan.Delete("requests", user.Id);
						user.Context.storage._delete(new haxe.root.Array(new object[] { "self", "clanRequestId" }));
						break;
					case "acceptClanRequest":
					case "rejectClanRequest":
						// requestId: the requester's user id
						var requester = _users[haxe.lang.Runtime.toString(args.__get(0))];
						if (clan.Get("requests", requester.Id) == null)
							return Error("CommonError", "NoRequest");
						clan.Delete("requests", requester.Id);
						if (f["name"] == "acceptClanRequest")
							Join(requester, clan, time);
						else
							AddService(requester, "clanRequestReject", Hx("clanId", clan.Id));
						break;
					case "changeClan":
						// desc, open, minLevel, minRating, logo
						var fields = new[] { "description", "open", "minLevel", "minRating", "logo" };
						for (var i = 0; i < fields.Length; i++)
							clan.Set(args.__get(i), fields[i]);
						break;
					case "changeClanMemberRole":
						// memberId, role
						SetRole(clan, _users[haxe.lang.Runtime.toString(args.__get(0))], haxe.lang.Runtime.toString(args.__get(1)));
						break;
					case "changeClanLeader":
						// newLeaderId: the leader becomes a coleader
						SetRole(clan, _users[haxe.lang.Runtime.toString(args.__get(0))], "leader");
						SetRole(clan, user, "coleader");
						break;
					case "removeClanMember":
						// memberId: the member leaves, kicked (it may rejoin after the cooldown)
						var member = _users[haxe.lang.Runtime.toString(args.__get(0))];
						clan.Delete("members", member.Id);
						AddService(member, "leaveClan", Hx("clanId", clan.Id, "time", time,
							"rejoinExpireTime", time + haxe.lang.Runtime.toDouble(user.Context.defs._get(new haxe.root.Array(new object[] { "clan", "clanRejoinCooldown" })))));
						break;
					case "leaveClan":
						clan.Delete("members", user.Id);
						AddService(user, "leaveClan", Hx("clanId", clan.Id, "time", time));
						break;
					case "removeClan":
						// the last member (its leader) removes the clan
						clan.Set(true, "removed");
						foreach (var id in Ids(clan.Members))
						{
							clan.Delete("members", id);
							AddService(_users[id], "leaveClan", Hx("clanId", clan.Id, "time", time));
						}
						break;
					case "donateResources":
						// resources, spendReal: the player's resources go to the clan's bank, counted for its donation limits and logged
						Donate(user, clan, args.__get(0), haxe.lang.Runtime.toBool(args.__get(1)), time);
						break;
					case "createCarrier":
						// the clan's bank pays for its carrier: the clan's map (defs clanMap) on the location of the clan base cell of the global map
						var cost = user.Context.defs._get(new haxe.root.Array(new object[] { "clan", "carrierCreationCost" }));
						foreach (var resource in Ids(cost))
							clan.Set(haxe.lang.Runtime.toInt(clan.Get("resources", resource) ?? 0) - haxe.lang.Runtime.toInt(haxe.root.Reflect.field(cost, resource)), "resources", resource);
						var map = haxe.Json.parse(haxe.Json.stringify(user.Context.defs._get(new haxe.root.Array(new object[] { "clanMap" }))));
						haxe.root.Reflect.setField(map, "id", clan.Id);
						haxe.root.Reflect.setField(map, "clanId", clan.Id);
						var cells = user.Context.defs._get(new haxe.root.Array(new object[] { "globalMap", "cells" }));
						var clanBase = Ids(cells).Select(id => haxe.root.Reflect.field(cells, id)).First(cell => haxe.lang.Runtime.toString(haxe.root.Reflect.field(cell, "type")) == "clanBase");
						clan.Set(haxe.root.Reflect.field(clanBase, "location"), "clanBaseLocation");
						clan.Set(map, "map");
						break;
					case "updateClanChest":
						// a player who left its clan asks too (the client's clan changed to none): nothing to update
						if (clan != null)
							UpdateClanChest(user, clan, time);
						break;
					case "tryAddClanChestPoints":
						// time, points: while the clan's chest is open, its points and the member's grow
						var points = haxe.lang.Runtime.toInt(args.__get(1));
						var at = haxe.lang.Runtime.toDouble(args.__get(0));
						if (clan.Get("clanChest") != null && at >= haxe.lang.Runtime.toDouble(clan.Get("clanChest", "startTime")) && at < haxe.lang.Runtime.toDouble(clan.Get("clanChest", "endTime")))
						{
							clan.Set(haxe.lang.Runtime.toInt(clan.Get("clanChest", "points")) + points, "clanChest", "points");
							clan.Set(haxe.lang.Runtime.toInt(clan.Get("clanChest", "members", user.Id, "points") ?? 0) + points, "clanChest", "members", user.Id, "points");
						}
						break;
					case "collectClanChest":
						// the member's reward of the ended chest: the rewards of the chest its clan reached
						if (haxe.lang.Runtime.toString(clan.Get("clanChest", "members", user.Id, "reward")) != "available")
							return Error("CommonError", "NotAMember");
						var chest = ChestSet(user, clan).__get(haxe.lang.Runtime.toInt(clan.Get("clanChest", "rewardIdx")));
						result = user.Context.modules.player.addRewards(haxe.root.Reflect.field(chest, "rewards"), null, evtedor.ResourceChangeReason.ClanChestReward(
							haxe.lang.Runtime.toInt(haxe.root.Reflect.field(chest, "week")), haxe.lang.Runtime.toInt(haxe.root.Reflect.field(chest, "points"))), false, time);
						clan.Set("collected", "clanChest", "members", user.Id, "reward");
						break;
					default:
						if (clan == null || !ClanMapCommand(user, clan, f["name"], args, time))
							return null;
						break;
				}
			}
			catch (System.Exception e)
			{
				user.Context.transaction.rollback();
				return Error("CommonError", f["name"] + ": " + e.Message);
			}
			if (clan != null)
				CommitClan(clan);
			return ClanNews(user, "{\"result\":" + haxe.Json.stringify(result) + ",\"changes\":[" + haxe.Json.stringify(RawChanges(user.Context.transaction.commit())) + "]}");
		}

		/// <summary>A new clan with the user as its leader.</summary>
		private Clan NewClan(User user, string name, haxe.root.Array args, double time)
		{
			var id = "clan" + (_clans.Count + 1);
			var state = Hx("id", id, "name", name, "description", args.__get(1), "open", args.__get(2), "minLevel", args.__get(3),
				"minRating", args.__get(4), "logo", args.__get(5), "exp", 0, "rating", 0, "warsWon", 0, "warsTotal", 0, "matchmakingRating", 0,
				"clanBaseLocation", "", "creationTime", time, "version", 0, "resources", Hx(), "members", Hx());
			var clan = new Clan { Storage = new evtedor.ClanDataStorage(state) };
			_clans[id] = clan;
			clan.Set(Member(user, "leader", time), "members", user.Id);
			var headhunting = NewHeadhunting(user, time); // the event of the definitions to come (ClanHeadhunting.cs)
			if (headhunting != null)
				clan.Set(headhunting, "clanHeadhunting");
			clan.Storage.changes = new haxe.root.Array<object>(new object[0]);
			_clanVersionSent[user.Id] = 0;
			return clan;
		}

		/// <summary>A member's entry: the player, its role, level and rating.</summary>
		private object Member(User user, string role, double time)
		{
			return Hx("userId", user.Id, "role", role, "level", user.Context.modules.player.getCurrentLevel(),
				"rating", Self(user, "player", "rating") ?? 0, "creationTime", time);
		}

		/// <summary>The user becomes a soldier of the clan; its next answer brings it joinClanSuccess and the clan (getClan).</summary>
		private void Join(User user, Clan clan, double time)
		{
			clan.Set(Member(user, "soldier", time), "members", user.Id);
			AddService(user, "joinClanSuccess", Hx("clanId", clan.Id));
			AddService(user, "getClan", Hx("purpose", Hx("joinClanSuccess", true), "data", clan.Storage.data));
			_clanVersionSent[user.Id] = clan.Version;
		}

		/// <summary>The player's resources go to the clan's bank: spent as the shared logic spends them (the premium
		/// currency paying for the missing ones where spendReal), counted in the player's donations since its limits
		/// were reset (from the first donation's time) and in its donation exp, and in the member's donations; logged.</summary>
		private static void Donate(User user, Clan clan, object resources, bool spendReal, double time)
		{
			var storage = user.Context.storage;
			var exp = user.Context.modules.player.clanDonateResourcesToExp(resources);
			user.Context.modules.player.spendResources(resources, evtedor.ResourceChangeReason.ClanDonate, spendReal, null);
			foreach (var resource in Ids(resources))
			{
				var amount = haxe.lang.Runtime.toInt(haxe.root.Reflect.field(resources, resource));
				var donated = new haxe.root.Array(new object[] { "self", "clanDonateResources", resource });
				storage._set(donated, haxe.lang.Runtime.toInt(storage._get(donated) ?? 0) + amount);
				clan.Set(haxe.lang.Runtime.toInt(clan.Get("resources", resource) ?? 0) + amount, "resources", resource);
				clan.Set(haxe.lang.Runtime.toInt(clan.Get("members", user.Id, "donateCount", resource) ?? 0) + amount, "members", user.Id, "donateCount", resource);
			}
			if (Self(user, "clanDonateTime") == null)
				storage._set(new haxe.root.Array(new object[] { "self", "clanDonateTime" }), time);
			storage._set(new haxe.root.Array(new object[] { "self", "player", "clanDonateExp" }), haxe.lang.Runtime.toInt(Self(user, "player", "clanDonateExp") ?? 0) + exp);
			Log(clan, DonateLogType, Hx("userId", user.Id, "time", time, "resources", haxe.Json.parse(haxe.Json.stringify(resources))));
		}

		/// <summary>The clan's chest of the period (defs clanChest): at its end, the chest its points reached is the clan's
		/// reward and the members with enough points may collect it, the ended chest kept for that; a later update in a period
		/// that starts after its end opens a new chest for the members (with a week-long chest, the week after it).</summary>
		private static void UpdateClanChest(User user, Clan clan, double time)
		{
			var def = user.Context.defs._get(new haxe.root.Array(new object[] { "clanChest" }));
			if (!haxe.lang.Runtime.toBool(haxe.root.Reflect.field(def, "enabled")))
				return;
			if (clan.Get("clanChest") != null && clan.Get("clanChest", "rewardIdx") == null && time >= haxe.lang.Runtime.toDouble(clan.Get("clanChest", "endTime")))
			{
				var chests = ChestSet(user, clan);
				var reached = -1;
				for (var i = 0; i < chests.length; i++)
					if (haxe.lang.Runtime.toInt(clan.Get("clanChest", "points")) >= haxe.lang.Runtime.toInt(haxe.root.Reflect.field(chests.__get(i), "points")))
						reached = i;
				clan.Set(reached, "clanChest", "rewardIdx");
				foreach (var id in Ids(clan.Get("clanChest", "members")))
					if (reached >= 0 && haxe.lang.Runtime.toInt(clan.Get("clanChest", "members", id, "points")) >= haxe.lang.Runtime.toInt(haxe.root.Reflect.field(def, "minPointsForReward")))
						clan.Set("available", "clanChest", "members", id, "reward");
				return;
			}
			var offset = haxe.lang.Runtime.toDouble(clan.Get("tzOffset") ?? 0);
			var eventOffset = haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(def, "offset"));
			var period = haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(def, "period"));
			var start = user.Context.modules.timeZone.getPeriodStartTime(user.Context.modules.timeZone.getPeriodNumber(time, offset, eventOffset, period), offset, eventOffset, period);
			var end = start + haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(def, "duration"));
			if (time < end && (clan.Get("clanChest") == null || start > haxe.lang.Runtime.toDouble(clan.Get("clanChest", "endTime"))))
			{
				var members = Hx();
				foreach (var id in Ids(clan.Members))
					haxe.root.Reflect.setField(members, id, Hx("points", 0));
				clan.Set(Hx("startTime", start, "endTime", end, "points", 0, "members", members), "clanChest");
			}
		}

		/// <summary>The chests of the clan's chest's week (defs clanChest.chests), as the client's ClanChestModel takes them.</summary>
		private static haxe.root.Array ChestSet(User user, Clan clan)
		{
			var def = user.Context.defs._get(new haxe.root.Array(new object[] { "clanChest" }));
			var chests = (haxe.root.Array) haxe.root.Reflect.field(def, "chests");
			var weeks = 0;
			for (var i = 0; i < chests.length; i++)
				weeks = System.Math.Max(weeks, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(chests.__get(i), "week")) + 1);
			var sinceStart = (int) (System.Math.Abs(haxe.lang.Runtime.toDouble(clan.Get("clanChest", "startTime")) + haxe.lang.Runtime.toDouble(clan.Get("tzOffset") ?? 0)
				- haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(def, "offset"))) / haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(def, "period")));
			var set = new haxe.root.Array(new object[0]);
			for (var i = 0; i < chests.length; i++)
				if (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(chests.__get(i), "week")) == sinceStart % weeks)
					set.push(chests.__get(i));
			return set;
		}

		/// <summary>The log types of ClanLogsRequest (the client's ClanLogType).</summary>
		private const int DonateLogType = 3;

		private static void Log(Clan clan, int type, object entry)
		{
			if (!clan.Logs.TryGetValue(type, out var logs))
				clan.Logs[type] = logs = new List<object>();
			logs.Add(entry);
		}

		/// <summary>The member's role in the clan; its next answer brings it clanRoleChanged.</summary>
		private void SetRole(Clan clan, User member, string role)
		{
			clan.Set(role, "members", member.Id, "role");
			AddService(member, "clanRoleChanged", Hx("clanId", clan.Id, "role", role));
		}

		private static string[] Ids(object map)
		{
			var ids = haxe.root.Reflect.fields(map);
			return Enumerable.Range(0, ids.length).Select(i => haxe.lang.Runtime.toString(ids.__get(i))).ToArray();
		}

		/// <summary>The clan the user's state names as its own, null for none.</summary>
		private Clan ClanOf(User user)
		{
			var id = Self(user, "clanId");
			return id != null && _clans.TryGetValue(haxe.lang.Runtime.toString(id), out var clan) ? clan : null;
		}

		/// <summary>The changes made to the clan since the last set become its next set, which raises its version.</summary>
		private static void CommitClan(Clan clan)
		{
			if (clan.Storage.changes.length == 0)
				return;
			var version = clan.Version;
			clan.Set(version + 1, "version");
			clan.ChangeSets.Add(Hx("version", version, "changes", clan.Storage.changes));
			clan.Storage.changes = new haxe.root.Array<object>(new object[0]);
		}

		/// <summary>A service for the user (a copy of the data as it is now), sent with its next answer.</summary>
		private void AddService(User user, string type, object data)
		{
			if (!_clanServices.TryGetValue(user.Id, out var services))
				_clanServices[user.Id] = services = new List<object>();
			services.Add(Hx("id", (++_lastServiceId).ToString(), "type", type, "data", haxe.Json.parse(haxe.Json.stringify(data))));
		}

		/// <summary>The answer (a JSON object) with the services waiting for the user, which its state now holds
		/// to be used, and the change sets of its clan its client has not had.</summary>
		private string ClanNews(User user, string answer)
		{
			if (answer.Contains("\"error\""))
				return answer;
			var json = JsonNode.Parse(answer).AsObject();
			if (_clanServices.TryGetValue(user.Id, out var services) && services.Count > 0)
			{
				var array = new haxe.root.Array(services.ToArray());
				_clanServices.Remove(user.Id);
				user.Context.addServices(array);
				var sent = json["services"] as JsonArray ?? new JsonArray();
				foreach (var service in JsonNode.Parse(haxe.Json.stringify(array)).AsArray())
					sent.Add(service.DeepClone());
				json["services"] = sent;
			}
			var clan = ClanOf(user);
			if (clan != null && _clanVersionSent.TryGetValue(user.Id, out var version) && version < clan.Version)
			{
				json["clanChanges"] = JsonNode.Parse(haxe.Json.stringify(new haxe.root.Array(clan.ChangeSets.Skip(version).ToArray())));
				_clanVersionSent[user.Id] = clan.Version;
			}
			return json.ToJsonString();
		}

		/// <summary>The init answer with the player's clan, which its client has from then on.</summary>
		private string ClanOnInit(User user, string answer)
		{
			var clan = ClanOf(user);
			if (clan == null)
				return answer;
			_clanVersionSent[user.Id] = clan.Version;
			return answer.Substring(0, answer.Length - 1) + ",\"clan\":" + haxe.Json.stringify(clan.Storage.data) + "}";
		}

		/// <summary>ClansList (filters: name, open, level, rating), ClansTop, ClanInfo (clanId), ClanLogs (sessionId, type).</summary>
		private string ClanRoute(string path, NameValueCollection f)
		{
			var clans = _clans.Values.Where(c => c.Get("removed") == null);
			switch (path)
			{
				case "ClansList":
					var filters = JsonDocument.Parse(f["filters"] ?? "{}").RootElement;
					if (filters.TryGetProperty("name", out var name))
						clans = clans.Where(c => haxe.lang.Runtime.toString(c.Get("name")).ToLowerInvariant().Contains(name.GetString().ToLowerInvariant()));
					if (filters.TryGetProperty("open", out var open) && open.GetBoolean())
						clans = clans.Where(c => haxe.lang.Runtime.toBool(c.Get("open")));
					if (filters.TryGetProperty("level", out var level))
						clans = clans.Where(c => haxe.lang.Runtime.toInt(c.Get("minLevel")) <= level.GetInt32());
					if (filters.TryGetProperty("rating", out var rating))
						clans = clans.Where(c => haxe.lang.Runtime.toInt(c.Get("minRating")) <= rating.GetInt32());
					return haxe.Json.stringify(new haxe.root.Array(clans.Select(c => c.Storage.data).ToArray()));
				case "ClansTop":
					return haxe.Json.stringify(new haxe.root.Array(clans.OrderByDescending(c => haxe.lang.Runtime.toInt(c.Get("rating"))).Select(c => Hx("id", c.Id,
						"name", c.Get("name"), "logo", c.Get("logo"), "rating", c.Get("rating"), "memberCount", haxe.root.Reflect.fields(c.Members).length)).ToArray()));
				case "ClanInfo":
					return _clans.TryGetValue(f["clanId"] ?? "", out var clan) ? haxe.Json.stringify(clan.Storage.data) : Error("CommonError", "no clan " + f["clanId"]);
				case "ClanLogs":
					var user = _users.Values.FirstOrDefault(u => u.SessionId != null && u.SessionId == f["sessionId"]);
					clan = user == null ? null : ClanOf(user);
					if (clan == null)
						return "[]";
					return haxe.Json.stringify(new haxe.root.Array(clan.Logs.TryGetValue(int.Parse(f["type"] ?? "0"), out var logs) ? logs.ToArray() : new object[0]));
			}
			return null;
		}

		/// <summary>A Haxe object of the given names and values.</summary>
		private static object Hx(params object[] namesAndValues)
		{
			var value = new haxe.lang.DynamicObject();
			for (var i = 0; i < namesAndValues.Length; i += 2)
				haxe.root.Reflect.setField(value, (string) namesAndValues[i], namesAndValues[i + 1]);
			return value;
		}
	}
}
