// Stand-in for the game server's clan map and clan perks: the carrier's buildings (the clan's map) are
// bought, upgraded and moved through the shared logic's map rules (MapStorage over the clan's state,
// MapModule.moveItem), paid from the clan's bank; the factory's ticks bought for premium currency; the clan's laboratory researches a perk's next grade,
// paid from the bank, and at its end each member's next answer brings the perk (addClanPerk).
namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The clan's map as the shared logic's map rules read and write it: the clan state's "map",
		/// each write a clan change; its headquarters' level gives the buildings' limits.</summary>
		private class ClanMapStorage : evtedor.MapStorage
		{
			private readonly Clan _clan;

			public ClanMapStorage(Clan clan, evtedor.core.DefStorage defs) : base(haxe.lang.EmptyObject.EMPTY)
			{
				__hx_ctor_evtedor_MapStorage(this, defs);
				_clan = clan;
			}

			public override object getRoot()
			{
				return _clan.Get("map");
			}

			public override void _set(haxe.root.Array<object> path, object value)
			{
				path.unshift("map");
				_clan.Storage._set(path, value);
			}

			public override void _delete(haxe.root.Array<object> path)
			{
				path.unshift("map");
				_clan.Storage._delete(path);
			}

			/// <summary>The level of the clan's headquarters (its items' limits, mapItemsAmount).</summary>
			public override object getHeadquartersLevel()
			{
				var items = getBuildings(false);
				for (var i = 0; i < items.length; i++)
				{
					var item = items.__get(i);
					var def = defs._get(new haxe.root.Array<object>(new object[] { "mapItems", haxe.lang.Runtime.toString(haxe.root.Reflect.field(item, "defId")) }));
					if (evtedor.CastTools.as_ClanHeadquartersDef(def) != null)
						return ((haxe.root.Array) haxe.root.Reflect.field(def, "levels")).__get(haxe.lang.Runtime.toInt(haxe.root.Reflect.field(item, "level")));
				}
				return base.getHeadquartersLevel();
			}

			/// <summary>The upgrade done: the item idle at its next level, the level's upgrade exp the clan's (its level, defs clanLevels).</summary>
			public override void completeUpgradeItem(double time, object mapItem)
			{
				var def = defs._get(new haxe.root.Array<object>(new object[] { "mapItems", haxe.lang.Runtime.toString(haxe.root.Reflect.field(mapItem, "defId")) }));
				var upgrade = haxe.root.Reflect.field(((haxe.root.Array) haxe.root.Reflect.field(def, "levels")).__get(haxe.lang.Runtime.toInt(haxe.root.Reflect.field(mapItem, "level"))), "upgrade");
				_clan.Set(haxe.lang.Runtime.toInt(_clan.Get("exp") ?? 0) + haxe.lang.Runtime.toInt(haxe.root.Reflect.field(upgrade, "exp") ?? 0), "exp");
				setMapItemState(mapItem, Hx("stateId", "idle", "startTime", time, "endTime", 0));
				changeItemLevel(haxe.lang.Runtime.toInt(haxe.root.Reflect.field(mapItem, "itemId")), haxe.lang.Runtime.toInt(haxe.root.Reflect.field(mapItem, "level")) + 1);
			}
		}

		/// <summary>A Haxe function calling the given C# one with its arguments.</summary>
		private class Fn : haxe.lang.Function
		{
			private readonly System.Func<object[], object> _call;

			public Fn(System.Func<object[], object> call) : base(-1, 0)
			{
				_call = call;
			}

			public override object __hx_invokeDynamic(object[] dynargs)
			{
				return _call(dynargs);
			}
		}

		/// <summary>The clan server commands on its map and perks (their name and arguments as ServerCommandAPI sends
		/// them); false for another command.</summary>
		private bool ClanMapCommand(User user, Clan clan, string name, haxe.root.Array args, double time)
		{
			var map = new ClanMapStorage(clan, user.Context.defs);
			// The cost handler of the map rules (defId, cost, ...): the clan's bank pays.
			var pay = new Fn(a => { PayFromBank(clan, a[1]); return null; });
			var restrictions = new haxe.lang.Closure(user.Context.modules.restrictions, "ensureRestrictionsMet", 607808855);
			switch (name)
			{
				case "buyCarrierMapItem":
					// defId, x, y
					var defId = haxe.lang.Runtime.toString(args.__get(0));
					var cost = user.Context.defs._get(new haxe.root.Array(new object[] { "mapItems", defId, "buildCost" }));
					map.createItem(time, defId, haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)), cost, false, pay, restrictions, 0, 0, null);
					return true;
				case "upgradeCarrierMapItem":
					// itemId, instantly
					map.setUpgradeState(time, haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)), false, pay,
						new Fn(a => null), restrictions);
					return true;
				case "moveCarrierMapItem":
					// itemId, x, y
					user.Context.modules.map.moveItem(map, haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)), haxe.lang.Runtime.toInt(args.__get(2)));
					return true;
				case "speedUpFactoryWithoutOverhead":
					// itemId, speedUpCount: the player pays the factory's ticks in premium currency (their time's speed-up, the
					// level's multiplier), the clan's bank gets what they make up to its capacity
					var factory = clan.Get("map", "items", haxe.lang.Runtime.toString(args.__get(0)));
					var factoryLevel = ((haxe.root.Array) haxe.root.Reflect.field(user.Context.defs._get(new haxe.root.Array(new object[] { "mapItems",
						haxe.lang.Runtime.toString(haxe.root.Reflect.field(factory, "defId")) })), "levels")).__get(haxe.lang.Runtime.toInt(haxe.root.Reflect.field(factory, "level")));
					var ticksTime = haxe.lang.Runtime.toInt(args.__get(1)) * haxe.lang.Runtime.toDouble(user.Context.defs._get(new haxe.root.Array(new object[] { "clan", "factoryTickTimeout" })));
					var real = (int) (user.Context.modules.resourceExchange.exchangeTime(ticksTime, ticksTime, "clansSpeedups") * haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(factoryLevel, "speedUpCostMultiplier")));
					user.Context.modules.player.spendResources(Hx("real", real), evtedor.ResourceChangeReason.ClanFactorySpeedup, false, null);
					var rate = haxe.root.Reflect.field(factoryLevel, "rate");
					foreach (var resource in Ids(rate))
					{
						var held = haxe.lang.Runtime.toInt(clan.Get("resources", resource) ?? 0);
						var made = (int) (haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(rate, resource)) * ticksTime / 3.6E6);
						var room = user.Context.modules.clan.clanResourceLimitsCalculator.getResourceLimit(clan.Storage.data, resource) - held;
						clan.Set(held + System.Math.Max(0, System.Math.Min(made, room)), "resources", resource);
					}
					return true;
				case "researchPerkPackNextGrade":
					// treeId, packId: the pack's next grade, when its packs before are the member's and the laboratory is free
					var treeId = haxe.lang.Runtime.toString(args.__get(0));
					var packId = haxe.lang.Runtime.toString(args.__get(1));
					if (clan.Get("perkGradeResearch") != null || !user.Context.modules.clanPerks.isPackAvailable(treeId, packId, null))
						throw new System.InvalidOperationException("the laboratory is busy or the pack is not available");
					var gradeIndex = haxe.lang.Runtime.toInt(clan.Get("perksTrees", treeId, packId) ?? -1) + 1;
					var grade = user.Context.modules.clanPerks.getGrade(treeId, packId, gradeIndex);
					PayFromBank(clan, haxe.root.Reflect.field(grade, "cost"));
					clan.Set(Hx("treeId", treeId, "packId", packId, "gradeIndex", gradeIndex, "endTime",
						time + haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(grade, "researchTime"))), "perkGradeResearch");
					return true;
				case "finalizeResearchPerkGrade":
					// the research done: the grade is the clan's and each member's
					var research = clan.Get("perkGradeResearch");
					if (research == null || time < haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(research, "endTime")))
						throw new System.InvalidOperationException("no research done");
					var perk = Hx("treeId", haxe.root.Reflect.field(research, "treeId"), "packId", haxe.root.Reflect.field(research, "packId"),
						"gradeIndex", haxe.root.Reflect.field(research, "gradeIndex"));
					clan.Set(haxe.root.Reflect.field(research, "gradeIndex"), "perksTrees", haxe.root.Reflect.field(research, "treeId"), haxe.root.Reflect.field(research, "packId"));
					clan.Delete("perkGradeResearch");
					foreach (var id in Ids(clan.Members))
						AddService(_users[id], "addClanPerk", perk);
					return true;
			}
			return false;
		}

		/// <summary>The clan's state (JSON), as the server holds it.</summary>
		public string ClanJson(string clanId)
		{
			return haxe.Json.stringify(_clans[clanId].Storage.data);
		}

		/// <summary>The clan's bank pays the cost; a resource it lacks refuses the command.</summary>
		private static void PayFromBank(Clan clan, object cost)
		{
			foreach (var resource in Ids(cost))
			{
				var left = haxe.lang.Runtime.toInt(clan.Get("resources", resource) ?? 0) - haxe.lang.Runtime.toInt(haxe.root.Reflect.field(cost, resource));
				if (left < 0)
					throw new System.InvalidOperationException("not enough " + resource + " in the clan's bank");
				clan.Set(left, "resources", resource);
			}
		}
	}
}
