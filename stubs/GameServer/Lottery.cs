// Stand-in for the game server's part in the wheel lottery: the server commands (route `execute`)
// `resetLotteryWheel` and `getLotteryWin`, whose draws only the server may make. They run on the
// server's state with the shared logic: the tokens (or the premium currency for missing ones) are
// spent as consumables (ConsumablesModule.spendConsumables); a new wheel holds one sector a urn of the
// lottery's chest, each drawn by the lottery's reward provider (LotteryRewardProvider, the chests' urn
// draw); a spin picks a sector by the weights of its reward category (the chest's random) and gives
// its reward as an opened chest gives it (ChestsModule.useOpenChestResults). The answer holds the
// command's result and the changes it made, which the client applies to its own state.
using System.Collections.Specialized;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The answer to a lottery server command, null for another command.</summary>
		private string LotteryCommand(User user, NameValueCollection f)
		{
			var context = user.Context;
			var args = (haxe.root.Array) haxe.Json.parse(f["args"] ?? "[]");
			object result;
			try
			{
				switch (f["name"])
				{
					case "resetLotteryWheel":
						// needToSpendTokens, forReal, lotteryId, time
						result = ResetLotteryWheel(context, haxe.lang.Runtime.toBool(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)),
							haxe.lang.Runtime.toString(args.__get(2)), haxe.lang.Runtime.toDouble(args.__get(3)));
						break;
					case "getLotteryWin":
						// forReal, lotteryId, time
						result = GetLotteryWin(context, haxe.lang.Runtime.toBool(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)),
							haxe.lang.Runtime.toDouble(args.__get(2)));
						break;
					default:
						return null;
				}
			}
			catch (System.Exception e)
			{
				context.transaction.rollback();
				return Error("CommonError", f["name"] + ": " + e.Message);
			}
			var changes = new haxe.root.Array(new object[0]);
			var committed = context.transaction.commit();
			for (var i = 0; i < committed.length; i++)
			{
				if (committed.__get(i) is evtedor.core.Change_Set set)
					changes.push(new haxe.root.Array(new object[] { "set", set.path, set.newValue }));
				else if (committed.__get(i) is evtedor.core.Change_Delete delete)
					changes.push(new haxe.root.Array(new object[] { "delete", delete.path }));
			}
			return "{\"result\":" + haxe.Json.stringify(result) + ",\"changes\":[" + haxe.Json.stringify(changes) + "]}";
		}

		/// <summary>A new wheel: one sector a urn of the lottery's chest; the stars stay.</summary>
		private static object ResetLotteryWheel(evtedor.Context context, bool needToSpendTokens, bool forReal, string lotteryId, double time)
		{
			var lottery = Lottery(context, lotteryId);
			if (needToSpendTokens)
				context.modules.consumables.spendConsumables(haxe.root.Reflect.field(lottery, "resetCost"), evtedor.ResourceChangeReason.LotteryReset(forReal ? "real" : "token"), forReal);
			var chestId = haxe.lang.Runtime.toString(haxe.root.Reflect.field(lottery, "chestId"));
			var chest = context.defs._get(new haxe.root.Array(new object[] { "chests", chestId }));
			context.modules.chests.sureChestRandomSeed(chestId, time);
			var urns = (haxe.root.Array) haxe.root.Reflect.field(haxe.root.Reflect.field(chest, "rewardLogic"), "perUrn");
			var sectors = new haxe.root.Array(new object[0]);
			for (var i = 0; i < urns.length; i++)
				sectors.push(context.modules.eventLottery.rewardProvider.getRewardCategoryFromUrn(chestId, i.ToString(), chest, urns.__get(i), time));
			var stars = context.storage._get(new haxe.root.Array(new object[] { "self", "lotteryData", "wheelLottery", "starsCount" }));
			var wheel = haxe.Json.parse("{}");
			haxe.root.Reflect.setField(wheel, "starsCount", stars ?? 0);
			haxe.root.Reflect.setField(wheel, "endTime", context.modules.eventLottery.getActiveLotteryEndTime(time));
			haxe.root.Reflect.setField(wheel, "rewardCategorys", sectors);
			context.storage._set(new haxe.root.Array(new object[] { "self", "lotteryData", "wheelLottery" }), wheel);
			return sectors;
		}

		/// <summary>A spin: a sector of the wheel by its weight, its reward given; the sector's index and the reward given.</summary>
		private static object GetLotteryWin(evtedor.Context context, bool forReal, string lotteryId, double time)
		{
			var lottery = Lottery(context, lotteryId);
			var sectors = (haxe.root.Array) context.storage._get(new haxe.root.Array(new object[] { "self", "lotteryData", "wheelLottery", "rewardCategorys" }));
			if (sectors == null)
				throw haxe.lang.HaxeException.wrap("no wheel for lottery " + lotteryId);
			context.modules.consumables.spendConsumables(haxe.root.Reflect.field(lottery, "playCost"), evtedor.ResourceChangeReason.LotteryRun(forReal ? "real" : "token"), forReal);
			var chestId = haxe.lang.Runtime.toString(haxe.root.Reflect.field(lottery, "chestId"));
			var provider = context.modules.eventLottery.rewardProvider;
			context.modules.chests.sureChestRandomSeed(chestId, time);
			var sector = new evtedor.modules.chests._ChestRewardProvider.ChestsRandom(context.storage, chestId)
				.weightedRandom(sectors, new evtedor.modules.chests.CategoryWeightFunction(time, provider));
			var sectorId = sectors.indexOf(sector, null);
			context.storage._set(new haxe.root.Array(new object[] { "self", "lotteryData", "wheelLottery", "currentSectorId" }), sectorId);
			var given = context.modules.chests.useOpenChestResults(chestId, new haxe.root.Array(new object[] { provider.getRewardDataFromCategory(sector, time) }), time);
			var win = haxe.Json.parse("{}");
			haxe.root.Reflect.setField(win, "sectorId", sectorId);
			haxe.root.Reflect.setField(win, "reward", given.__get(0));
			return win;
		}

		private static object Lottery(evtedor.Context context, string lotteryId)
		{
			var lottery = context.defs._get(new haxe.root.Array(new object[] { "lotteries", lotteryId }));
			if (lottery == null)
				throw haxe.lang.HaxeException.wrap("no lottery " + lotteryId);
			return lottery;
		}
	}
}
