// Stand-in for the game server's part in battle reports, replays and visits (part of the game server stand-in).
// A battle's end on another player's base (the batch's battleEnd while the session is switched to that base,
// Battle.cs) is the defender's too: the shared logic's replay of the battle (BattleModule.endBattle, whose
// result the battle's change handler tells) gives the defender a battleResult service, delivered with its
// next answer (its chat connections get a system message, on which the client pings the server): the result
// for the defender, the buildings' damage and the defence report (the aggressor, the squads it sent and lost,
// the battle's id); the defender's ApplyBattleResultModule applies it on both sides (rating, plundered
// resources, the report). The server keeps the battle for its replay (route getReplay: the version of the
// battle simulation, then its defs, initial state, actions and duration, as the client's replay reads them),
// as many battles of each defender as a player keeps reports (commonVariables.maxBattleReportsCount); an older one is gone.
// Route checkVersion: whether the client (its version) can show another player's base (that player's client
// version at its last init): "ok", or a conflict when that player plays a newer version.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The replays of the battles kept for each defender (by user id), by battle id, oldest first.</summary>
		private readonly Dictionary<string, List<KeyValuePair<string, string>>> _replays = new Dictionary<string, List<KeyValuePair<string, string>>>();
		/// <summary>The client version each player had at its last init.</summary>
		private readonly Dictionary<string, string> _clientVersions = new Dictionary<string, string>();
		private readonly Dictionary<evtedor.Context, BattleEndListener> _battleEnds = new Dictionary<evtedor.Context, BattleEndListener>();
		private int _lastBattleId;

		/// <summary>Before a battleEnd: the battle being fought on another player's base and that player, else null.</summary>
		private Tuple<object, User> BattleOnOthersBase(User user)
		{
			var owner = haxe.root.Reflect.field(user.Context.storage.data, "owner");
			var battle = Self(user, "currentBattle");
			if (owner == null || battle == null || !_users.TryGetValue(haxe.lang.Runtime.toString(haxe.root.Reflect.field(owner, "userId")) ?? "", out var defender))
				return null;
			if (!_battleEnds.ContainsKey(user.Context))
				user.Context.modules.battle.changeHandler.addListener(_battleEnds[user.Context] = new BattleEndListener());
			return Tuple.Create(haxe.Json.parse(haxe.Json.stringify(battle)), defender);
		}

		/// <summary>After the battleEnd: the battle is kept for its replay and the defender gets its result and report.</summary>
		private void BattleEnded(User attacker, Tuple<object, User> fought, long time)
		{
			var result = _battleEnds[attacker.Context].Result;
			var battle = fought.Item1;
			var defender = fought.Item2;
			var battleId = (++_lastBattleId).ToString();
			var replay = new haxe.Serializer();
			replay.serialize(evtedor.battle.State.VERSION);
			var data = haxe.Json.parse("{}");
			haxe.root.Reflect.setField(data, "defs", haxe.Unserializer.run(haxe.lang.Runtime.toString(haxe.root.Reflect.field(battle, "defs"))));
			haxe.root.Reflect.setField(data, "state", haxe.Unserializer.run(haxe.lang.Runtime.toString(haxe.root.Reflect.field(battle, "state"))));
			haxe.root.Reflect.setField(data, "batch", haxe.root.Reflect.field(battle, "actions"));
			haxe.root.Reflect.setField(data, "duration", result.end);
			replay.serialize(data);
			if (!_replays.TryGetValue(defender.Id, out var replays))
				_replays[defender.Id] = replays = new List<KeyValuePair<string, string>>();
			replays.Add(new KeyValuePair<string, string>(battleId, replay.toString()));
			var kept = Convert.ToInt32(defender.Context.defs._get(new haxe.root.Array(new object[] { "commonVariables", "maxBattleReportsCount" })));
			while (replays.Count > Math.Max(kept, 1))
				replays.RemoveAt(0);

			// The squads the aggressor sent: their unit, how many went and how many were lost.
			var squads = new JsonArray();
			for (var ids = (haxe.ds.MapIterator<int>) result.squads.keys(); ids.hasNext();)
			{
				var id = ids.next();
				var squad = result.squads.get(id);
				if (squad.deployed)
					squads.Add(new JsonObject { ["squadId"] = id, ["squadDef"] = haxe.lang.Runtime.toString(Self(attacker, "squads", id.ToString(), "units", "defId")),
						["squadCount"] = squad.initialUnitHealths.length, ["squadDead"] = squad.losses.units });
			}
			var damage = new JsonObject();
			for (var items = (haxe.ds.MapIterator<int>) result.damage.keys(); items.hasNext();)
			{
				var item = items.next();
				damage[item.ToString()] = result.damage.get(item);
			}
			var report = new JsonObject
			{
				["type"] = "player", ["targetType"] = "playerBase", ["targetMapId"] = haxe.lang.Runtime.toString(Self(defender, "primaryMap")), ["targetId"] = defender.Id,
				["targetLevel"] = defender.Context.modules.player.getCurrentLevel(), ["success"] = result.victory, ["time"] = time, ["viewed"] = false,
				["aggressorId"] = attacker.Id, ["aggressorName"] = haxe.lang.Runtime.toString(Self(attacker, "player", "name")) ?? "", ["aggressorMapId"] = haxe.lang.Runtime.toString(Self(attacker, "primaryMap")),
				["aggressorLevel"] = attacker.Context.modules.player.getCurrentLevel(), ["aggressorRating"] = Convert.ToInt32(Self(attacker, "player", "rating") ?? 0),
				["aggressorExp"] = Convert.ToInt32(Self(attacker, "player", "exp") ?? 0), ["squads"] = squads, ["battleId"] = battleId, ["canRevenge"] = true
			};
			var service = new JsonObject { ["id"] = (++_lastServiceId).ToString(), ["type"] = "battleResult",
				["data"] = new JsonObject { ["result"] = !result.victory, ["time"] = time, ["buildingDamage"] = damage, ["battleReport"] = report } };
			Services(_undelivered, defender).Add(service);
			foreach (var client in _chatClients.Where(c => c.User == defender))
				ChatSend(client, new JsonObject
				{
					["type"] = "message", ["channel"] = "User",
					["message"] = new JsonObject { ["system"] = true, ["time"] = time, ["text"] = "battle_report_title_playerBase_" + (result.victory ? "win" : "fail"), ["userId"] = defender.Id, ["args"] = new JsonArray() }
				});
		}

		/// <summary>getReplay (battleId): the battle's replay, or ReplayNotFound for a battle the server no longer keeps.</summary>
		private string Replay(NameValueCollection f)
		{
			var replay = _replays.Values.SelectMany(r => r).FirstOrDefault(r => r.Key == f["battleId"]);
			return replay.Value ?? Error("ReplayNotFound", "no replay of battle " + f["battleId"]);
		}

		/// <summary>checkVersion (userId: the player whose base the client would show; version: the client's).</summary>
		private string CheckVersion(NameValueCollection f)
		{
			if (!_clientVersions.TryGetValue(f["userId"] ?? "", out var theirs) || !Version.TryParse(theirs, out var their) || !Version.TryParse(f["version"], out var ours) || their <= ours)
				return "{\"status\":\"ok\"}";
			return "{\"status\":\"version_conflict_text\"}";
		}

		/// <summary>Told the result of each battle the player's state ends (BattleModule.endBattle).</summary>
		private class BattleEndListener : haxe.lang.HxObject, evtedor.modules.IBattleResultChangeListener
		{
			public evtedor.battle.ProcessResult Result;

			public void battleEnd(string cellId, evtedor.battle.ProcessResult battleReport)
			{
				Result = battleReport;
			}

			public void cellCaptured(string cellId)
			{
			}
		}
	}
}
