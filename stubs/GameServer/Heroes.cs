// Stand-in for the game server's part in the heroes' consumables: the server commands (route `execute`)
// of the workshop's crafting and of selling consumables, which run on the server's state with the shared
// logic's modules. A craft spends the blueprint's cost (resources) and its required consumables
// (PlayerModule.spendResources, ConsumablesModule.spendConsumables, the premium currency for what is
// missing when the client asks so), and puts the workshop in the state "crafting" for the blueprint's
// duration; its tick makes the workshop ready when that time is over (CraftModule.setWorkshopReady);
// collecting gives the blueprint's result and leaves the workshop idle. A sale takes the consumables and
// gives their sell cost. The answer holds the changes made, which the client applies to its own state.
using System.Collections.Specialized;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The answer to a server command of this area, null for another command.</summary>
		private string HeroesCommand(User user, NameValueCollection f)
		{
			var context = user.Context;
			var args = (haxe.root.Array) haxe.Json.parse(f["args"] ?? "[]");
			double time = long.Parse(f["commandTime"] ?? "0");
			try
			{
				switch (f["name"])
				{
					case "startCraft":
						// workshopId, blueprintId, spendReal
						StartCraft(context, haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toString(args.__get(1)), haxe.lang.Runtime.toBool(args.__get(2)), time);
						break;
					case "tickCraft":
						// workshopId
						TickCraft(context, haxe.lang.Runtime.toInt(args.__get(0)), time);
						break;
					case "collectCraft":
						// workshopId, speedUp
						CollectCraft(context, haxe.lang.Runtime.toInt(args.__get(0)), haxe.lang.Runtime.toBool(args.__get(1)), time);
						break;
					case "sellBoostConsumables":
						// boostConsumableId, value
						SellBoostConsumables(context, haxe.lang.Runtime.toString(args.__get(0)), haxe.lang.Runtime.toInt(args.__get(1)));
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
			return "{\"result\":null,\"changes\":[" + haxe.Json.stringify(RawChanges(context.transaction.commit())) + "]}";
		}

		private static void StartCraft(evtedor.Context context, int workshopId, string blueprintId, bool spendReal, double time)
		{
			var workshop = Workshop(context, workshopId);
			if (haxe.lang.Runtime.toString(haxe.root.Reflect.field(haxe.root.Reflect.field(workshop, "state"), "stateId")) != "idle")
				throw haxe.lang.HaxeException.wrap("the workshop is busy");
			var blueprint = context.defs._get(new haxe.root.Array(new object[] { "craftBlueprints", blueprintId }));
			if (blueprint == null)
				throw haxe.lang.HaxeException.wrap("no blueprint " + blueprintId);
			var restriction = haxe.root.Reflect.field(blueprint, "restriction");
			if (restriction != null)
				context.modules.restrictions.ensureRestrictionsMet(restriction);
			var reason = evtedor.ResourceChangeReason.CraftStart(haxe.lang.Runtime.toString(haxe.root.Reflect.field(blueprint, "resultConsumable")));
			context.modules.player.spendResources(haxe.root.Reflect.field(blueprint, "cost"), reason, spendReal, null);
			context.modules.consumables.spendConsumables(haxe.root.Reflect.field(blueprint, "requiredConsumables"), reason, spendReal);
			context.modules.mapStorage._set(new haxe.root.Array<object>(new object[] { "items", workshopId.ToString(), "blueprintId" }), blueprintId);
			var state = haxe.Json.parse("{\"stateId\":\"crafting\"}");
			haxe.root.Reflect.setField(state, "startTime", time);
			haxe.root.Reflect.setField(state, "endTime", time + haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(blueprint, "duration")));
			context.modules.mapStorage.setMapItemState(workshop, state);
		}

		/// <summary>The craft's time over, the workshop is ready to be collected.</summary>
		private static void TickCraft(evtedor.Context context, int workshopId, double time)
		{
			var workshop = Workshop(context, workshopId);
			var state = haxe.root.Reflect.field(workshop, "state");
			if (haxe.lang.Runtime.toString(haxe.root.Reflect.field(state, "stateId")) == "crafting" && time >= haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(state, "endTime")))
				context.modules.craft.setWorkshopReady(workshop, time);
		}

		private static void CollectCraft(evtedor.Context context, int workshopId, bool speedUp, double time)
		{
			TickCraft(context, workshopId, time);
			var workshop = Workshop(context, workshopId);
			if (speedUp || haxe.lang.Runtime.toString(haxe.root.Reflect.field(haxe.root.Reflect.field(workshop, "state"), "stateId")) != "ready")
				throw haxe.lang.HaxeException.wrap("the craft is not ready");
			var blueprint = context.defs._get(new haxe.root.Array(new object[] { "craftBlueprints", haxe.lang.Runtime.toString(haxe.root.Reflect.field(workshop, "blueprintId")) }));
			context.modules.consumables.addOneConsumable(haxe.lang.Runtime.toString(haxe.root.Reflect.field(blueprint, "resultConsumable")),
				haxe.lang.Runtime.toInt(haxe.root.Reflect.field(blueprint, "resultAmount")), evtedor.ResourceChangeReason.CraftResult);
			var idle = haxe.Json.parse("{\"stateId\":\"idle\"}");
			haxe.root.Reflect.setField(idle, "startTime", time);
			haxe.root.Reflect.setField(idle, "endTime", time);
			context.modules.mapStorage.setMapItemState(workshop, idle);
			context.modules.mapStorage._delete(new haxe.root.Array<object>(new object[] { "items", workshopId.ToString(), "blueprintId" }));
		}

		/// <summary>The consumables taken, their sell cost given.</summary>
		private static void SellBoostConsumables(evtedor.Context context, string consumableId, int count)
		{
			var sellCost = context.defs._get(new haxe.root.Array(new object[] { "heroBoostConsumables", consumableId, "sellCost" }));
			if (sellCost == null || count <= 0)
				throw haxe.lang.HaxeException.wrap("cannot sell " + consumableId);
			var reason = evtedor.ResourceChangeReason.StorageItemSold(consumableId);
			context.modules.consumables.removeConsumables(haxe.root._DynamicObject.DynamicObject_Impl_.make(consumableId, count), reason);
			var price = haxe.Json.parse("{}");
			var resources = haxe.root.Reflect.fields(sellCost);
			for (var i = 0; i < resources.length; i++)
			{
				var resource = haxe.lang.Runtime.toString(resources.__get(i));
				haxe.root.Reflect.setField(price, resource, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(sellCost, resource)) * count);
			}
			context.modules.player.addResources(price, reason);
		}

		private static object Workshop(evtedor.Context context, int workshopId)
		{
			var workshop = haxe.root.Reflect.field(haxe.root.Reflect.field(context.modules.mapStorage.getRoot(), "items"), workshopId.ToString());
			if (workshop == null)
				throw haxe.lang.HaxeException.wrap("no workshop " + workshopId);
			return workshop;
		}
	}
}
