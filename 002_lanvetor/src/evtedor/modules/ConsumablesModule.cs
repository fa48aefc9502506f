/*
 * Tracks a player's hero-boost consumable counts in shared storage under
 * self.heroBoostConsumables, and adds, checks, removes or spends them, with an option to buy a
 * shortfall with the "real" resource. The bulk methods walk the keys of a dynamic id-to-count
 * object in orderedKeys order and hand each id to a per-item method. Each operation records its
 * changes in a resource-change stat made by the player module, and pushStat then forwards that
 * stat to statReporter as a client event. Adding also queues a GainHeroBoostConsumables event on
 * commandEvents. Counts that fall to zero or below are deleted rather than stored, and missing
 * entries read as zero.
 */
namespace evtedor.modules
{
	public class ConsumablesModule : haxe.lang.HxObject
	{
		public evtedor.core.DataStorage storage;
		public evtedor.core.DefStorage defs;
		public PlayerModule player;
		public CommandEvents commandEvents;
		public evtedor.core.TransactionManager statReporter;

		public ConsumablesModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, PlayerModule player, CommandEvents commandEvents, evtedor.core.TransactionManager statReporter)
		{
			this.storage = storage;
			this.defs = defs;
			this.player = player;
			this.commandEvents = commandEvents;
			this.statReporter = statReporter;
		}

		/// <summary>
		/// Each id goes through addOneConsumable, which makes and pushes its own stat, so n ids can
		/// produce n separate stat reports rather than one.
		/// </summary>
		public virtual void addConsumables(object consumables, ResourceChangeReason reason)
		{
			haxe.root.Array ids = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(consumables);
			for (int i = 0; i < ids.length; i++)
			{
				string id = haxe.lang.Runtime.toString(ids.__get(i));
				addOneConsumable(id, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(consumables, id)), reason);
			}
		}

		public virtual void addOneConsumable(string id, int count, ResourceChangeReason reason)
		{
			// The id must have a def, and clan-material types are rejected; both checks throw
			// before storage is touched.
			object def = defs._get(new haxe.root.Array(new object[] { "heroBoostConsumables", id }));
			if (def == null)
			{
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ConsumablesModule.hx:21: characters 27-68)");
			}

			if (haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(def, "type", 1292432058, true)) == "clanmaterial")
			{
				throw haxe.lang.HaxeException.wrap("Попытка добавления кланового материала игроку.");
			}

			// The stat is created before the change and pushed after it, so it carries everything
			// addOneConsumablesWithStat recorded.
			object stat = player.createResourceChangeStat(reason);
			addOneConsumablesWithStat(id, count, stat);
			pushStat(stat);
		}

		/// <summary>
		/// This method does not push the stat; the caller owns it and pushes it, as
		/// addOneConsumable does.
		/// </summary>
		public virtual void addOneConsumablesWithStat(string id, int count, object stat)
		{
			// Adds to the existing count, for example owning 3 and adding 2 stores 5.
			int before = getCurrentCount(id);
			storage._set(new haxe.root.Array(new object[] { "self", "heroBoostConsumables", id }), (object)(before + count));

			string type = haxe.lang.Runtime.toString(defs._get(new haxe.root.Array(new object[] { "heroBoostConsumables", id, "type" })));
			if (type == null)
			{
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ConsumablesModule.hx:32: characters 52-98)");
			}
			commandEvents.events.push(Event.GainHeroBoostConsumables(type, count));

			evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveItem(stat, id, "consumable", count);
		}

		/// <summary>
		/// Returns false at the first id whose requested count exceeds the owned count. Equal
		/// counts pass, and an empty object returns true.
		/// </summary>
		public virtual bool hasConsumables(object consumables)
		{
			haxe.root.Array ids = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(consumables);
			for (int i = 0; i < ids.length; i++)
			{
				string id = haxe.lang.Runtime.toString(ids.__get(i));
				object count = haxe.root.Reflect.field(consumables, id);
				// For example, owning 2 and asking for 3 gives diff 1, so the result is false.
				int diff = haxe.lang.Runtime.toInt(count) - getCurrentCount(id);
				if (diff > 0)
				{
					return false;
				}
			}

			return true;
		}

		public virtual void spendConsumables(object consumables, ResourceChangeReason reason, bool spendReal)
		{
			object stat = player.createResourceChangeStat(reason);
			haxe.root.Array ids = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(consumables);
			for (int i = 0; i < ids.length; i++)
			{
				string id = haxe.lang.Runtime.toString(ids.__get(i));
				object s = haxe.root.Reflect.field(consumables, id);
				int time = getCurrentCount(id);
				// amount is what would remain after the spend, and a negative value is the
				// shortfall.
				int amount = time - haxe.lang.Runtime.toInt(s);
				if (amount < 0)
				{
					// For example, owning 2, asking for 5 with realCost 10 gives spend 3 and cost
					// 30; the entry is then deleted because amount becomes 0.
					if (spendReal)
					{
						int spend = -amount;
						amount = 0;
						object realCost = defs._get(new haxe.root.Array(new object[] { "heroBoostConsumables", id, "realCost" }));
						if (realCost == null)
						{
							throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ConsumablesModule.hx:72: characters 36-86)");
						}
						int cost = haxe.lang.Runtime.toInt(realCost) * spend;
						int currentReal = player.removeResource("real", cost);
						if (currentReal < cost)
						{
							throw haxe.lang.HaxeException.wrap("Недостаточно реала для докупки расходника " + id);
						}
						// The purchase is reported as its own stat with a PurchaseByGold reason
						// and pushed at once, before the main stat for the whole call.
						object purchaseStat = player.createResourceChangeStat(ResourceChangeReason.PurchaseByGold(id));
						evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendResource(purchaseStat, "real", currentReal);
						evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveItem(purchaseStat, id, "consumable", spend);
						pushStat(purchaseStat);
					}
					else
					{
						throw haxe.lang.HaxeException.wrap("Нехватает расходника " + id + " (" + time + " < " + haxe.lang.Runtime.toString(s) + ")");
					}
				}
				// Zero or negative results remove the key instead of storing a non-positive count.
				if (amount <= 0)
				{
					storage._delete(new haxe.root.Array(new object[] { "self", "heroBoostConsumables", id }));
				}
				else
				{
					storage._set(new haxe.root.Array(new object[] { "self", "heroBoostConsumables", id }), (object)amount);
				}
				// The main stat records the full requested amount, including any part bought with
				// real.
				evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendItem(stat, id, "consumable", haxe.lang.Runtime.toInt(s));
			}
			pushStat(stat);
		}

		public virtual void removeConsumables(object consumables, ResourceChangeReason reason)
		{
			object stat = player.createResourceChangeStat(reason);
			haxe.root.Array ids = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(consumables);
			for (int i = 0; i < ids.length; i++)
			{
				string id = haxe.lang.Runtime.toString(ids.__get(i));
				removeOneConsumable(id, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(consumables, id)), stat);
			}

			pushStat(stat);
		}

		/// <summary>
		/// Throws before any write when the owned count is smaller than amount. The stat is filled
		/// but not pushed, because removeConsumables pushes it once after the loop.
		/// </summary>
		public virtual void removeOneConsumable(string id, int amount, object stat)
		{
			int time = getCurrentCount(id);
			if (time < amount)
			{
				throw haxe.lang.HaxeException.wrap("Нехватает расходника " + id + " (" + time + " < " + amount + ")");
			}
			int after = time - amount;
			if (after <= 0)
			{
				storage._delete(new haxe.root.Array(new object[] { "self", "heroBoostConsumables", id }));
			}
			else
			{
				storage._set(new haxe.root.Array(new object[] { "self", "heroBoostConsumables", id }), (object)after);
			}

			evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendItem(stat, id, "consumable", amount);
		}

		/// <summary>
		/// Each level of storage.data may be absent, so every missing step yields 0 instead of
		/// failing.
		/// </summary>
		private int getCurrentCount(string id)
		{
			object data = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			object owned = data != null ? haxe.lang.Runtime.getField(data, "heroBoostConsumables", 758636583, true) : null;
			object before = owned != null ? haxe.root.Reflect.field(owned, id) : null;
			return before != null ? haxe.lang.Runtime.toInt(before) : 0;
		}

		/// <summary>
		/// Stats whose params fail StatUtils.checkParams are dropped silently; the rest are
		/// converted and queued as a client change.
		/// </summary>
		private void pushStat(object stat)
		{
			if (!StatUtils.checkParams(haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
			{
				return;
			}
			haxe.root.Array revenue = evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
			statReporter.changes.push(evtedor.core.Change.ClientEvent(evtedor.client.ClientEvent.ScientificRevenueDataChanged(revenue)));
		}
	}
}
