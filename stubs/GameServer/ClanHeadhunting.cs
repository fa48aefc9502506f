// Stand-in for the game server's clan headhunting (part of the game server stand-in). A clan made before the
// event of the definitions (clanHeadhunting.startTime) takes part in it: its clanHeadhunting holds the event's
// times (resetsCount days of resetDuration, the reward's expiry expirationPrizesDelay after the end). The
// routes GetHhStatus (the clans' matching: over once the event has started) and GetClansHhPoints (the points of
// the clans of a group) answer from the clans held. The server commands (route `execute`): updateClanHeadhunting
// (the event started: the clan's group, its members with attacksCount attacks, the bases of hhBases between the
// selectable levels, basesToShow of them on the board; a base's search over: its next opponent),
// startHeadhuntingBattle (a battle against a base on the board while the member has attacks left; its end, a
// batch's battleEnd, brings the member and its clan the base's points, ClanHeadhuntingModule.getBasePoints),
// resetClanHeadhuntingBase (the clan's ammo, resetCost, pays for a new opponent, searched for baseResetDuration),
// speedupClanHeadhuntingBaseReset (the premium currency ends the search at once), collectHeadhuntingChest (the
// reward of a chest the clan's points reached, once a member); the event over, updateClanHeadhunting computes the
// clan's result (its place, its reward) and collectPersonalHeadhuntingFinalReward places the reward's statue.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The event of the definitions for a clan made now, null when the event has started already.</summary>
		private static object NewHeadhunting(User user, double time)
		{
			var start = Def(user, "clanHeadhunting", "startTime");
			if (time >= start)
				return null;
			var end = start + Def(user, "clanHeadhunting", "resetsCount") * Def(user, "clanHeadhunting", "resetDuration");
			return Hx("startTime", start, "endTime", end, "rewardExpireTime", end + Def(user, "clanHeadhunting", "expirationPrizesDelay"), "points", 0,
				"resetsCounter", 0, "members", Hx(), "bases", new haxe.root.Array(), "activeBases", new haxe.root.Array(), "selectableBases", new haxe.root.Array(), "standbyBases", Hx());
		}

		/// <summary>The answer to a clan headhunting server command, null for another command.</summary>
		private string ClanHeadhuntingCommand(User user, NameValueCollection f)
		{
			var args = (haxe.root.Array) haxe.Json.parse(f["args"] ?? "[]");
			double time = long.Parse(f["commandTime"] ?? "0");
			var clan = ClanOf(user);
			object result = null;
			try
			{
				switch (f["name"])
				{
					case "updateClanHeadhunting":
						if (clan != null && clan.Get("clanHeadhunting") != null)
							UpdateHeadhunting(user, clan, time);
						break;
					case "startHeadhuntingBattle":
						// baseIndex, userId
						var baseIndex = haxe.lang.Runtime.toInt(args.__get(0));
						var refusal = HeadhuntingRefusal(clan, user, baseIndex, time);
						if (refusal == null && haxe.lang.Runtime.toInt(clan.Get("clanHeadhunting", "members", user.Id, "attacksCount")) <= 0)
							refusal = "NoAttacksLeft";
						if (refusal != null)
							return Error(refusal, refusal);
						var bases = (haxe.root.Array) clan.Get("clanHeadhunting", "bases");
						var level = haxe.lang.Runtime.toInt(Field(Base(clan, baseIndex), "level"));
						var baseDef = user.Context.defs._get(new haxe.root.Array(new object[] { "hhBases", level.ToString(), Field(Base(clan, baseIndex), "id") }));
						var day = user.Context.modules.clanHeadhunting.getCurrentMilestoneResetsCount(haxe.lang.Runtime.toDouble(clan.Get("clanHeadhunting", "startTime")), time);
						var kind = Hx("clanHeadhunting", Hx("baseIndex", baseIndex, "clanId", clan.Id, "userId", user.Id, "currentDay", day,
							"points", user.Context.modules.clanHeadhunting.getBasePoints(baseIndex, bases.length)));
						StartClanBattle(user, time, kind, user.Context.storage._get(new haxe.root.Array(new object[] { "map", "items" })),
							haxe.lang.Runtime.toString(haxe.root.Reflect.field(baseDef, "location")), Self(user, "squads"));
						clan.Set(haxe.lang.Runtime.toInt(clan.Get("clanHeadhunting", "members", user.Id, "attacksCount")) - 1, "clanHeadhunting", "members", user.Id, "attacksCount");
						SetBase(clan, baseIndex, "status", "inBattle");
						break;
					case "resetClanHeadhuntingBase":
						// baseIndex: the clan's ammo pays for a new opponent, found once the search is over
						baseIndex = haxe.lang.Runtime.toInt(args.__get(0));
						refusal = HeadhuntingRefusal(clan, user, baseIndex, time);
						var cost = (int) Def(user, "clanHeadhunting", "resetCost");
						if (refusal == null && haxe.lang.Runtime.toInt(clan.Get("resources", "ammo") ?? 0) < cost)
							refusal = "NotEnoughAmmo";
						if (refusal != null)
							return Error(refusal, refusal);
						clan.Set(haxe.lang.Runtime.toInt(clan.Get("resources", "ammo") ?? 0) - cost, "resources", "ammo");
						SetBase(clan, baseIndex, "status", "searching", "searchingTime", time + Def(user, "clanHeadhunting", "baseResetDuration"));
						break;
					case "speedupClanHeadhuntingBaseReset":
						// baseIndex: the premium currency for the search's time left (ResourceExchange, as the client's price)
						baseIndex = haxe.lang.Runtime.toInt(args.__get(0));
						if (clan == null || haxe.lang.Runtime.toString(Field(Base(clan, baseIndex), "status")) != "searching")
							return Error("BaseNotSearching", "BaseNotSearching");
						var left = System.Math.Max(0, (long) (haxe.lang.Runtime.toDouble(Field(Base(clan, baseIndex), "searchingTime")) - time));
						var price = user.Context.modules.resourceExchange.exchangeTime(left, Def(user, "clanHeadhunting", "baseResetDuration"), "default");
						user.Context.modules.player.spendResources(Hx("real", price), evtedor.ResourceChangeReason.HeadHunterNewOpponentSpeedUp, false, null);
						NextOpponent(user, clan, baseIndex);
						break;
					case "collectHeadhuntingChest":
						// chestId: the reward of a chest the clan's points reached, once a member
						var chestId = haxe.lang.Runtime.toInt(args.__get(0));
						var received = (haxe.root.Array) clan?.Get("clanHeadhunting", "members", user.Id, "receivedRewardIdxs");
						var chests = (haxe.root.Array) clan?.Get("clanHeadhunting", "chests");
						var chest = chests != null && chestId < chests.length ? chests.__get(chestId) : null;
						if (received == null || chest == null || Enumerable.Range(0, received.length).Any(i => haxe.lang.Runtime.toInt(received.__get(i)) == chestId)
							|| haxe.lang.Runtime.toInt(haxe.root.Reflect.field(chest, "points")) > haxe.lang.Runtime.toInt(clan.Get("clanHeadhunting", "points")))
							return Error("CommonError", "NotAMember");
						result = user.Context.modules.player.addRewards(haxe.root.Reflect.field(chest, "rewards"), null, evtedor.ResourceChangeReason.HeadHunterMilestone(chestId), false, time);
						received = (haxe.root.Array) haxe.Json.parse(haxe.Json.stringify(received));
						received.push(chestId);
						clan.Set(received, "clanHeadhunting", "members", user.Id, "receivedRewardIdxs");
						break;
					case "collectPersonalHeadhuntingFinalReward":
						// x, y: the statue of the clan's result placed there, once a member who scored, before the reward expires
						var reward = Field(clan?.Get("clanHeadhunting", "result"), "reward");
						var member = clan?.Get("clanHeadhunting", "members", user.Id);
						if (reward == null || member == null || haxe.lang.Runtime.toBool(Field(member, "finalRewardCollected") ?? false)
							|| haxe.lang.Runtime.toInt(Field(member, "points")) == 0 || time >= haxe.lang.Runtime.toDouble(clan.Get("clanHeadhunting", "rewardExpireTime")))
							return Error("CommonError", "NoFinalReward");
						user.Context.modules.map.createItem(time, haxe.lang.Runtime.toString(Field(reward, "statue")), haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), false, null);
						clan.Set(true, "clanHeadhunting", "members", user.Id, "finalRewardCollected");
						break;
					default:
						return null;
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

		/// <summary>Why the rules refuse an action on a base now, null where they let it: the event runs, the user takes
		/// part and the base is on the board (activeBases), not in a battle nor searching.</summary>
		private static string HeadhuntingRefusal(Clan clan, User user, int baseIndex, double time)
		{
			if (clan == null || clan.Get("clanHeadhunting") == null || time < haxe.lang.Runtime.toDouble(clan.Get("clanHeadhunting", "startTime"))
				|| time >= haxe.lang.Runtime.toDouble(clan.Get("clanHeadhunting", "endTime")))
				return "HeadhuntingNotActive";
			if (clan.Get("clanHeadhunting", "members", user.Id) == null)
				return "NotAMember";
			var active = (haxe.root.Array) clan.Get("clanHeadhunting", "activeBases");
			return Enumerable.Range(0, active.length).Any(i => haxe.lang.Runtime.toInt(active.__get(i)) == baseIndex) && haxe.lang.Runtime.toString(Field(Base(clan, baseIndex), "status")) == "active" ? null : "BaseNotActive";
		}

		/// <summary>The event started: the clan's group (all the clans of the event), its members (those who do not skip it)
		/// and its bases; a base's search over: its next opponent.</summary>
		private void UpdateHeadhunting(User user, Clan clan, double time)
		{
			if (clan.Get("clanHeadhunting", "rivalGroupId") == null && time >= haxe.lang.Runtime.toDouble(clan.Get("clanHeadhunting", "startTime")))
			{
				var members = Hx();
				foreach (var id in Ids(clan.Members).Where(id => !haxe.lang.Runtime.toBool(clan.Get("members", id, "skipHeadhunting") ?? false)))
					haxe.root.Reflect.setField(members, id, Hx("userId", id, "attacksCount", (int) Def(user, "clanHeadhunting", "attacksCount"), "points", 0, "receivedRewardIdxs", new haxe.root.Array()));
				var bases = new haxe.root.Array();
				for (var level = (int) Def(user, "clanHeadhunting", "minSelectebleBaseLeval"); level <= (int) Def(user, "clanHeadhunting", "maxSelectebleBaseLeval"); level++)
					foreach (var id in Ids(user.Context.defs._get(new haxe.root.Array(new object[] { "hhBases", level.ToString() }))))
						bases.push(Hx("id", id, "level", level, "status", "active"));
				var shown = new haxe.root.Array();
				for (var i = 0; i < System.Math.Min(bases.length, (int) Def(user, "clanHeadhunting", "basesToShow")); i++)
					shown.push(i);
				clan.Set(members, "clanHeadhunting", "members");
				clan.Set(haxe.root.Reflect.fields(members).length == 0, "clanHeadhunting", "emptyMembersOnStart");
				clan.Set(bases, "clanHeadhunting", "bases");
				clan.Set(shown, "clanHeadhunting", "activeBases");
				clan.Set(haxe.Json.parse(haxe.Json.stringify(user.Context.defs._get(new haxe.root.Array(new object[] { "clanHeadhunting", "chests" })))), "clanHeadhunting", "chests");
				clan.Set("group" + (long) haxe.lang.Runtime.toDouble(clan.Get("clanHeadhunting", "startTime")), "clanHeadhunting", "rivalGroupId");
			}
			if (clan.Get("clanHeadhunting", "result") == null && clan.Get("clanHeadhunting", "rivalGroupId") != null
				&& time >= haxe.lang.Runtime.toDouble(clan.Get("clanHeadhunting", "endTime")))
				HeadhuntingResult(user, clan);
			var all = (haxe.root.Array) clan.Get("clanHeadhunting", "bases");
			for (var i = 0; i < all.length; i++)
				if (haxe.lang.Runtime.toString(Field(Base(clan, i), "status")) == "searching"
					&& time >= haxe.lang.Runtime.toDouble(Field(Base(clan, i), "searchingTime")))
					NextOpponent(user, clan, i);
		}

		/// <summary>The event over: the clan's place in its group (by points, counted from 0 as the client reads it) and the reward
		/// of that place (rewardsConcordance, rewards): its clan resource to the clan's bank, its statue for each member to collect.</summary>
		private void HeadhuntingResult(User user, Clan clan)
		{
			var group = clan.Get("clanHeadhunting", "rivalGroupId");
			var points = haxe.lang.Runtime.toInt(clan.Get("clanHeadhunting", "points"));
			var place = _clans.Values.Count(c => c.Get("clanHeadhunting") != null && haxe.lang.Runtime.eq(c.Get("clanHeadhunting", "rivalGroupId"), group)
				&& haxe.lang.Runtime.toInt(c.Get("clanHeadhunting", "points")) > points);
			var concordance = (haxe.root.Array) user.Context.defs._get(new haxe.root.Array(new object[] { "clanHeadhunting", "rewardsConcordance" }));
			var reward = place < concordance.length ? user.Context.defs._get(new haxe.root.Array(new object[] { "clanHeadhunting", "rewards", concordance.__get(place) })) : null;
			var result = Hx("place", place);
			if (reward != null)
			{
				haxe.root.Reflect.setField(result, "reward", haxe.Json.parse(haxe.Json.stringify(reward)));
				var resource = haxe.lang.Runtime.toString(Field(Field(reward, "clanResource"), "type"));
				clan.Set(haxe.lang.Runtime.toInt(clan.Get("resources", resource) ?? 0) + haxe.lang.Runtime.toInt(Field(Field(reward, "clanResource"), "amount")), "resources", resource);
			}
			clan.Set(result, "clanHeadhunting", "result");
		}

		/// <summary>The base's next opponent: the next base of its level in hhBases that the clan has not beaten (none of its bases
		/// with that id excluded), on the board.</summary>
		private static void NextOpponent(User user, Clan clan, int baseIndex)
		{
			var level = haxe.lang.Runtime.toInt(Field(Base(clan, baseIndex), "level"));
			var current = haxe.lang.Runtime.toString(Field(Base(clan, baseIndex), "id"));
			var beaten = Enumerable.Range(0, ((haxe.root.Array) clan.Get("clanHeadhunting", "bases")).length).Where(i => haxe.lang.Runtime.toString(Field(Base(clan, i), "status")) == "excluded")
				.Select(i => haxe.lang.Runtime.toString(Field(Base(clan, i), "id")));
			var ids = Ids(user.Context.defs._get(new haxe.root.Array(new object[] { "hhBases", level.ToString() }))).Where(id => id == current || !beaten.Contains(id)).ToArray();
			var next = ids[(System.Array.IndexOf(ids, current) + 1) % ids.Length];
			SetBase(clan, baseIndex, "id", next, "status", "active");
		}

		/// <summary>The clan's base of the event at the index.</summary>
		private static object Base(Clan clan, int index)
		{
			return ((haxe.root.Array) clan.Get("clanHeadhunting", "bases")).__get(index);
		}

		private static object Field(object value, string name)
		{
			return value == null ? null : haxe.root.Reflect.field(value, name);
		}

		/// <summary>Fields of the base at the index set (its names and values; "searchingTime" kept only while searching):
		/// the clan's bases set anew, as the client's ClanHeadhuntingData takes them.</summary>
		private static void SetBase(Clan clan, int index, params object[] namesAndValues)
		{
			var bases = (haxe.root.Array) haxe.Json.parse(haxe.Json.stringify(clan.Get("clanHeadhunting", "bases")));
			var changed = bases.__get(index);
			for (var i = 0; i < namesAndValues.Length; i += 2)
				haxe.root.Reflect.setField(changed, (string) namesAndValues[i], namesAndValues[i + 1]);
			if (haxe.lang.Runtime.toString(haxe.root.Reflect.field(changed, "status")) != "searching")
				haxe.root.Reflect.deleteField(changed, "searchingTime");
			clan.Set(bases, "clanHeadhunting", "bases");
		}

		/// <summary>A headhunting battle ended (the batch's battleEnd, its result): a base won is out of the event and its
		/// points (the result's clanHeadhuntingPoints) are the member's and its clan's; a base lost is on the board again.</summary>
		private void HeadhuntingBattleEnded(User user, object battle, object result, double time)
		{
			var kind = haxe.root.Reflect.field(haxe.root.Reflect.field(battle, "kind"), "clanHeadhunting");
			var clan = ClanOf(user);
			if (kind == null || clan == null || clan.Get("clanHeadhunting", "members", user.Id) == null)
				return;
			var baseIndex = haxe.lang.Runtime.toInt(haxe.root.Reflect.field(kind, "baseIndex"));
			var points = haxe.root.Reflect.field(result, "clanHeadhuntingPoints");
			SetBase(clan, baseIndex, "status", points == null ? "active" : "excluded");
			if (points != null)
			{
				clan.Set(haxe.lang.Runtime.toInt(clan.Get("clanHeadhunting", "points")) + haxe.lang.Runtime.toInt(points), "clanHeadhunting", "points");
				clan.Set(haxe.lang.Runtime.toInt(clan.Get("clanHeadhunting", "members", user.Id, "points")) + haxe.lang.Runtime.toInt(points), "clanHeadhunting", "members", user.Id, "points");
				clan.Set(time, "clanHeadhunting", "lastPointsChangeTime");
			}
			CommitClan(clan);
		}

		/// <summary>GetHhStatus (sessionId, hhStartTime): the clans' matching, over once the event has started;
		/// GetClansHhPoints (sessionId, hhStartTime, groupId): each clan of the group, its points and their last change.</summary>
		private string HeadhuntingRoute(string path, NameValueCollection f)
		{
			var start = double.Parse(f["hhStartTime"] ?? "0");
			if (path == "GetHhStatus")
				return Json(new Dictionary<string, object> { { "status", System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() >= start ? "finished" : "matching" } });
			var points = new Dictionary<string, object>();
			foreach (var clan in _clans.Values.Where(c => c.Get("clanHeadhunting") != null && haxe.lang.Runtime.toString(c.Get("clanHeadhunting", "rivalGroupId")) == f["groupId"]))
				points[clan.Id] = new Dictionary<string, object> { { "points", haxe.lang.Runtime.toInt(clan.Get("clanHeadhunting", "points")) },
					{ "updated", haxe.lang.Runtime.toDouble(clan.Get("clanHeadhunting", "lastPointsChangeTime") ?? 0) } };
			return Json(points);
		}
	}
}
