/*
 * Keeps per-item research records under self.units, self.actions and self.mines in the data
 * storage, and moves each record through one start step followed by a finish, speed-up or abort
 * step. All three kinds share that cycle. Each per-kind public method reads the current record
 * with getItem and the upgrade entry for the current level with getUpgradeDef. It passes both to
 * the shared startUpgrade, finishUpgrade or abortUpgrade, together with a function that tells
 * whether a sale covers the item and a function that writes the new record. The running research
 * lives in the academy's map state, so finish and abort read the due time from there rather than
 * from the item. Finish, speed-up and abort require the item to be in the "upgrade" state, and
 * only a non-instant start sets that state.
 */
using System;

namespace evtedor.modules.research {
	/// <summary>
	/// Research of units, actions and mines. A research runs in the academy (the training camp on
	/// the map), one at a time: starting it pays the level's upgrade cost, marks the item
	/// "upgrade" and puts the academy in the "researching" state until the upgrade's duration has
	/// passed; finishing raises the item's level, speeding up pays real for the time left, and
	/// aborting refunds part of the cost. An active research sale covering the item lowers the
	/// price.
	/// </summary>
	public class ResearchModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves every field unset; the collaborators are assigned only by the other constructor.
		/// </summary>
		public ResearchModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ResearchModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player, global::evtedor.modules.ResourceExchangeModule resourceExchange, global::evtedor.CommandEvents commandEvents, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.modules.MapModule map, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.SalesModule sales) {
			global::evtedor.modules.research.ResearchModule.__hx_ctor_evtedor_modules_research_ResearchModule(this, storage, defs, player, resourceExchange, commandEvents, restrictions, map, mapStorage, sales);
		}
		
		
		/// <summary>
		/// Stores the nine collaborators as given and builds a ResearchQueries over the same
		/// storage object, so level lookups and record writes go to one store.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_research_ResearchModule(global::evtedor.modules.research.ResearchModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player, global::evtedor.modules.ResourceExchangeModule resourceExchange, global::evtedor.CommandEvents commandEvents, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.modules.MapModule map, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.SalesModule sales) {
			__hx_this.storage = storage;
			__hx_this.defs = defs;
			__hx_this.player = player;
			__hx_this.resourceExchange = resourceExchange;
			__hx_this.commandEvents = commandEvents;
			__hx_this.restrictions = restrictions;
			__hx_this.map = map;
			__hx_this.mapStorage = mapStorage;
			__hx_this.sales = sales;
			__hx_this.queries = new global::evtedor.modules.research.ResearchQueries(storage);
		}
		
		
		public global::evtedor.core.DataStorage storage;
		
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.modules.PlayerModule player;
		
		public global::evtedor.modules.ResourceExchangeModule resourceExchange;
		
		public global::evtedor.CommandEvents commandEvents;
		
		public global::evtedor.modules.RestrictionsModule restrictions;
		
		public global::evtedor.modules.MapModule map;
		
		public global::evtedor.StateMapStorage mapStorage;
		
		public global::evtedor.modules.SalesModule sales;
		
		/// <summary>
		/// Supplies the current level that selects the upgrade entry; getItem reads the record
		/// itself straight from storage.
		/// </summary>
		public global::evtedor.modules.research.ResearchQueries queries;
		
		/// <summary>
		/// Uses the entry at the level the queries report, which is the price of leaving that
		/// level: a level-2 unit uses levels[2] and ends at level 3. The first function passed
		/// becomes covers, the second becomes setItem.
		/// </summary>
		public virtual void startUpgradeUnit(double time, string unitDefId, bool instantly, bool spendReal) {
			this.startUpgrade(time, unitDefId, this.getItem("units", unitDefId), this.getUpgradeDef("units", unitDefId, this.queries.getUnitLevel(unitDefId)), instantly, spendReal, new global::evtedor.modules.research.ResearchModule_startUpgradeUnit_119__Fun(unitDefId), new global::evtedor.modules.research.ResearchModule_startUpgradeUnit_122__Fun(unitDefId, this));
		}
		
		
		/// <summary>
		/// Passes speedUp false, so this succeeds only once the academy's end time has been
		/// reached.
		/// </summary>
		public virtual void finishUpgradeUnit(double time, string unitDefId) {
			this.finishUpgrade(time, unitDefId, this.getItem("units", unitDefId), this.getUpgradeDef("units", unitDefId, this.queries.getUnitLevel(unitDefId)), false, new global::evtedor.modules.research.ResearchModule_finishUpgradeUnit_128__Fun(unitDefId, this));
		}
		
		
		/// <summary>
		/// Takes the same path as finishing but with speedUp true, so real is charged for the
		/// remaining time and the end time may still lie ahead.
		/// </summary>
		public virtual void speedUpUpgradeUnit(double time, string unitDefId) {
			this.finishUpgrade(time, unitDefId, this.getItem("units", unitDefId), this.getUpgradeDef("units", unitDefId, this.queries.getUnitLevel(unitDefId)), true, new global::evtedor.modules.research.ResearchModule_speedUpUpgradeUnit_134__Fun(unitDefId, this));
		}
		
		
		public virtual void abortUpgradeUnit(double time, string unitDefId) {
			object unit = this.getItem("units", unitDefId);
			// The refund is priced from the entry's undiscounted cost, scaled by the
			// upgradeUnitRefund multiplier.
			object refund = this.abortUpgrade(time, unit, this.getUpgradeDef("units", unitDefId, this.queries.getUnitLevel(unitDefId)), "upgradeUnitRefund");
			// abortUpgrade has already set the academy idle; only then is the function given the
			// refund and an idle copy of the record at its unchanged level.
			new global::evtedor.modules.research.ResearchModule_abortUpgradeUnit_145__Fun(unitDefId, unit, refund, unitDefId, this).__hx_invoke1_o(0.0, this.idleItem(unit));
		}
		
		
		/// <summary>
		/// Here the caller picks the level, so any level's price can be quoted; a level at or past
		/// the last index throws "not upgradable".
		/// </summary>
		public virtual object getUpgradeUnitCost(string unitId, int level, bool instantly) {
			return this.getUpgradeCost(this.getUpgradeDef("units", unitId, level), instantly, new global::evtedor.modules.research.ResearchModule_getUpgradeUnitCost_155__Fun(unitId));
		}
		
		
		public virtual void startUpgradeAction(double time, string actionDefId, bool instantly, bool spendReal) {
			// Action records follow the same cycle as units, with the level read through
			// getActionLevel.
			this.startUpgrade(time, actionDefId, this.getItem("actions", actionDefId), this.getUpgradeDef("actions", actionDefId, this.queries.getActionLevel(actionDefId)), instantly, spendReal, new global::evtedor.modules.research.ResearchModule_startUpgradeAction_56__Fun(actionDefId), new global::evtedor.modules.research.ResearchModule_startUpgradeAction_59__Fun(actionDefId, this));
		}
		
		
		public virtual void finishUpgradeAction(double time, string actionDefId) {
			this.finishUpgrade(time, actionDefId, this.getItem("actions", actionDefId), this.getUpgradeDef("actions", actionDefId, this.queries.getActionLevel(actionDefId)), false, new global::evtedor.modules.research.ResearchModule_finishUpgradeAction_65__Fun(actionDefId, this));
		}
		
		
		public virtual void speedUpUpgradeAction(double time, string actionDefId) {
			// Charges real for the time left, as for units.
			this.finishUpgrade(time, actionDefId, this.getItem("actions", actionDefId), this.getUpgradeDef("actions", actionDefId, this.queries.getActionLevel(actionDefId)), true, new global::evtedor.modules.research.ResearchModule_speedUpUpgradeAction_71__Fun(actionDefId, this));
		}
		
		
		public virtual void abortUpgradeAction(double time, string actionDefId) {
			object action = this.getItem("actions", actionDefId);
			// Action refunds use the upgradeActionRefund multiplier.
			object refund = this.abortUpgrade(time, action, this.getUpgradeDef("actions", actionDefId, this.queries.getActionLevel(actionDefId)), "upgradeActionRefund");
			new global::evtedor.modules.research.ResearchModule_abortUpgradeAction_81__Fun(refund, actionDefId, actionDefId, action, this).__hx_invoke1_o(0.0, this.idleItem(action));
		}
		
		
		public virtual object getUpgradeActionCost(string actionId, int level, bool instantly) {
			return this.getUpgradeCost(this.getUpgradeDef("actions", actionId, level), instantly, new global::evtedor.modules.research.ResearchModule_getUpgradeActionCost_91__Fun(actionId));
		}
		
		
		/// <summary>
		/// Mines are map items: their research level is also the level of the mines of that kind
		/// on the map (see setMine).
		/// </summary>
		public virtual void startUpgradeMine(double time, string mineDefId, bool instantly, bool spendReal) {
			// The upgrade entry comes from defs.mapItems while the record stays under self.mines;
			// the write function is given a closure over setMine, so map items follow the record.
			this.startUpgrade(time, mineDefId, this.getItem("mines", mineDefId), this.getUpgradeDef("mapItems", mineDefId, this.queries.getMineLevel(mineDefId)), instantly, spendReal, new global::evtedor.modules.research.ResearchModule_startUpgradeMine_178__Fun(mineDefId), new global::evtedor.modules.research.ResearchModule_startUpgradeMine_181__Fun(mineDefId, new global::haxe.lang.Closure(this, "setMine", 232820565)));
		}
		
		
		public virtual void finishUpgradeMine(double time, string mineDefId) {
			// Finishing at or after the end time passes the completed record through setMine,
			// which moves the mines on the map to the new level.
			this.finishUpgrade(time, mineDefId, this.getItem("mines", mineDefId), this.getUpgradeDef("mapItems", mineDefId, this.queries.getMineLevel(mineDefId)), false, new global::evtedor.modules.research.ResearchModule_finishUpgradeMine_198__Fun(mineDefId, new global::haxe.lang.Closure(this, "setMine", 232820565)));
		}
		
		
		public virtual void speedUpUpgradeMine(double time, string mineDefId) {
			this.finishUpgrade(time, mineDefId, this.getItem("mines", mineDefId), this.getUpgradeDef("mapItems", mineDefId, this.queries.getMineLevel(mineDefId)), true, new global::evtedor.modules.research.ResearchModule_speedUpUpgradeMine_204__Fun(mineDefId, new global::haxe.lang.Closure(this, "setMine", 232820565)));
		}
		
		
		public virtual void abortUpgradeMine(double time, string mineDefId) {
			object mine = this.getItem("mines", mineDefId);
			// Mine refunds use the upgradeMineRefund multiplier and the mapItems entry.
			object refund = this.abortUpgrade(time, mine, this.getUpgradeDef("mapItems", mineDefId, this.queries.getMineLevel(mineDefId)), "upgradeMineRefund");
			new global::evtedor.modules.research.ResearchModule_abortUpgradeMine_217__Fun(refund, mineDefId, mine, mineDefId, this).__hx_invoke1_o(0.0, this.idleItem(mine));
		}
		
		
		public virtual object getUpgradeMineCost(string mineDefId, int level, bool instantly) {
			// Quotes from defs.mapItems, matching startUpgradeMine.
			return this.getUpgradeCost(this.getUpgradeDef("mapItems", mineDefId, level), instantly, new global::evtedor.modules.research.ResearchModule_getUpgradeMineCost_227__Fun(mineDefId));
		}
		
		
		/// <summary>
		/// Writes the mine's research record and brings every mine of that kind on the map to its
		/// level.
		/// </summary>
		public virtual void setMine(string mineDefId, object value) {
			// The record is written before the map is read, so it is stored even when there is no
			// map.
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "mines", mineDefId}), value);
			// The cast truncates the numeric level read from the record.
			int level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
			object mapData = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			// A missing map or item list means there is nothing to sync; returning here is not an
			// error.
			object items = ( mapData != null ) ? global::haxe.lang.Runtime.getField(mapData, "items", 1108126720, true) : null;
			if (items == null) {
				return;
			}
			
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
			for (int i = 0; i < keys.length; i++) {
				object item = global::haxe.root.Reflect.field(items, global::haxe.lang.Runtime.toString(keys.__get(i)));
				// Only items whose defId matches and whose level differs are changed. When
				// startUpgrade marks a record "upgrade", its level is unchanged, so no map item
				// moves then. With mines at levels 2 and 3 and a new level of 3, only the level-2
				// one changes.
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)) == mineDefId && ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ) != level) {
					this.mapStorage.changeItemLevel(((int) (global::haxe.lang.Runtime.getField_f(item, "itemId", 151629774, true)) ), level);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// The research record self.[kind].[id]; an item never researched is level 0 and idle.
		/// </summary>
		public virtual object getItem(string kind, string id) {
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			// The kind is looked up by name at run time, so an unknown kind behaves like an empty
			// collection.
			object items = ( self != null ) ? global::haxe.lang.Runtime.getField(self, kind, global::haxe.lang.FieldLookup.hash(kind), true) : null;
			object item = ( items != null ) ? global::haxe.root.Reflect.field(items, id) : null;
			if (item == null) {
				// A new default object is built on each call and is not stored until a setItem
				// function writes it.
				return new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{1919096196}, new double[]{0.0});
			}
			
			return item;
		}
		
		
		/// <summary>
		/// The upgrade entry of defs.[kind].[id].levels[level]: the price and duration of reaching
		/// the next level. The last level has none.
		/// </summary>
		public virtual object getUpgradeDef(string kind, string id, int level) {
			object def = this.defs._get(new global::haxe.root.Array(new object[]{kind, id}));
			// A missing definition throws before levels is read.
			if (def == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/research/ResearchModule.hx:34: characters 18-46)");
			}
			
			global::haxe.root.Array levels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) );
			// With four entries (levels 0 to 3), levels 0 to 2 can be upgraded and level 3 throws.
			if (level >= levels.length - 1) {
				throw global::haxe.lang.HaxeException.wrap("not upgradable");
			}
			
			// Each level entry carries the price of leaving it; a lower level without an upgrade
			// entry also throws.
			object upgrade = global::haxe.lang.Runtime.getField(levels.__get(level), "upgrade", 1664201884, true);
			if (upgrade == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/research/ResearchModule.hx:38: characters 20-52)");
			}
			
			return upgrade;
		}
		
		
		/// <summary>
		/// The research sale that covers the item (covers says whether the sale's research lists
		/// hold it) and still has uses left, or null.
		/// </summary>
		public virtual object getResearchSale(global::haxe.lang.Function covers) {
			// Only the first sale in the research slot is considered; if it does not cover the
			// item, no later sale is tried.
			object sale = this.sales.getFirstSaleBySlot("research");
			if (sale == null) {
				return null;
			}
			
			object research = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(sale, "type", 1292432058, true), "research", 1130777435, true);
			// covers receives the sale's research block, not the whole sale.
			if (research == null || !global::haxe.lang.Runtime.toBool(covers.__hx_invoke1_o(0.0, research))) {
				return null;
			}
			
			// usedCount equal to maxCount means the sale is used up: maxCount 3 allows uses at
			// usedCount 0, 1 and 2.
			if (((int) (global::haxe.lang.Runtime.getField_f(research, "usedCount", 1530324306, true)) ) >= ((int) (global::haxe.lang.Runtime.getField_f(research, "maxCount", 1954584459, true)) )) {
				return null;
			}
			
			return sale;
		}
		
		
		/// <summary>
		/// Price of an upgrade as {cost, oldCost, instantCost, oldInstantCost, discount,
		/// discountGroup}: the instant price is the cost and the duration in real. A sale marked
		/// instantOnly lowers only an instant upgrade.
		/// </summary>
		public virtual object getUpgradeCost(object upgrade, bool instantly, global::haxe.lang.Function covers) {
			object oldCost = global::haxe.lang.Runtime.getField(upgrade, "cost", 1103412813, true);
			double duration = global::haxe.lang.Runtime.getField_f(upgrade, "duration", 344854356, true);
			// The instant price is the resources' value in real plus the whole duration exchanged.
			// exchangeTime gets the duration both as the time left and as the full duration, the
			// same pair finishUpgrade passes as remaining and full.
			int oldInstantCost = ((int) (global::haxe.lang.Runtime.getField_f(this.resourceExchange.getResourcesCost(oldCost, "upgrades"), "total", 338842564, true)) ) + this.resourceExchange.exchangeTime(duration, duration, "upgrades");
			int discount = 0;
			string discountGroup = null;
			object sale = this.getResearchSale(covers);
			if (sale != null) {
				object research = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(sale, "type", 1292432058, true), "research", 1130777435, true);
				// When instantly is false and instantOnly is set, discount stays 0 and
				// discountGroup stays null, so startUpgrade neither counts a sale use nor records
				// a group.
				if (instantly || !global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(research, "instantOnly", 1685196013, true))) {
					discount = ((int) (global::haxe.lang.Runtime.getField_f(research, "discount", 728763585, true)) );
					discountGroup = global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.getField_f(sale, "group", 435467071, true)) )) ));
				}
				
			}
			
			// A discount of 20 gives a rate of 0.8: an oldInstantCost of 125 becomes 100, and 126
			// also becomes 100 because the cast truncates 100.8.
			double rate = ( 100 - discount ) / 100.0;
			object result = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			// Only cost is scaled, by ResourceTools.mul; oldCost is stored as the same object that
			// was read.
			global::haxe.root.Reflect.setField(result, "cost", global::evtedor.ResourceTools.mul(oldCost, rate));
			global::haxe.root.Reflect.setField(result, "oldCost", oldCost);
			global::haxe.root.Reflect.setField(result, "instantCost", ((int) (oldInstantCost * rate) ));
			global::haxe.root.Reflect.setField(result, "oldInstantCost", oldInstantCost);
			global::haxe.root.Reflect.setField(result, "discount", discount);
			global::haxe.root.Reflect.setField(result, "discountGroup", discountGroup);
			return result;
		}
		
		
		/// <summary>
		/// The academy (the training camp on the map) must be idle, which also means no other
		/// research is running. Restrictions are checked before anything is paid. An instant
		/// research pays the cost and the duration in real and completes at once; otherwise the
		/// cost is paid (with spendReal as given), the item is marked "upgrade" and the academy
		/// researches until time + duration. A sale used here counts one more use.
		/// </summary>
		public virtual void startUpgrade(double time, string id, object item, object upgrade, bool instantly, bool spendReal, global::haxe.lang.Function covers, global::haxe.lang.Function setItem) {
			object academy = this.map.getTrainingCamp();
			if (academy == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/research/ResearchModule.hx:52: characters 20-43)");
			}
			
			// Only the academy's state decides whether a research is already running.
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(academy, "state", 67859985, true), "stateId", 912399436, true)) != "idle") {
				throw global::haxe.lang.HaxeException.wrap("academy is busy");
			}
			
			// Rejects an item already marked for upgrade even when the academy reports idle.
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "stateId", 912399436, true)) == "upgrade") {
				throw global::haxe.lang.HaxeException.wrap("in upgrade state");
			}
			
			object restriction = global::haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true);
			if (restriction != null) {
				this.restrictions.ensureRestrictionsMet(restriction);
			}
			
			// Here newLevel only labels the change reasons; completeUpgrade recomputes it from the
			// record.
			int newLevel = ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ) + 1;
			object price = this.getUpgradeCost(upgrade, instantly, covers);
			// A non-null discountGroup shows that a sale applied, so the sale is fetched again to
			// count the use.
			string saleGroup = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(price, "discountGroup", 2129083070, true));
			if (saleGroup != null) {
				object sale = this.getResearchSale(covers);
				// The research block is copied, its usedCount raised by one and written back under
				// self.sales.[id].type.
				object research = global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(sale, "type", 1292432058, true), "research", 1130777435, true));
				global::haxe.lang.Runtime.setField_f(research, "usedCount", 1530324306, ((double) (((int) (global::haxe.lang.Runtime.getField_f(research, "usedCount", 1530324306, true)) ) + 1) ));
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "sales", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(sale, "id", 23515, true)), "type"}), new global::haxe.lang.DynamicObject(new int[]{1130777435}, new object[]{research}, new int[]{}, new double[]{}));
			}
			
			if (instantly) {
				// Pays instantCost in real, and the passed flag is false whatever spendReal says.
				this.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (((int) (global::haxe.lang.Runtime.getField_f(price, "instantCost", 1552172494, true)) )) )), global::evtedor.ResourceChangeReason.ResearchInstant(id, saleGroup, newLevel), ((object) (false) ), null);
				// Instant research never changes the academy state, so the academy stays idle and
				// the record goes straight to the next level.
				this.completeUpgrade(time, id, item, upgrade, setItem);
			}
			else {
				this.player.spendResources(global::haxe.lang.Runtime.getField(price, "cost", 1103412813, true), global::evtedor.ResourceChangeReason.ResearchStart(id, saleGroup, newLevel), ((object) (spendReal) ), null);
				// Only stateId changes, so the record keeps its old level until the research
				// completes.
				object upgrading = global::evtedor.core.CopyObject.copyObjectDynamic(item);
				global::haxe.lang.Runtime.setField(upgrading, "stateId", 912399436, "upgrade");
				setItem.__hx_invoke1_o(0.0, upgrading);
				// The second time is start plus duration: time 1000 and duration 60 give 1060,
				// which finishUpgrade and abortUpgrade read as endTime.
				this.mapStorage.setMapItemState(academy, new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"researching"}, new int[]{99632527, 790726024}, new double[]{time, time + global::haxe.lang.Runtime.getField_f(upgrade, "duration", 344854356, true)}));
			}
			
		}
		
		
		/// <summary>
		/// Ends a running research: at its end time, or earlier when speedUp pays real for the time
		/// left. The academy goes back to idle.
		/// </summary>
		public virtual void finishUpgrade(double time, string id, object item, object upgrade, bool speedUp, global::haxe.lang.Function setItem) {
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "stateId", 912399436, true)) != "upgrade") {
				throw global::haxe.lang.HaxeException.wrap("not in upgrade state");
			}
			
			object academy = this.map.getTrainingCamp();
			// The academy's end time is the only record of when the research is due.
			double endTime = global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(academy, "state", 67859985, true), "endTime", 790726024, true);
			int newLevel = ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ) + 1;
			if (speedUp) {
				// Real is charged for endTime - time, with the full duration also passed: at time
				// 1030 with end 1060 and duration 60, 30 of 60 seconds are exchanged.
				int real = this.resourceExchange.exchangeTime(endTime - time, global::haxe.lang.Runtime.getField_f(upgrade, "duration", 344854356, true), "upgrades");
				this.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (real) )), global::evtedor.ResourceChangeReason.ResearchSpeedup(id, newLevel), ((object) (false) ), null);
			}
			else if (endTime > time) {
				throw global::haxe.lang.HaxeException.wrap("wrong time to upgrade");
			}
			
			// The first time recorded is when the research actually ended: now for a speed-up,
			// endTime otherwise, even when the finish comes late.
			this.mapStorage.setMapItemState(academy, new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{( speedUp ) ? time : endTime, 0.0}));
			this.completeUpgrade(time, id, item, upgrade, setItem);
		}
		
		
		/// <summary>
		/// The item reaches the next level, idle; the upgrade's experience is granted and the
		/// ResearchComplete event recorded.
		/// </summary>
		public virtual void completeUpgrade(double time, string id, object item, object upgrade, global::haxe.lang.Function setItem) {
			// The new level comes from the record, not from the upgrade entry, so a level-2 record
			// becomes level 3.
			int newLevel = ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ) + 1;
			object done = global::evtedor.core.CopyObject.copyObjectDynamic(item);
			global::haxe.lang.Runtime.setField(done, "stateId", 912399436, "idle");
			global::haxe.lang.Runtime.setField_f(done, "level", 1919096196, ((double) (newLevel) ));
			setItem.__hx_invoke1_o(0.0, done);
			object exp = global::haxe.lang.Runtime.getField(upgrade, "exp", 5049501, true);
			if (exp != null) {
				// Experience is optional in the entry and is converted with toInt.
				this.player.addExp(global::haxe.lang.Runtime.toInt(exp), global::evtedor.ResourceChangeReason.ResearchComplete(id, newLevel));
			}
			
			// The event is pushed for every completion, instant or timed.
			this.commandEvents.events.push(global::evtedor.Event.ResearchComplete);
		}
		
		
		/// <summary>
		/// Stops a running research before its end time: the academy goes back to idle and the
		/// refund (the cost times actionMultipliers.abortRefund.[refundKey]) is returned for the
		/// caller to give once the item is idle again.
		/// </summary>
		public virtual object abortUpgrade(double time, object item, object upgrade, string refundKey) {
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "stateId", 912399436, true)) != "upgrade") {
				throw global::haxe.lang.HaxeException.wrap("not in upgrade state");
			}
			
			object academy = this.map.getTrainingCamp();
			// Aborting at or after endTime is refused, so the research must then be finished
			// instead.
			if (time >= global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(academy, "state", 67859985, true), "endTime", 790726024, true)) {
				throw global::haxe.lang.HaxeException.wrap("can't abort, already upgraded");
			}
			
			// Sets the academy idle with the abort time as its first time.
			this.mapStorage.setMapItemState(academy, new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0.0}));
			object abortRefund = global::haxe.lang.Runtime.getField(this.defs._get(new global::haxe.root.Array(new object[]{"actionMultipliers"})), "abortRefund", 1814480968, true);
			// ResourceTools.mul scales the entry's full cost by the kind's multiplier: a cost of
			// 100 of a resource with a multiplier of 0.5 gives 50.
			return global::evtedor.ResourceTools.mul(global::haxe.lang.Runtime.getField(upgrade, "cost", 1103412813, true), global::haxe.lang.Runtime.getField_f(abortRefund, refundKey, global::haxe.lang.FieldLookup.hash(refundKey), true));
		}
		
		
		/// <summary>
		/// A copy of the record in the idle state at the same level.
		/// </summary>
		public virtual object idleItem(object item) {
			object idle = global::evtedor.core.CopyObject.copyObjectDynamic(item);
			// Only stateId changes, so an aborted item keeps the level it had before the research
			// started.
			global::haxe.lang.Runtime.setField(idle, "stateId", 912399436, "idle");
			return idle;
		}
		
		
		/// <summary>
		/// Answers a lookup of setMine with a closure bound to this instance, which lets the mine
		/// methods pass setMine as a function; other fields go to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 232820565:
				{
					return new global::haxe.lang.Closure(this, "setMine", 232820565);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// A dynamic call to setMine takes the id as its first argument, converted to a string, and
		/// the record as its second, and returns null; other calls go to the base class.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 232820565:
				{
					this.setMine(global::haxe.lang.Runtime.toString(dynargs[0]), dynargs[1]);
					return null;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
	}
}
