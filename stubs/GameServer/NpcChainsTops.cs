// Stand-in for the game server's part in NPC chains, tournaments and ratings (part of the game server stand-in).
// The server commands and service requests that a batch's commands queue (the shared logic's changes) are
// answered with the batch: startNpcChainTournament (the chain runs; its opponents are the players this server
// holds who run the same chain), finishNpcChain (the chain ends: the player's place among them gives its top
// reward, npcChains.rewardTables), tournamentStart (a week's tournament: its opponents are the players of the
// same league) and tournamentEnd (the player's place among them by rating). The changes the server commands
// make are the answer's "changes"; the services wait with the others for the player (Inbox.cs) and come
// as its "services", which the client applies and uses as the server does. The tops (routes npcChainsTop,
// rating) answer from the players it holds.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>What a command of a batch left for the server: its server commands and service requests.</summary>
		private static IEnumerable<evtedor.core.Change> ServerWork(object result)
		{
			var changes = (haxe.root.Array) haxe.root.Reflect.field(result, "changes");
			for (var i = 0; i < changes.length; i++)
			{
				if (changes.__get(i) is evtedor.core.Change_ExecuteServerCommand || changes.__get(i) is evtedor.core.Change_CreateService)
					yield return (evtedor.core.Change) changes.__get(i);
			}
		}

		/// <summary>The batch's answer: the changes of the server commands it runs and the services it answers ("{}" for none).</summary>
		private string AfterBatch(User user, List<evtedor.core.Change> work)
		{
			var context = user.Context;
			foreach (var change in work)
			{
				if (change is evtedor.core.Change_ExecuteServerCommand command)
				{
					if (command.name == "startNpcChainTournament")
						StartNpcChainTournament(user, haxe.lang.Runtime.toString(command.@params.__get(0)));
					else if (command.name == "finishNpcChain")
						FinishNpcChain(user, haxe.lang.Runtime.toString(command.@params.__get(1)));
					else if (command.name == "findZoneOpponents")
						FindZoneOpponents(user, (haxe.root.Array) command.@params.__get(0));
				}
				else if (change is evtedor.core.Change_CreateService request)
				{
					var data = request.type == "tournamentStart" ? TournamentStart(user, request.@params)
						: request.type == "tournamentEnd" ? TournamentEnd(user, request.@params) : null;
					if (data != null)
						Services(_undelivered, user).Add((JsonObject) JsonNode.Parse(Json(new Dictionary<string, object> { { "id", (++_lastServiceId).ToString() }, { "type", request.type }, { "data", data } })));
				}
			}
			var changes = RawChanges(context.transaction.commit());
			var services = DeliverServices(user, false);
			var answer = new List<string>();
			if (changes.length > 0)
				answer.Add("\"changes\":[" + haxe.Json.stringify(changes) + "]");
			if (services != "[]")
				answer.Add("\"services\":" + services);
			return "{" + string.Join(",", answer) + "}";
		}

		/// <summary>The users but this one whose state holds a started chain of this event (and its score).</summary>
		private IEnumerable<User> ChainRivals(User user, string eventId)
		{
			return _users.Values.Where(other => other != user && Self(other, "npcChainScores", eventId) != null
				&& Convert.ToInt32(Self(other, "npcChains", eventId, "state") ?? 0) != 0);
		}

		/// <summary>startNpcChainTournament: the chain runs (state ON), against the players who run the same chain.</summary>
		private void StartNpcChainTournament(User user, string eventId)
		{
			var storage = user.Context.storage;
			var max = Convert.ToInt32(user.Context.defs._get(new haxe.root.Array(new object[] { "npcChains", "misc", "maxPlayersCount" })));
			var opponents = ChainRivals(user, eventId).Take(Math.Max(max - 1, 0)).Select(other => (object) other.Id).ToArray();
			// The opponents first: the client's chain screen asks their top as soon as the chain runs.
			storage._set(new haxe.root.Array(new object[] { "self", "npcChains", eventId, "opponents" }), new haxe.root.Array(opponents));
			storage._set(new haxe.root.Array(new object[] { "self", "npcChains", eventId, "state" }), 1);
		}

		/// <summary>finishNpcChain: a started chain's end gives the reward of the player's place in its top
		/// (npcChainRewards, which the client shows and collects); the chain is gone, its heroes free.</summary>
		private void FinishNpcChain(User user, string eventId)
		{
			var context = user.Context;
			var chain = Self(user, "npcChains", eventId);
			if (chain == null)
				return;
			var module = context.modules.npcChain;
			if (Convert.ToInt32(haxe.root.Reflect.field(chain, "state")) != 0)
			{
				var top = NpcChainTop(eventId, new[] { user }.Concat(OpponentsOf(chain)).Distinct());
				var position = top.FindIndex(entry => (string) entry["userId"] == user.Id);
				var difficulty = module.queries.getCurrentDifficulty(eventId);
				var table = haxe.lang.Runtime.toString(haxe.root.Reflect.field(difficulty, "topRewards"));
				var multiplier = haxe.root.Reflect.field(difficulty, "resourceRewardMultiplier");
				var reward = new Dictionary<string, object>
				{
					{ "eventId", eventId },
					{ "chainId", haxe.lang.Runtime.toString(haxe.root.Reflect.field(module.queries.getCurrentStage(eventId), "chain")) },
					{ "reward", TopReward(context, table, position + 1, top.Count) },
					{ "rewardMultiplier", multiplier == null ? 1.0 : haxe.lang.Runtime.toDouble(multiplier) },
					{ "position", position },
					{ "points", top[position]["points"] },
					{ "completedCellCount", module.queries.getCompletedCellsCountInNpcChain(eventId) },
					{ "totalCellCount", module.queries.getTotalCellsCountInNpcChain(eventId) },
					{ "stage", module.queries.getCurrentStageIndex(eventId) },
					{ "playerLevel", context.modules.player.getCurrentLevel() },
				};
				var difficultyId = haxe.root.Reflect.field(chain, "difficulty");
				if (difficultyId != null)
					reward["difficulty"] = haxe.lang.Runtime.toString(difficultyId);
				var kept = Self(user, "npcChainRewards");
				var id = 0;
				while (kept != null && haxe.root.Reflect.hasField(kept, id.ToString()))
					id++;
				context.storage._set(new haxe.root.Array(new object[] { "self", "npcChainRewards", id.ToString() }), haxe.Json.parse(Json(reward)));
			}
			module.unlockHeroes(eventId);
			context.storage._delete(new haxe.root.Array(new object[] { "self", "npcChains", eventId }));
		}

		/// <summary>The reward of a place (1-based) among count players in a top reward table: its tiers are percents of the
		/// places, in order, each up to percent * count / 100 + 1 (at least the next place), as the chain's rewards dialog lists them.</summary>
		private static string TopReward(evtedor.Context context, string table, int place, int count)
		{
			var tiers = context.defs._get(new haxe.root.Array(new object[] { "npcChains", "rewardTables", table }));
			var keys = haxe.root.Reflect.fields(tiers);
			var percents = Enumerable.Range(0, keys.length).Select(i => haxe.lang.Runtime.toString(keys.__get(i))).OrderBy(int.Parse).ToList();
			var start = 1;
			foreach (var percent in percents.Take(count))
			{
				var end = Math.Clamp((int) (int.Parse(percent) / 100f * count) + 1, 1, count);
				end = Math.Max(end, start);
				if (place >= start && place <= end)
					return haxe.lang.Runtime.toString(haxe.root.Reflect.field(tiers, percent));
				start = end + 1;
			}
			return haxe.lang.Runtime.toString(haxe.root.Reflect.field(tiers, percents.Last()));
		}

		private IEnumerable<User> OpponentsOf(object chain)
		{
			var opponents = (haxe.root.Array) haxe.root.Reflect.field(chain, "opponents");
			for (var i = 0; opponents != null && i < opponents.length; i++)
			{
				if (_users.TryGetValue(haxe.lang.Runtime.toString(opponents.__get(i)), out var other))
					yield return other;
			}
		}

		/// <summary>The chain's top among these users: each one's points, time and cells won in its chain of the event, its
		/// public info; by points, then the shorter time.</summary>
		private List<Dictionary<string, object>> NpcChainTop(string eventId, IEnumerable<User> users)
		{
			return users.Where(u => Self(u, "npcChainScores", eventId) != null).Select(u =>
			{
				var entry = Info(u);
				var cells = (haxe.root.Array) Self(u, "npcChains", eventId, "completedCells");
				entry["userId"] = u.Id;
				entry["points"] = Convert.ToInt32(Self(u, "npcChainScores", eventId, "points") ?? 0);
				entry["time"] = haxe.lang.Runtime.toDouble(Self(u, "npcChainScores", eventId, "time") ?? 0.0);
				entry["progress"] = cells == null ? 0 : cells.length;
				return entry;
			}).OrderByDescending(entry => (int) entry["points"]).ThenBy(entry => (double) entry["time"]).ToList();
		}

		/// <summary>tournamentStart (league, endTime, excludes): a week's tournament against the players of the league it asks
		/// for (its excluded ones left out), ending when it asks.</summary>
		private object TournamentStart(User user, object request)
		{
			var league = Convert.ToInt32(haxe.root.Reflect.field(request, "league"));
			var excludes = (haxe.root.Array) haxe.root.Reflect.field(request, "excludes");
			var excluded = Enumerable.Range(0, excludes == null ? 0 : excludes.length).Select(i => haxe.lang.Runtime.toString(excludes.__get(i))).ToList();
			var opponents = _users.Values.Where(other => other != user && !excluded.Contains(other.Id) && Self(other, "tournament") != null
				&& Convert.ToInt32(Self(other, "tournament", "league") ?? 0) == league).Select(other => other.Id).ToArray();
			return new Dictionary<string, object> { { "opponents", opponents }, { "endTime", haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(request, "endTime")) } };
		}

		/// <summary>tournamentEnd (opponents): the player's place (from 0) by rating among its opponents, and their number.</summary>
		private object TournamentEnd(User user, object request)
		{
			var opponents = (haxe.root.Array) haxe.root.Reflect.field(request, "opponents");
			var ids = Enumerable.Range(0, opponents == null ? 0 : opponents.length).Select(i => haxe.lang.Runtime.toString(opponents.__get(i))).ToList();
			var players = new[] { user }.Concat(ids.Where(_users.ContainsKey).Select(id => _users[id])).Distinct()
				.OrderByDescending(u => Convert.ToInt32(Self(u, "player", "rating") ?? 0)).ToList();
			return new Dictionary<string, object> { { "position", players.IndexOf(user) }, { "total", players.Count }, { "opponents", ids } };
		}

		/// <summary>rating ("region", if given): the players this server holds (of that region), by rating.</summary>
		private string RatingRoute(NameValueCollection f)
		{
			var region = f["region"];
			return Json(_users.Values.Where(u => u.Context != null && (string.IsNullOrEmpty(region) || (string) Self(u, "player", "region") == region))
				.Select(Info).OrderByDescending(info => (int) info["rating"]).ToList());
		}

		/// <summary>npcChainsTop ("slot": the chain, "users": a JSON array of ids): the chain's top among those users.</summary>
		private string NpcChainTopRoute(NameValueCollection f)
		{
			var ids = JsonSerializer.Deserialize<string[]>(f["users"] ?? "[]");
			return Json(NpcChainTop(f["slot"], ids.Where(_users.ContainsKey).Distinct().Select(id => _users[id])));
		}
	}
}
