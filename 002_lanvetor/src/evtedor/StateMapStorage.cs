/*
 * Stores the player's map inside a shared DataStorage document under its "map" key and adds game
 * rules on top of MapStorage. These rules cover finishing builds and upgrades (optionally paid
 * speed-ups), experience awards, refunds on aborted builds, hero-place limits and market limits
 * read from definitions. StateMapStorage sends getRoot, _set and _delete to that document, so its
 * own writes to the map go under "map". Construction registers a MapItemLevelListener that copies
 * the highest level of each item definition into "self.levels". It does this only while MapQueries
 * reports that the loaded map is the player's own primary map. The __hx_ members let the Haxe
 * runtime reach fields and methods by name hash.
 */
using System;

namespace evtedor {
	/// <summary>
	/// Map storage bound to a live game context: it reads and writes the player document through
	/// storage and reaches other modules through context.modules.
	/// </summary>
	public class StateMapStorage : MapStorage {
		/// <summary>
		/// Creates an instance without running setup; storage, context and queries stay null until
		/// __hx_ctor_evtedor_StateMapStorage fills them.
		/// </summary>
		public StateMapStorage(global::haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {}
		
		public StateMapStorage(global::evtedor.core.DataStorage storage, global::evtedor.Context ctx) : base(haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.StateMapStorage.__hx_ctor_evtedor_StateMapStorage(this, storage, ctx);
		}
		
		/// <summary>
		/// Runs the MapStorage setup with the context's definitions first, then sets the fields,
		/// then registers the listener. The callback handed to the listener reads _gthis.queries,
		/// so queries must be assigned before any change event can reach it. The listener writes
		/// levels into ctx.storage, while this class reads the map through the storage argument.
		/// </summary>
		protected static void __hx_ctor_evtedor_StateMapStorage(global::evtedor.StateMapStorage __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.Context ctx) {
			global::evtedor.StateMapStorage _gthis = __hx_this;
			global::evtedor.MapStorage.__hx_ctor_evtedor_MapStorage(__hx_this, ctx.defs);
			__hx_this.storage = storage;
			__hx_this.context = ctx;
			__hx_this.queries = new global::evtedor.MapQueries(storage);
			// The listener gets a function rather than a fixed bool, so the primary-owned check is
			// run again on each change event against the current document.
			global::evtedor.modules.IMapChangeListener listener = ((global::evtedor.modules.IMapChangeListener) (((global::evtedor.modules.IMapChangeListener) (new global::evtedor._StateMapStorage.MapItemLevelListener(ctx.storage, ((global::haxe.lang.Function) (new global::evtedor.StateMapStorage___hx_ctor_evtedor_StateMapStorage_20__Fun(_gthis))))) )) );
			_gthis.changeHandler.addListener(listener);
		}
		
		
		/// <summary>
		/// Ownership checks over the same storage; used by createHeroPlace and by the level
		/// listener's callback.
		/// </summary>
		public global::evtedor.MapQueries queries;
		
		/// <summary>
		/// Game context giving access to definitions and to the other modules (player, perks,
		/// globalMap, resourceExchange, sales, consumables, commandEvents).
		/// </summary>
		public global::evtedor.Context context;
		
		/// <summary>
		/// Player document; the map lives under data.map and player-wide records under data.self.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// With a headquarters item present, the result is the entry of its definition's levels
		/// array at the item's level index. For example, an item at level 2 yields levels[2], the
		/// third entry. It throws if the definition is missing, and uses the base result when there
		/// is no headquarters item.
		/// </summary>
		public override object getHeadquartersLevel() {
			object item = this.getHeadquarters();
			if (item != null) {
				object hqDef = this.defs._get(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(item, "defId", 1461859584, true))})) ));
				if (hqDef != null) {
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:26: characters 25-60)");
				}
				
				return ((global::haxe.root.Array<object>) (((object) (haxe.lang.Runtime.getField(CastTools.to_HeadquartersDef(hqDef), "levels", 609205871, true))) )).__get(((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(item, "level", 1919096196, true))) ));
			}
			
			return base.getHeadquartersLevel();
		}
		
		
		/// <summary>
		/// Reads the player's recorded guerillaFacility level from self.levels, not from items on
		/// this map, so the limit holds on any loaded map. That level indexes the facility
		/// definition's levels, and the result is mapItemsLimit[marketType]. For example, level 1
		/// with mapItemsLimit {market: 3} gives 3 for "market" and 0 for any key that is absent.
		/// With no recorded facility level the result is 0.
		/// </summary>
		public override int getMarketTypeLimit(string marketType) {
			object self = haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object levels = ((self != null) ? haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null);
			object lvl = ((levels != null) ? haxe.root.Reflect.field(levels, "guerillaFacility") : null);
			if (lvl != null) {
				// The facility definition must exist once a level is recorded; a missing one
				// throws instead of returning 0.
				object gsDef = this.defs._get(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"mapItems", "guerillaFacility"})) ));
				if (gsDef != null) {
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:36: characters 23-80)");
				}
				
				object gsLvl = ((object) (((global::haxe.root.Array<object>) (((object) (haxe.lang.Runtime.getField(CastTools.to_GuerillaFacilityDef(gsDef), "levels", 609205871, true))) )).__get(((int) (global::haxe.lang.Runtime.toInt(lvl)) ))) );
				object marketLimits = haxe.lang.Runtime.getField(((object) (((object) (gsLvl)) )), "mapItemsLimit", 825248983, true);
				// hasField keeps an absent market type at 0 instead of converting a missing value.
				if (haxe.root.Reflect.hasField(marketLimits, marketType)) {
					return ((int) (global::haxe.lang.Runtime.toInt(haxe.root.Reflect.field(marketLimits, marketType))) );
				}
				 else {
					return 0;
				}
				
			}
			
			return 0;
		}
		
		
		/// <summary>
		/// Only "heroPlace" gets a bonus: the player's BuildingLimit_heroPlace perk value is added
		/// to the base limit. For example, base 2 plus perk 1 gives 3; any other type returns the
		/// base limit unchanged.
		/// </summary>
		public override int getMapItemLimit(string type) {
			int ret = 0;
			if (type == "heroPlace") {
				global::evtedor.modules.perks.PerksQueries queries = this.context.modules.perks.queries;
				ret = ((int) (((global::evtedor.modules.perks.SelfPerkProvider) (new global::evtedor.modules.perks.SelfPerkProvider(queries.storage, queries.defs, queries.idsProvider))).getValue(global::evtedor._ReservedPerkEffectId.ReservedPerkEffectId_Impl_.toPerkEffectId("BuildingLimit_heroPlace"))) );
			}
			
			return ((int) (global::haxe.lang.Runtime.toInt(base.getMapItemLimit(type))) ) + ret;
		}
		
		
		/// <summary>
		/// Checks the hero-place limit before delegating to the base create. On the player's own
		/// primary map the limit is getMapItemLimit("heroPlace"), which includes perks. On any
		/// other map it is the global map module's hero limit for this map id. n counts existing
		/// items of the definition's type, and creation throws once limit &lt;= n. For example,
		/// limit 3 with 3 placed throws, while 2 placed passes.
		/// </summary>
		public override void createHeroPlace(double time, int itemId, int heroId, int x, int y, string ownerId) {
			object mapItem = this.defs._get(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"mapItems", "heroPlace"})) ));
			if (mapItem != null) {
			}
			else {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:52: characters 19-69)");
			}
			
			int n = this.getMapItemsCount(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "type", 1292432058, true)));
			if (this.queries.isPrimaryOwnedMap()) {
				int limit = this.getMapItemLimit("heroPlace");
				if (limit <= n) {
					throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Достигнуто максимальное количество ", global::haxe.lang.Runtime.toString(((object) (limit) ))), " построек типа "), global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "type", 1292432058, true))), " на данном уровне штаба"));
				}
				
			}
			 else {
				// Off the primary owned map the map id is required; a map without an id throws
				// before any limit is looked up.
				object tmp = haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
				string tmp1 = ((tmp != null) ? global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tmp, "id", 23515, true)) : null);
				string tmp2 = null;
				if (tmp1 != null) {
					tmp2 = tmp1;
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:60: characters 25-51)");
				}
				
				if (this.context.modules.globalMap.getHeroLimit(tmp2) <= n) {
					throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Достигнуто максимальное количество построек типа ", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "type", 1292432058, true))), " для шахты "), tmp2));
				}
				
			}
			
			// Reached only when the applicable limit still has room.
			base.createHeroPlace(time, itemId, heroId, x, y, ownerId);
		}
		
		
		/// <summary>
		/// Completes an upgrade of the item with this itemId, which must be in the "upgrade" state.
		/// Without speed-up, the item's endTime must not be later than time, and completion is
		/// stamped with endTime rather than the call time. With speed-up, completion is stamped
		/// with time and the player pays "real" for the remaining duration. Both paths end in
		/// completeUpgradeItem.
		/// </summary>
		public virtual void finishUpgrade(double time, int itemId, bool speedUp) {
			object tmp = haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			object tmp1 = ((tmp != null) ? haxe.lang.Runtime.getField(tmp, "items", 1108126720, true) : null);
			// Item ids are stored as string keys under map.items, so the int is turned into its
			// string form.
			object tmp2 = ((tmp1 != null) ? haxe.root.Reflect.field(tmp1, global::haxe.root.Std.@string(((object) (((int) (itemId) ))))) : null);
			object tmp3 = null;
			if (tmp2 != null) {
				tmp3 = tmp2;
			}
			else {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:69: characters 23-60)");
			}
			
			object mapItem = tmp3;
			if (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true)) != "upgrade") {
				throw haxe.lang.HaxeException.wrap("not in upgrade state");
			}
			
			// Default completion moment is the scheduled end, so a late call does not shift the
			// item's timeline.
			double t = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "endTime", 790726024, true));
			if (speedUp) {
				object mapItemDef = this.defs._get(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))})) ));
				if (mapItemDef != null) {
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:76: characters 23-63)");
				}
				
				// A sped-up upgrade finishes now; t replaces the scheduled end.
				t = time;
				// The upgrade entry belongs to the item's current level, and its duration is the
				// full length of the upgrade being skipped.
				object lvlDef = ((global::haxe.root.Array<object>) (((object) (haxe.lang.Runtime.getField(((object) (((object) (mapItemDef)) )), "levels", 609205871, true))) )).__get(((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(mapItem, "level", 1919096196, true))) ));
				object itemLvlDef = haxe.lang.Runtime.getField(((object) (((object) (lvlDef)) )), "upgrade", 1664201884, true);
				if (itemLvlDef != null) {
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:78: characters 28-68)");
				}
				
				// Price is derived from the time still left (endTime - time) against the full
				// upgrade duration, under the "building" exchange category.
				int real = this.context.modules.resourceExchange.exchangeTime(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "endTime", 790726024, true)) - time, haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(((object) (((object) (itemLvlDef)) )), "duration", 344854356, true)), "building");
				// The reason records the level being reached, current level + 1.
				global::evtedor.ResourceChangeReason reason = global::evtedor.ResourceChangeReason.MapItemUpgradeSpeedup(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)), (int)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(mapItem, "level", 1919096196, true)) + 1);
				this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (real) )), reason, ((object) (false) ), null);
			}
			 else if (t > time) {
				throw haxe.lang.HaxeException.wrap("wrong time to upgrade");
			}
			
			this.completeUpgradeItem(t, mapItem);
		}
		
		
		/// <summary>
		/// Finishes construction of an item in the "building" state. With speed-up the player first
		/// pays "real" for the remaining build time. Every path then awards the definition's
		/// buildExp, runs the base finish and pushes a BuildMapItem event. The time argument is
		/// used here only for the speed-up price.
		/// </summary>
		public override void finishCreateItem(double time, int itemId, bool speedUp) {
			object tmp = haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			object tmp1 = null;
			if (tmp != null) {
				object tmp2 = haxe.lang.Runtime.getField(tmp, "items", 1108126720, true);
				tmp1 = ((tmp2 != null) ? haxe.root.Reflect.field(tmp2, global::haxe.root.Std.@string(((object) (((int) (itemId) ))))) : null);
			}
			 else {
				tmp1 = null;
			}
			
			object tmp3 = null;
			if (tmp1 != null) {
				tmp3 = tmp1;
			}
			else {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:89: characters 23-48)");
			}
			
			object mapItem = tmp3;
			if (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true)) != "building") {
				throw haxe.lang.HaxeException.wrap("not in building state");
			}
			
			// The definition is required on both paths because buildExp is read from it after the
			// speed-up branch.
			object mapItemDef = this.defs._get(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))})) ));
			if (mapItemDef != null) {
			}
			else {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:93: characters 19-59)");
			}
			
			if (speedUp) {
				global::evtedor.modules.ResourceExchangeModule exchange = this.context.modules.resourceExchange;
				// Remaining build time, endTime minus now, is priced against the definition's full
				// buildDuration.
				double tmp4 = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "endTime", 790726024, true)) - time;
				// A definition without buildDuration throws here, but only when speeding up.
				object tmp5 = haxe.lang.Runtime.getField(mapItemDef, "buildDuration", 257852578, true);
				double tmp6 = 0;
				if (tmp5 != null) {
					tmp6 = haxe.lang.Runtime.toDouble(tmp5);
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:96: characters 110-134)");
				}
				
				int real = exchange.exchangeTime(tmp4, tmp6, "building");
				// Unlike an upgrade speed-up, the reason carries the item's current level, not
				// level + 1.
				global::evtedor.ResourceChangeReason reason = global::evtedor.ResourceChangeReason.MapItemBuildSpeedup(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)), (int)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(mapItem, "level", 1919096196, true)));
				this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (real) )), reason, ((object) (false) ), null);
			}
			
			// Experience is granted before the base finish runs, and the event is pushed after it.
			this.context.modules.player.addExp(((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(mapItemDef, "buildExp", 1403820559, true))) ), global::evtedor.ResourceChangeReason.MapItemBuildComplete(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))));
			base.finishCreateItem(time, itemId, speedUp);
			this.context.modules.commandEvents.events.push(global::evtedor.Event.BuildMapItem(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))));
		}
		
		
		/// <summary>
		/// Applies a finished upgrade at the given time. Experience comes from
		/// levels[level].upgrade.exp, read before the level changes, so an item going from 2 to 3
		/// earns the exp listed under levels[2]. The item is then set idle with endTime 0 and time
		/// in the other numeric state field, and its level is raised by one through
		/// changeItemLevel. Finishing a headquarters upgrade also lets the sales module try to
		/// start a triggered sale at that time.
		/// </summary>
		public override void completeUpgradeItem(double time, object mapItem) {
			// Definitions are read through context.defs here, while other methods use the
			// inherited defs.
			object mapItemDef = this.context.defs._get(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))})) ));
			if (mapItemDef != null) {
			}
			else {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:106: characters 19-67)");
			}
			
			global::evtedor.modules.PlayerModule player = this.context.modules.player;
			object upgradeDef = haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (((object) (haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true))) )).__get(((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(mapItem, "level", 1919096196, true))) )), "upgrade", 1664201884, true);
			if (upgradeDef != null) {
			}
			else {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:107: characters 39-79)");
			}
			
			player.addExp(((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(upgradeDef, "exp", 5049501, true))) ), global::evtedor.ResourceChangeReason.MapItemUpgradeComplete(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))));
			// Setting the state before changing the level means listeners see the state change
			// first and the level change second.
			this.setMapItemState(mapItem, new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0}));
			this.changeItemLevel(((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(mapItem, "itemId", 151629774, true))) ), ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(mapItem, "level", 1919096196, true))) ) + 1);
			this.context.modules.commandEvents.events.push(global::evtedor.Event.UpgradeMapItem(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)), (int)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(mapItem, "level", 1919096196, true))));
			if (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItemDef, "type", 1292432058, true)) == "headquarters") {
				this.context.modules.sales.tryStartTriggeredResourceSale(time);
			}
			
		}
		
		
		/// <summary>
		/// Aborts construction and refunds part of its cost. The item is fetched before the base
		/// abort runs so its defId is still at hand for the refunds. Resources are refunded as
		/// buildCost scaled by actionMultipliers.abortRefund.mapItemBuildAbort. Materials listed in
		/// materialBuildCost are returned one id at a time, scaled by
		/// mapItemBuildAbortMaterialsRefund.
		/// </summary>
		public override void abortCreateItem(double time, int itemId) {
			global::evtedor.StateMapStorage _gthis = this;
			object tmp = haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			object tmp1 = null;
			if (tmp != null) {
				object tmp2 = haxe.lang.Runtime.getField(tmp, "items", 1108126720, true);
				tmp1 = ((tmp2 != null) ? haxe.root.Reflect.field(tmp2, global::haxe.root.Std.@string(((object) (((int) (itemId) ))))) : null);
			}
			 else {
				tmp1 = null;
			}
			
			object tmp3 = null;
			if (tmp1 != null) {
				tmp3 = tmp1;
			}
			else {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:125: characters 23-48)");
			}
			
			object mapItem = tmp3;
			base.abortCreateItem(time, itemId);
			object actionMultipliers = this.context.defs._get(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"actionMultipliers"})) ));
			// buildCost is required; a definition without it throws after the base abort has
			// already run.
			object mapItemCost = this.defs._get(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)), "buildCost"})) ));
			if (mapItemCost != null) {
			}
			else {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:129: characters 20-70)");
			}
			
			this.context.modules.player.addResources(global::evtedor.ResourceTools.mul(mapItemCost, haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(actionMultipliers, "abortRefund", 1814480968, true), "mapItemBuildAbort", 2099482705, true))), global::evtedor.ResourceChangeReason.MapItemBuildAbort(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))));
			// materialBuildCost is optional; without it only resources are refunded.
			object tmp4 = this.defs._get(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)), "materialBuildCost"})) ));
			if (tmp4 != null) {
				int index1 = 0;
				global::haxe.root.Array<object> materialIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(tmp4);
				while (index1 < materialIds.length) {
					string materialId = global::haxe.lang.Runtime.toString(materialIds.__get(index1));
					++index1;
					// The scaled material count is truncated toward zero, so 3 units at a 0.5
					// multiplier refund 1.
					_gthis.context.modules.consumables.addOneConsumable(materialId, ((int) ((global::haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(tmp4, materialId)) * haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(actionMultipliers, "abortRefund", 1814480968, true), "mapItemBuildAbortMaterialsRefund", 833847859, true)))) ), global::evtedor.ResourceChangeReason.MapItemBuildAbort(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Base-class reads go through this root, which is null when the document has no map yet.
		/// </summary>
		public override object getRoot() {
			return haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
		}
		
		
		/// <summary>
		/// Prepends "map" to the caller's path array in place, so ["items","5"] becomes
		/// ["map","items","5"] and the caller's array is changed as well.
		/// </summary>
		public override void _set(global::haxe.root.Array<object> path, object value) {
			path.unshift(((object) ("map") ));
			this.storage._set(path, value);
		}
		
		
		/// <summary>
		/// Same in-place "map" prefix as _set before deleting from the document.
		/// </summary>
		public override void _delete(global::haxe.root.Array<object> path) {
			path.unshift(((object) ("map") ));
			this.storage._delete(path);
		}
		
		
		/// <summary>
		/// Dynamic field writes are matched by name hash to the three fields declared here; any
		/// other name goes to MapStorage.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					return value;
				}
				
				
				case 427267567:
				{
					this.context = ((global::evtedor.Context) (value) );
					return value;
				}
				
				
				case 366842214:
				{
					this.queries = ((global::evtedor.MapQueries) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Each method name hash returns a Closure bound to this instance, and each field hash
		/// returns the field's value; other hashes go to MapStorage.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1498403274:
				{
					return new global::haxe.lang.Closure(this, "_delete", 1498403274);
				}
				
				
				case 1059250339:
				{
					return new global::haxe.lang.Closure(this, "_set", 1059250339);
				}
				
				
				case 506568152:
				{
					return new global::haxe.lang.Closure(this, "getRoot", 506568152);
				}
				
				
				case 858640895:
				{
					return new global::haxe.lang.Closure(this, "abortCreateItem", 858640895);
				}
				
				
				case 1610085270:
				{
					return new global::haxe.lang.Closure(this, "completeUpgradeItem", 1610085270);
				}
				
				
				case 1831506018:
				{
					return new global::haxe.lang.Closure(this, "finishCreateItem", 1831506018);
				}
				
				
				case 801545353:
				{
					return new global::haxe.lang.Closure(this, "finishUpgrade", 801545353);
				}
				
				
				case 567655377:
				{
					return new global::haxe.lang.Closure(this, "createHeroPlace", 567655377);
				}
				
				
				case 755399842:
				{
					return new global::haxe.lang.Closure(this, "getMapItemLimit", 755399842);
				}
				
				
				case 1165683919:
				{
					return new global::haxe.lang.Closure(this, "getMarketTypeLimit", 1165683919);
				}
				
				
				case 1726471847:
				{
					return new global::haxe.lang.Closure(this, "getHeadquartersLevel", 1726471847);
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				case 366842214:
				{
					return this.queries;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// finishUpgrade is called directly with its arguments converted and yields null. The other
		/// overridden methods listed go through Runtime.slowCallField, and unknown hashes go to
		/// MapStorage.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1726471847:
				case 1831506018:
				case 567655377:
				case 1059250339:
				case 506568152:
				case 1165683919:
				case 755399842:
				case 1498403274:
				case 1610085270:
				case 858640895:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 801545353:
				{
					this.finishUpgrade(global::haxe.lang.Runtime.toDouble(dynargs[0]), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), global::haxe.lang.Runtime.toBool(dynargs[2]));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Own field names are appended before MapStorage adds its names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			baseArr.push("storage");
			baseArr.push("context");
			baseArr.push("queries");
			base.__hx_getFields(baseArr);
		}
		
	}
}

namespace evtedor {
	/// <summary>
	/// Zero-argument function holding the StateMapStorage, passed to MapItemLevelListener as its
	/// isPrimaryOwnedMap check.
	/// </summary>
	public class StateMapStorage___hx_ctor_evtedor_StateMapStorage_20__Fun : global::haxe.lang.Function {
		public StateMapStorage___hx_ctor_evtedor_StateMapStorage_20__Fun(global::evtedor.StateMapStorage _gthis) : base(0, 0) {
			this._gthis = _gthis;
		}
		
		
		public global::evtedor.StateMapStorage _gthis;
		
		/// <summary>
		/// Returns the current isPrimaryOwnedMap result boxed as an object; the listener converts
		/// it back with Runtime.toBool.
		/// </summary>
		public override object __hx_invoke0_o() {
			return this._gthis.queries.isPrimaryOwnedMap();
		}
		
	}
}

namespace evtedor._StateMapStorage {
	/// <summary>
	/// Change listener that records, per item definition id, the highest level seen under
	/// self.levels in the player document. Every update is skipped unless the isPrimaryOwnedMap
	/// function reports true at the time of the event.
	/// </summary>
	public class MapItemLevelListener : global::haxe.lang.HxObject, global::evtedor.modules.IMapChangeListener {
		public MapItemLevelListener(global::haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// storage is the player document the levels are written to; isPrimaryOwnedMap is a
		/// zero-argument function returning a bool.
		/// </summary>
		public MapItemLevelListener(global::evtedor.core.DataStorage storage, global::haxe.lang.Function isPrimaryOwnedMap) {
			global::evtedor._StateMapStorage.MapItemLevelListener.__hx_ctor_evtedor__StateMapStorage_MapItemLevelListener(this, storage, isPrimaryOwnedMap);
		}
		
		
		protected static void __hx_ctor_evtedor__StateMapStorage_MapItemLevelListener(global::evtedor._StateMapStorage.MapItemLevelListener __hx_this, global::evtedor.core.DataStorage storage, global::haxe.lang.Function isPrimaryOwnedMap) {
			__hx_this.storage = storage;
			__hx_this.isPrimaryOwnedMap = isPrimaryOwnedMap;
		}
		
		
		public global::evtedor.core.DataStorage storage;
		
		public global::haxe.lang.Function isPrimaryOwnedMap;
		
		/// <summary>
		/// Writes self.levels[defId] only when no level is recorded yet or the item's level is
		/// higher, so the record never goes down. For example, recorded 3 and an item at 2 leaves
		/// 3, while an item at 4 writes 4.
		/// </summary>
		public virtual void updateMapItemLevel(object item) {
			if (!global::haxe.lang.Runtime.toBool(this.isPrimaryOwnedMap.__hx_invoke0_o())) {
				return;
			}
			
			object tmp = haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object tmp1 = ((tmp != null) ? haxe.lang.Runtime.getField(tmp, "levels", 609205871, true) : null);
			object tmp2 = ((tmp1 != null) ? haxe.root.Reflect.field(tmp1, global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) : null);
			if (tmp2 != null) {
				if (((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(item, "level", 1919096196, true))) ) <= ((int) (global::haxe.lang.Runtime.toInt(tmp2)) )) {
					return;
				}
				
			}
			
			this.storage._set(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"self", "levels", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(item, "defId", 1461859584, true))})) ), haxe.lang.Runtime.getField(item, "level", 1919096196, true));
		}
		
		
		/// <summary>
		/// Items still under construction are skipped here; they are counted when itemStateChanged
		/// sees them go from "building" to "idle".
		/// </summary>
		public virtual void itemAdded(object item) {
			if (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "building") {
				return;
			}
			
			this.updateMapItemLevel(item);
		}
		
		
		/// <summary>
		/// Deletes self.levels[defId] once the removed item's itemId is no longer present in
		/// map.items. The entry for the whole definition id is dropped, whatever other items of
		/// that definition remain on the map.
		/// </summary>
		public virtual void itemRemoved(object item) {
			if (!global::haxe.lang.Runtime.toBool(this.isPrimaryOwnedMap.__hx_invoke0_o())) {
				return;
			}
			
			object tmp = haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			object tmp1 = ((tmp != null) ? haxe.lang.Runtime.getField(tmp, "items", 1108126720, true) : null);
			object tmp2 = ((tmp1 != null) ? haxe.root.Reflect.field(tmp1, global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(item, "itemId", 151629774, true))) ))))) : null);
			if (tmp2 == null) {
				this.storage._delete(((global::haxe.root.Array<object>) (new global::haxe.root.Array<object>(new object[]{"self", "levels", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(item, "defId", 1461859584, true))})) ));
			}
			
		}
		
		
		/// <summary>
		/// Any level change goes through updateMapItemLevel, which ignores changes that do not
		/// exceed the recorded level.
		/// </summary>
		public virtual void itemLevelChanged(object item, int oldLevel) {
			this.updateMapItemLevel(item);
		}
		
		
		/// <summary>
		/// Only the move from "building" to "idle" counts, meaning a finished construction; other
		/// state moves change no record.
		/// </summary>
		public virtual void itemStateChanged(object item, object oldState) {
			if (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(oldState, "stateId", 912399436, true)) == "building" && global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "idle") {
				this.updateMapItemLevel(item);
			}
			
		}
		
		
		/// <summary>
		/// Dynamic writes to isPrimaryOwnedMap and storage by name hash; other names go to
		/// HxObject.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 344866959:
				{
					this.isPrimaryOwnedMap = ((global::haxe.lang.Function) (value) );
					return value;
				}
				
				
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Fields are returned by value and methods as bound Closures, keyed by name hash.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 344866959:
				{
					return this.isPrimaryOwnedMap;
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 144021654:
				{
					return new global::haxe.lang.Closure(this, "itemStateChanged", 144021654);
				}
				
				
				case 698948995:
				{
					return new global::haxe.lang.Closure(this, "itemLevelChanged", 698948995);
				}
				
				
				case 1359125197:
				{
					return new global::haxe.lang.Closure(this, "itemRemoved", 1359125197);
				}
				
				
				case 472857261:
				{
					return new global::haxe.lang.Closure(this, "itemAdded", 472857261);
				}
				
				
				case 2139838686:
				{
					return new global::haxe.lang.Closure(this, "updateMapItemLevel", 2139838686);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Each listener method is invoked directly with its arguments converted, and null is
		/// returned; unknown hashes go to HxObject.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 144021654:
				{
					this.itemStateChanged(dynargs[0], dynargs[1]);
					break;
				}
				
				
				case 698948995:
				{
					this.itemLevelChanged(dynargs[0], ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				
				case 1359125197:
				{
					this.itemRemoved(dynargs[0]);
					break;
				}
				
				
				case 472857261:
				{
					this.itemAdded(dynargs[0]);
					break;
				}
				
				
				case 2139838686:
				{
					this.updateMapItemLevel(dynargs[0]);
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Own field names are appended before the HxObject names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			baseArr.push("isPrimaryOwnedMap");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
	}
}

namespace evtedor {
	/// <summary>
	/// Read-only checks of which map is loaded, made by comparing map and owner records inside one
	/// DataStorage.
	/// </summary>
	public class MapQueries : global::haxe.lang.HxObject {
		public MapQueries(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public MapQueries(global::evtedor.core.DataStorage storage) {
			global::evtedor.MapQueries.__hx_ctor_evtedor_MapQueries(this, storage);
		}
		
		
		protected static void __hx_ctor_evtedor_MapQueries(global::evtedor.MapQueries __hx_this, global::evtedor.core.DataStorage storage) {
			__hx_this.storage = storage;
		}
		
		
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// True only when map.owner equals self.userId and map.id equals self.primaryMap. A map
		/// without an owner gives false. With an owner set, a missing self.userId throws, and when
		/// the owner matches, a missing map.id or self.primaryMap throws.
		/// </summary>
		public virtual bool isPrimaryOwnedMap() {
			global::evtedor.MapQueries _gthis = this;
			bool ret = false;
			object tmp = haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			string tmp2 = ((tmp != null) ? global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tmp, "owner", 947296307, true)) : null);
			if (tmp2 != null) {
				object tmp3 = haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
				object tmp4 = ((tmp3 != null) ? haxe.lang.Runtime.getField(tmp3, "userId", 1106197254, true) : null);
				string tmp5 = null;
				if (tmp4 != null) {
					tmp5 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tmp3, "userId", 1106197254, true));
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:200: characters 38-69)");
				}
				
				if (tmp2 == tmp5) {
					object tmp6 = haxe.lang.Runtime.getField(_gthis.storage.data, "map", 5442204, true);
					object tmp7 = ((tmp6 != null) ? haxe.lang.Runtime.getField(tmp6, "id", 23515, true) : null);
					string tmp8 = null;
					if (tmp7 != null) {
						tmp8 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tmp6, "id", 23515, true));
					}
					else {
						throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:202: characters 27-53)");
					}
					
					object tmp9 = haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
					object tmp10 = ((tmp9 != null) ? haxe.lang.Runtime.getField(tmp9, "primaryMap", 1995130874, true) : null);
					string tmp11 = null;
					if (tmp10 != null) {
						tmp11 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tmp9, "primaryMap", 1995130874, true));
					}
					else {
						throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:202: characters 57-92)");
					}
					
					ret = tmp8 == tmp11;
				}
				
			}
			
			return ret;
		}
		
		
		/// <summary>
		/// Broader than isPrimaryOwnedMap: it is also true when the top-level owner record's
		/// primaryMap equals map.id, so a primary map belonging to another player counts. Without
		/// owner.primaryMap the result is false.
		/// </summary>
		public virtual bool isPrimaryMap() {
			if (this.isPrimaryOwnedMap()) {
				return true;
			}
			
			bool ret = false;
			object tmp = haxe.lang.Runtime.getField(this.storage.data, "owner", 947296307, true);
			object tmp1 = ((tmp != null) ? haxe.lang.Runtime.getField(tmp, "primaryMap", 1995130874, true) : null);
			string tmp2 = ((tmp1 != null) ? global::haxe.lang.Runtime.toString(tmp1) : null);
			if (tmp2 != null) {
				object tmp3 = haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
				object tmp4 = ((tmp3 != null) ? haxe.lang.Runtime.getField(tmp3, "id", 23515, true) : null);
				string tmp5 = null;
				if (tmp4 != null) {
					tmp5 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tmp3, "id", 23515, true));
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/StateMapStorage.hx:215: characters 33-59)");
				}
				
				ret = tmp5 == tmp2;
			}
			
			return ret;
		}
		
		
		/// <summary>
		/// Only storage can be written dynamically here; other names go to HxObject.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			int fieldHash = hash;
			if (fieldHash == 1151917883) {
				{
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					return value;
				}
				
			}
			
			return base.__hx_setField(field, hash, value, handleProperties);
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 1225420932:
				{
					return new global::haxe.lang.Closure(this, "isPrimaryMap", 1225420932);
				}
				
				
				case 344866959:
				{
					return new global::haxe.lang.Closure(this, "isPrimaryOwnedMap", 344866959);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Both checks are invoked directly and their bools returned as objects.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1225420932:
				{
					return this.isPrimaryMap();
				}
				
				
				case 344866959:
				{
					return this.isPrimaryOwnedMap();
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
	}
}
