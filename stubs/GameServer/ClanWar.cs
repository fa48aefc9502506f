// Stand-in for the game server's clan wars (part of the game server stand-in). The clan war server
// commands (route `execute`) change the clans held (Clans.cs) by the rules of the definitions
// (clanWar): startClanMatchmaking (the clan searches an enemy until findEnemyDuration has passed),
// stopClanMatchmaking, tickMatchmaking (the search over: the war against another searching clan, its
// stages by stageDurations, each member told with a clanWarStarted service and given the war's start report), tickClanWar (a stage over:
// the next one, or the war's end: each clan's result, lastWarResultInfo), attackEnemyCarrier (a battle
// of the second period while the member has attacks left; its end, a batch's battleEnd, counts the
// carrier's damage and its points for the clan), attackEnemyClanMember (the same against an enemy member's base;
// a win brings the points of clanWar.winPoints); each such battle's report goes to the members of both clans.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace GameServer
{
	public partial class GameServer
	{
		private int _lastWarId;

		/// <summary>The answer to a clan war server command, null for another command.</summary>
		private string ClanWarCommand(User user, NameValueCollection f)
		{
			var args = (haxe.root.Array) haxe.Json.parse(f["args"] ?? "[]");
			double time = long.Parse(f["commandTime"] ?? "0");
			var clan = ClanOf(user);
			var changed = new List<Clan> { clan };
			object result = null;
			try
			{
				switch (f["name"])
				{
					case "startClanMatchmaking":
						clan.Set(time + Def(user, "clanWar", "findEnemyDuration"), "findingEnemy");
						break;
					case "stopClanMatchmaking":
						clan.Delete("findingEnemy");
						break;
					case "tickMatchmaking":
						// The search over, the war is against another clan searching; none found, the search ends.
						if (clan.Get("findingEnemy") == null || time < haxe.lang.Runtime.toDouble(clan.Get("findingEnemy")))
							break;
						clan.Delete("findingEnemy");
						var enemy = _clans.Values.FirstOrDefault(c => c != clan && c.Get("findingEnemy") != null && c.Get("removed") == null);
						if (enemy == null)
							break;
						enemy.Delete("findingEnemy");
						changed.Add(enemy);
						StartWar(user, clan, enemy, time);
						break;
					case "tickClanWar":
						if (clan.Get("war") == null || time < haxe.lang.Runtime.toDouble(clan.Get("war", "stage", "endTime")))
							break;
						var other = _clans[haxe.lang.Runtime.toString(clan.Get("war", "enemyClanId"))];
						changed.Add(other);
						NextWarStage(user, clan, other, time);
						break;
					case "attackEnemyCarrier":
						// A battle of the war's last stage against the enemy's carrier, while the member has attacks left
						// and the carrier stands; it counts as an attack from its start.
						var target = _clans[haxe.lang.Runtime.toString(clan.Get("war", "enemyClanId"))];
						var refusal = WarAttackRefusal(user, clan);
						if (refusal == null && haxe.lang.Runtime.toInt(clan.Get("war", "enemyCarrierHealth")) <= 0)
							refusal = "EnemyCarrierDestroyed";
						if (refusal != null)
							return Error("CommonError", refusal);
						var attackIdx = haxe.lang.Runtime.toInt(clan.Get("war", "members", user.Id, "attacksUsed"));
						var squads = Self(user, "clanWarSquads", attackIdx.ToString());
						var headquarters = Ids(target.Get("map", "items")).First(id => haxe.lang.Runtime.toString(target.Get("map", "items", id, "defId")) == "clanHeadquarters");
						StartClanBattle(user, time, Hx("carrier", Hx("attackIdx", attackIdx, "attackStage", clan.Get("war", "stage", "id"), "clanId", target.Id,
							"squads", squads, "level", target.Get("map", "items", headquarters, "level"))), target.Get("map", "items"), haxe.lang.Runtime.toString(target.Get("clanBaseLocation")), squads);
						clan.Set(attackIdx + 1, "war", "members", user.Id, "attacksUsed");
						clan.Set(time, "war", "members", user.Id, "attackTime");
						break;
					case "attackEnemyClanMember":
						// A battle of the war's last stage against an enemy member's base (the map the client switched to),
						// while the member has attacks left and wins over that enemy still bring points (clanWar.winPoints).
						var enemyClan = _clans[haxe.lang.Runtime.toString(clan.Get("war", "enemyClanId"))];
						var enemyId = haxe.lang.Runtime.toString(args.__get(0));
						var memberRefusal = WarAttackRefusal(user, clan);
						if (memberRefusal == null && haxe.lang.Runtime.toInt(enemyClan.Get("war", "members", enemyId, "winsCount") ?? 0) >= ((haxe.root.Array) user.Context.defs._get(new haxe.root.Array(new object[] { "clanWar", "winPoints" }))).length)
							memberRefusal = "MaxEnemyClanMemberWins";
						if (memberRefusal != null)
							return Error("CommonError", memberRefusal);
						var memberAttackIdx = haxe.lang.Runtime.toInt(clan.Get("war", "members", user.Id, "attacksUsed"));
						var memberSquads = Self(user, "clanWarSquads", memberAttackIdx.ToString());
						var enemyBase = user.Context.storage.data;
						StartClanBattle(user, time, Hx("clanMember", Hx("enemyId", enemyId, "attackIdx", memberAttackIdx, "attackStage", clan.Get("war", "stage", "id"), "clanId", enemyClan.Id,
							"squads", memberSquads, "battleReward", Hx())), haxe.root.Reflect.field(haxe.root.Reflect.field(enemyBase, "map"), "items"),
							haxe.lang.Runtime.toString(haxe.root.Reflect.field(haxe.root.Reflect.field(enemyBase, "owner"), "primaryLocation")), memberSquads);
						clan.Set(memberAttackIdx + 1, "war", "members", user.Id, "attacksUsed");
						clan.Set(time, "war", "members", user.Id, "attackTime");
						break;
					case "applyLastWarResult":
						// The member's share of the war's end, once a war: its resources (the dock takes what the storage
						// cannot), the war's end report (clanWarEnd).
						var last = clan.Get("lastWarResultInfo");
						var warId = haxe.lang.Runtime.toInt(haxe.root.Reflect.field(last, "warId"));
						if (Self(user, "lastClanWarId") != null && haxe.lang.Runtime.toInt(Self(user, "lastClanWarId")) == warId)
							return Error("CommonError", "WarResultApplied");
						user.Context.storage._set(new haxe.root.Array(new object[] { "self", "lastClanWarId" }), warId);
						var share = haxe.root.Reflect.field(haxe.root.Reflect.field(last, "playersResources"), user.Id) ?? Hx();
						var overhead = user.Context.modules.player.addResourcesAddOverheadToDock(haxe.Json.parse(haxe.Json.stringify(share)), evtedor.ResourceChangeReason.ClanWarReward);
						var report = Hx("type", "clanWarEnd", "time", time, "viewed", false, "success", WarPoints(last, "selfClanInfo") > WarPoints(last, "enemyClanInfo"),
							"aggressorId", "", "aggressorName", "", "aggressorMapId", "", "aggressorLevel", 0, "aggressorRating", 0, "squads", new haxe.root.Array(), "canRevenge", false,
							"targetType", "clan", "targetId", clan.Id, "targetClanId", clan.Id, "targetMapId", clan.Id, "targetLevel", 0,
							"clanWarInfo1", haxe.root.Reflect.field(last, "selfClanInfo"), "clanWarInfo2", haxe.root.Reflect.field(last, "enemyClanInfo"),
							"achieveResources", share, "clanAchieveResources", haxe.root.Reflect.field(last, "clanResources"), "freeSpeedUps", haxe.root.Reflect.field(last, "freeSpeedUps"));
						if (overhead != null)
							haxe.root.Reflect.setField(report, "achieveResourcesOverhead", overhead);
						user.Context.modules.battleReports.addReport(haxe.Json.parse(haxe.Json.stringify(report)));
						changed.Clear();
						break;
					case "useClanWarReward":
						// The clan's reward of the war (unusedReward), one resource, goes to the clan's bank.
						var resource = haxe.lang.Runtime.toString(args.__get(0));
						var reward = haxe.lang.Runtime.toInt(clan.Get("unusedReward", resource) ?? 0);
						if (reward <= 0)
							return Error("CommonError", "NoClanWarReward");
						clan.Set(haxe.lang.Runtime.toInt(clan.Get("resources", resource) ?? 0) + reward, "resources", resource);
						clan.Delete("unusedReward", resource);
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
			foreach (var changedClan in changed)
				CommitClan(changedClan);
			return ClanNews(user, "{\"result\":" + haxe.Json.stringify(result) + ",\"changes\":[" + haxe.Json.stringify(RawChanges(user.Context.transaction.commit())) + "]}");
		}

		/// <summary>Why the rules refuse the member an attack now, null where they let it attack: the war runs its last
		/// stage and the member has attacks left (ClanManager.GetRemainingAttacks: the default attacks not used, at most
		/// maxAttacksCount in all).</summary>
		private static string WarAttackRefusal(User user, Clan clan)
		{
			if (clan == null || clan.Get("war") == null || haxe.lang.Runtime.toString(clan.Get("war", "stage", "id")) != ClanWarStages[ClanWarStages.Count - 1])
				return "WarNotRunning";
			var used = haxe.lang.Runtime.toInt(clan.Get("war", "members", user.Id, "attacksUsed"));
			var remaining = System.Math.Min(System.Math.Max((int) Def(user, "clanWar", "defaultAttacksCount") - used, 0), (int) Def(user, "clanWar", "maxAttacksCount") - used);
			return remaining > 0 ? null : "NoAttacksLeft";
		}

		/// <summary>The player's battle (self.currentBattle, as BattleModule saves one) of this kind against the map's items
		/// at the location, with these squads (the clan war's squads of the attack).</summary>
		private static void StartClanBattle(User user, double time, object kind, object mapItems, string location, object squads)
		{
			var context = user.Context;
			var actions = Self(user, "actions");
			var defs = evtedor.BattleConverter.doConvertDefs(context, time, mapItems, actions, context.defs._get(new haxe.root.Array(new object[] { "units" })),
				new evtedor.modules.BattleModule_startCellBattle_122__Fun(mapItems, context), location, squads);
			var state = evtedor.BattleConverter.doConvertState(context, time, mapItems, actions, new evtedor.modules.BattleModule_startCellBattle_123__Fun(mapItems, context),
				location, squads, true, true, null, new evtedor.modules.perks.SelfPerkProvider(context.storage, context.defs, context.modules.perks.idsProvider),
				new evtedor.modules.perks.OwnerPerkProvider(context.storage, context.defs, context.modules.perks.idsProvider));
			context.storage._set(new haxe.root.Array(new object[] { "self", "currentBattle" }), Hx("kind", kind, "state", haxe.Serializer.run(state), "defs", haxe.Serializer.run(defs),
				"actions", new haxe.root.Array(), "version", evtedor.battle.State.VERSION, "startTime", time));
		}

		/// <summary>A clan battle ended (the batch's battleEnd, its result): against the enemy's carrier, the carrier keeps
		/// the health the battle left its headquarters (healthPct); the health lost brings the attacker and its clan the
		/// points of the steps it crossed (BattleModule.calcPointsForCarrierDamage) and counts as its war damage; the battle's report.</summary>
		private void ClanBattleEnded(User user, object battle, object result)
		{
			var carrier = haxe.root.Reflect.field(haxe.root.Reflect.field(battle, "kind"), "carrier");
			var clan = ClanOf(user);
			var member = haxe.root.Reflect.field(haxe.root.Reflect.field(battle, "kind"), "clanMember");
			if (member != null && clan != null && clan.Get("war") != null)
			{
				MemberBattleEnded(user, clan, member, battle);
				return;
			}
			if (carrier == null || clan == null || clan.Get("war") == null || haxe.root.Reflect.field(result, "healthPct") == null)
				return;
			var enemy = _clans[haxe.lang.Runtime.toString(haxe.root.Reflect.field(carrier, "clanId"))];
			var initial = haxe.lang.Runtime.toInt(clan.Get("war", "enemyCarrierHealth"));
			var health = System.Math.Min(initial, (int) System.Math.Round(haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(result, "healthPct")) * 100));
			var points = user.Context.modules.battle.calcPointsForCarrierDamage(initial / 100, health / 100);
			clan.Set(health, "war", "enemyCarrierHealth");
			clan.Set(haxe.lang.Runtime.toInt(clan.Get("war", "points")) + points, "war", "points");
			clan.Set(haxe.lang.Runtime.toInt(clan.Get("war", "members", user.Id, "points")) + points, "war", "members", user.Id, "points");
			clan.Set(haxe.lang.Runtime.toInt(clan.Get("war", "members", user.Id, "warDamage")) + initial - health, "war", "members", user.Id, "warDamage");
			var headquarters = Ids(enemy.Get("map", "items")).First(id => haxe.lang.Runtime.toString(enemy.Get("map", "items", id, "defId")) == "clanHeadquarters");
			enemy.Set(Hx("startPercent", health, "startTime", haxe.root.Reflect.field(battle, "startTime"), "endTime", haxe.root.Reflect.field(battle, "startTime")), "map", "items", headquarters, "damageState");
			if (health <= 0)
				enemy.Set(true, "war", "ownCarrierDestroyed");
			WarBattleReport(user, clan, enemy, battle, "type", "clanWarBattleCarrier", "success", health < initial, "targetType", "clan", "targetMapId", enemy.Id,
				"targetLevel", haxe.root.Reflect.field(carrier, "level"), "damage", initial - health, "points", points);
			CommitClan(clan);
			CommitClan(enemy);
		}

		/// <summary>A battle against an enemy member's base ended (Reports.cs kept its result): its report; a win brings the attacker and its
		/// clan the points of the enemy member's next win (clanWar.winPoints by its winsCount), counted on the enemy member.</summary>
		private void MemberBattleEnded(User user, Clan clan, object member, object battle)
		{
			var victory = _battleEnds[user.Context].Result.victory;
			var enemy = _clans[haxe.lang.Runtime.toString(haxe.root.Reflect.field(member, "clanId"))];
			var enemyId = haxe.lang.Runtime.toString(haxe.root.Reflect.field(member, "enemyId"));
			var wins = haxe.lang.Runtime.toInt(enemy.Get("war", "members", enemyId, "winsCount") ?? 0);
			var points = victory ? haxe.lang.Runtime.toInt(((haxe.root.Array) user.Context.defs._get(new haxe.root.Array(new object[] { "clanWar", "winPoints" }))).__get(wins)) : 0;
			WarBattleReport(user, clan, enemy, battle, "type", "clanWarBattleBase", "success", victory, "targetType", "playerBase", "targetId", enemyId,
				"targetMapId", Self(_users[enemyId], "primaryMap"), "targetLevel", _users[enemyId].Context.modules.player.getCurrentLevel(),
				"victimName", Self(_users[enemyId], "player", "name") ?? "", "points", points);
			if (!victory)
				return;
			clan.Set(haxe.lang.Runtime.toInt(clan.Get("war", "points")) + points, "war", "points");
			clan.Set(haxe.lang.Runtime.toInt(clan.Get("war", "members", user.Id, "points")) + points, "war", "members", user.Id, "points");
			enemy.Set(wins + 1, "war", "members", enemyId, "winsCount");
			CommitClan(clan);
			CommitClan(enemy);
		}

		/// <summary>A battle of the war ended: its report (of its type, result and target), the attacker's and its clan's, at the
		/// battle's start, an addBattleReport service for each member of both clans.</summary>
		private void WarBattleReport(User user, Clan clan, Clan enemy, object battle, params object[] fields)
		{
			var report = Hx(new object[] { "time", haxe.root.Reflect.field(battle, "startTime"), "viewed", false, "aggressorId", user.Id, "aggressorClanId", clan.Id,
				"aggressorName", Self(user, "player", "name") ?? "", "aggressorMapId", Self(user, "primaryMap"), "aggressorLevel", user.Context.modules.player.getCurrentLevel(),
				"aggressorRating", Self(user, "player", "rating") ?? 0, "squads", new haxe.root.Array(), "canRevenge", false, "targetClanId", enemy.Id }.Concat(fields).ToArray());
			foreach (var id in Ids(clan.Members).Concat(Ids(enemy.Members)))
				AddService(_users[id], "addBattleReport", report);
		}

		/// <summary>The war of the two clans: its first stage (stageDurations), each clan's members in it; each member
		/// is told with a clanWarStarted service (its first period's districts) and gets the war's start report.</summary>
		private void StartWar(User user, Clan clan, Clan enemy, double time)
		{
			var warId = ++_lastWarId;
			var stage = ClanWarStages[0];
			var endTime = time + Def(user, "clanWar", "stageDurations", stage);
			foreach (var (own, other) in new[] { (clan, enemy), (enemy, clan) })
			{
				var members = Hx();
				var order = 0;
				foreach (var id in Ids(own.Members))
					haxe.root.Reflect.setField(members, id, Hx("userId", id, "attacksUsed", 0, "orderId", order++, "points", 0, "warDamage", 0));
				own.Set(Hx("warId", warId, "uniqueId", "war" + warId, "startTime", time, "stage", Hx("id", stage, "endTime", endTime), "points", 0,
					"ownCarrierDestroyed", false, "multiplier", 1, "members", members, "enemyClanId", other.Id, "enemyCarrierHealth", CarrierHealth), "war");
				// The war's start report (clanWarBegin): its aggressor is the other clan, whose logo, name, exp, members and rating it shows.
				var report = Hx("type", "clanWarBegin", "time", time, "viewed", false, "success", false, "aggressorId", other.Id, "aggressorClanId", other.Id,
					"aggressorName", other.Get("name"), "aggressorMapId", other.Id, "aggressorLevel", 0, "aggressorRating", other.Get("rating") ?? 0, "aggressorLogo", other.Get("logo"),
					"aggressorExp", other.Get("exp") ?? 0, "aggressorMembersCount", Ids(other.Members).Length, "squads", new haxe.root.Array(), "canRevenge", false,
					"targetType", "clan", "targetId", own.Id, "targetClanId", own.Id, "targetMapId", own.Id, "targetLevel", 0);
				foreach (var id in Ids(own.Members))
				{
					AddService(_users[id], "clanWarStarted", Hx("stageEndTime", endTime));
					AddService(_users[id], "addBattleReport", report);
				}
			}
		}

		/// <summary>A stage over: the next stage of both clans' war, or, after the last one, the war's end: each clan's
		/// result (lastWarResultInfo), its war counted (warsTotal, warsWon for the clan with more points).</summary>
		private void NextWarStage(User user, Clan clan, Clan enemy, double time)
		{
			var next = ClanWarStages.IndexOf(haxe.lang.Runtime.toString(clan.Get("war", "stage", "id"))) + 1;
			if (next < ClanWarStages.Count)
			{
				var stage = Hx("id", ClanWarStages[next], "endTime", haxe.lang.Runtime.toDouble(clan.Get("war", "stage", "endTime"))
					+ Def(user, "clanWar", "stageDurations", ClanWarStages[next]));
				clan.Set(stage, "war", "stage");
				enemy.Set(haxe.Json.parse(haxe.Json.stringify(stage)), "war", "stage");
				return;
			}
			var results = new[] { (clan, enemy), (enemy, clan) }.Select(pair => Hx("warId", clan.Get("war", "warId"), "time", time,
				"selfClanInfo", WarInfo(pair.Item1, pair.Item2), "enemyClanInfo", WarInfo(pair.Item2, pair.Item1), "clanResources", WarReward(user, pair.Item1, "clanWarReward"),
				"playersResources", PlayersReward(user, pair.Item1, WarPoints(pair.Item1) > WarPoints(pair.Item2)), "freeSpeedUps", new haxe.root.Array())).ToArray();
			for (var i = 0; i < 2; i++)
			{
				var (own, other) = i == 0 ? (clan, enemy) : (enemy, clan);
				own.Set(haxe.lang.Runtime.toInt(own.Get("warsTotal") ?? 0) + 1, "warsTotal");
				if (WarPoints(own) > WarPoints(other))
					own.Set(haxe.lang.Runtime.toInt(own.Get("warsWon") ?? 0) + 1, "warsWon");
				own.Set(results[i], "lastWarResultInfo");
				foreach (var resource in Ids(haxe.root.Reflect.field(results[i], "clanResources")))
					own.Set(haxe.lang.Runtime.toInt(own.Get("unusedReward", resource) ?? 0) + haxe.lang.Runtime.toInt(haxe.root.Reflect.field(haxe.root.Reflect.field(results[i], "clanResources"), resource)), "unusedReward", resource);
			}
			clan.Delete("war");
			enemy.Delete("war");
		}

		/// <summary>A clan's side of the war (ClanWarInfoData): its name, logo, exp, points, attacks used and won, the damage its carrier took.</summary>
		private static object WarInfo(Clan clan, Clan enemy)
		{
			int attacks = 0, wins = 0;
			foreach (var id in Ids(clan.Get("war", "members")))
				attacks += haxe.lang.Runtime.toInt(clan.Get("war", "members", id, "attacksUsed"));
			foreach (var id in Ids(enemy.Get("war", "members")))
				wins += haxe.lang.Runtime.toInt(enemy.Get("war", "members", id, "winsCount") ?? 0);
			return Hx("name", clan.Get("name"), "logo", clan.Get("logo"), "exp", clan.Get("exp"), "warPoint", WarPoints(clan), "attackUsed", attacks,
				"winRate", wins, "carrierDamage", CarrierHealth - haxe.lang.Runtime.toInt(enemy.Get("war", "enemyCarrierHealth")));
		}

		/// <summary>A reward of the war by the level of the clan's headquarters (mapItems.clanHeadquarters.levels: clanWarReward, the
		/// clan's; clanWarPerWinReward, each member's in a war won).</summary>
		private static object WarReward(User user, Clan clan, string kind)
		{
			var headquarters = Ids(clan.Get("map", "items")).FirstOrDefault(id => haxe.lang.Runtime.toString(clan.Get("map", "items", id, "defId")) == "clanHeadquarters");
			var level = headquarters == null ? 0 : haxe.lang.Runtime.toInt(clan.Get("map", "items", headquarters, "level"));
			var levels = (haxe.root.Array) user.Context.defs._get(new haxe.root.Array(new object[] { "mapItems", "clanHeadquarters", "levels" }));
			return haxe.Json.parse(haxe.Json.stringify(haxe.root.Reflect.field(levels.__get(level), kind) ?? Hx()));
		}

		/// <summary>Each member's share of the war's end: the reward per war won, nothing for a war not won.</summary>
		private static object PlayersReward(User user, Clan clan, bool won)
		{
			var shares = Hx();
			foreach (var id in Ids(clan.Get("war", "members")))
				haxe.root.Reflect.setField(shares, id, won ? WarReward(user, clan, "clanWarPerWinReward") : Hx());
			return shares;
		}

		/// <summary>A side's war points in a war's result.</summary>
		private static int WarPoints(object result, string side)
		{
			return haxe.lang.Runtime.toInt(haxe.root.Reflect.field(haxe.root.Reflect.field(result, side), "warPoint"));
		}

		/// <summary>The clan's war points as its members see them: its points times the war's multiplier.</summary>
		private static int WarPoints(Clan clan)
		{
			return (int) (haxe.lang.Runtime.toInt(clan.Get("war", "points")) * haxe.lang.Runtime.toDouble(clan.Get("war", "multiplier")));
		}

		/// <summary>The war's stages in their order (the client's ClanManager.WAR_STAGES).</summary>
		private static readonly List<string> ClanWarStages = new List<string> { "firstPeriod", "secondPeriod" };

		/// <summary>A carrier's full health: its damage is told in hundredths of a percent.</summary>
		private const int CarrierHealth = 10000;

		private static double Def(User user, params object[] path)
		{
			return haxe.lang.Runtime.toDouble(user.Context.defs._get(new haxe.root.Array(path)));
		}
	}
}
