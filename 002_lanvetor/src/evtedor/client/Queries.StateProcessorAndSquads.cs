/*
 * Reads and rewrites one player's saved state, a dynamic JSON-like tree kept in DataStorage.data.
 * StateProcessorBase creates one TransactionManager and a DataStorage over it, then builds a
 * TestMapStorage over that storage and a DefStorage. StateProcessor adds squad, layout, time-zone,
 * NPC-chain and recovery-pack modules, all built over the same storage and defs. Reads walk the
 * tree with Runtime.getField under "self" or "map", while writes go through storage._set and
 * _delete with a path Array. setDefs also sets a static registry on CastTools that every instance
 * shares. The function class at the top searches map items for a mercenary centre.
 */
using System;
using haxe.lang;
using haxe.root;

namespace evtedor.client
{
	/// <summary>
	/// A callable that takes no arguments and is bound to a Queries instance through _gthis.
	/// </summary>
	public class Queries_canStartHeroCraftTutorial_704__Fun : global::haxe.lang.Function
	{
		public Queries_canStartHeroCraftTutorial_704__Fun(global::evtedor.client.Queries _gthis) : base(0, 0)
		{
			this._gthis = _gthis;
		}
		
		
		public global::evtedor.client.Queries _gthis;
		
		/// <summary>
		/// Visits map.items in orderedKeys order and returns the first item that
		/// CastTools.as_MercenaryCenter accepts, so when two items match, the earlier key wins.
		/// Returns null when nothing matches. Throws a HaxeException when the data has no map or
		/// the map has no items.
		/// </summary>
		public override object __hx_invoke0_o()
		{
			object map = global::haxe.lang.Runtime.getField(this._gthis.context.modules.mapStorage.storage.data, "map", 5442204, true);
			object mapItems = ((map != null) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null);
			object _g1 = null;
			if (( mapItems != null )) {
				_g1 = mapItems;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:705: characters 28-72)");
			}
			int _g = 0;
			global::haxe.root.Array _g2 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g1);
			while (( _g < _g2.length )) {
				object b = global::evtedor.CastTools.as_MercenaryCenter(global::haxe.root.Reflect.field(_g1, global::haxe.lang.Runtime.toString(_g2.__get(_g++))));
				if (( b != default(object) )) {
					return b;
				}
				
			}
			
			return null;
		}
		
	}
	
}


namespace evtedor.client
{
	/// <summary>
	/// Owns the storage, definitions and transaction objects from which every module in
	/// StateProcessor is built.
	/// </summary>
	public class StateProcessorBase
	{
		
		
		public StateProcessorBase()
		{
			// The same TransactionManager goes to the DataStorage here and to SquadsRecoveryPacks
			// in the subclass, so both work through one transaction object.
			global::evtedor.core.TransactionManager transaction = new global::evtedor.core.TransactionManager();
			global::evtedor.client.ClanStateProcessor clanProcessor = new global::evtedor.client.ClanStateProcessor();
			this.transaction = transaction;
			this.clanProcessor = clanProcessor;
			global::evtedor.core.DataStorage storage = new global::evtedor.core.DataStorage(transaction);
			// Turns off modification validation on this storage before any module receives it.
			storage.validateStorageModification = false;
			this.storage = storage;
			global::evtedor.core.DefStorage defs = new global::evtedor.core.DefStorage();
			this.defs = defs;
			// mapStorage receives the storage and defs created just above.
			this.mapStorage = new global::evtedor.TestMapStorage(storage, defs);
		}
		
		
		public evtedor.core.DataStorage storage;
		
		public evtedor.core.DefStorage defs;
		
		public global::evtedor.MapStorage mapStorage;
		
		public global::evtedor.client.ClanStateProcessor clanProcessor;
		
		public evtedor.core.TransactionManager transaction;
		
		/// <summary>
		/// Parses state as JSON and hands the whole result to storage.setData. A malformed string
		/// throws in the parser before setData is reached.
		/// </summary>
		public virtual void setState(string state)
		{
			object json = new global::haxe.format.JsonParser(state).parseRec();
			this.storage.setData(json);
		}
		
		
		/// <summary>
		/// Only replaces this field. mapStorage, clanProcessor and the modules built in
		/// StateProcessor's constructor are not given the new storage here, unlike useDefs, which
		/// forwards defs to clanProcessor.
		/// </summary>
		public virtual void useStorage(global::evtedor.core.DataStorage storage)
		{
			this.storage = storage;
		}
		
		
		public virtual void useDefs(global::evtedor.core.DefStorage defs)
		{
			this.defs = defs;
			this.clanProcessor.useDefs(defs);
		}
		
		
		/// <summary>
		/// Besides loading defs, stores the _defIdToDef part of the JSON in the static
		/// CastTools.defTypeRegistry. That registry is shared by every processor, so the last call
		/// wins across instances. The existing DefStorage object is filled and then handed to
		/// clanProcessor again.
		/// </summary>
		public virtual void setDefs(string defsdata)
		{
			object json = new global::haxe.format.JsonParser(defsdata).parseRec();
			global::evtedor.CastTools.defTypeRegistry = global::haxe.lang.Runtime.getField(json, "_defIdToDef", 1904399113, true);
			this.defs.setData(json);
			this.clanProcessor.useDefs(this.defs);
		}
		
		
		/// <summary>
		/// The counterpart of setState: it prints the current data tree with JsonPrinter, passing
		/// null for the replacer and the indentation.
		/// </summary>
		public virtual string getState()
		{
			return global::haxe.format.JsonPrinter.print(this.storage.data, null, null);
		}
		
	}
	
}


namespace evtedor.client
{
	/// <summary>
	/// Adds the gameplay modules and the read and write helpers for one player's state.
	/// </summary>
	public class StateProcessor : global::evtedor.client.StateProcessorBase
	{
		
		
		/// <summary>
		/// Runs after the base constructor, so storage, defs, mapStorage and transaction already
		/// exist. The player level provider is fixed at 10. The same level and timeZoneModule
		/// objects feed both npcChainQueries and recoveryPacks, and NpcEventCreator gets a
		/// DummyRandomProvider.
		/// </summary>
		public StateProcessor() : base()
		{
			global::evtedor.client.StateSquads squads = new global::evtedor.client.StateSquads(this.storage, this.defs);
			global::evtedor.modules.maplayouts.LayoutManager layoutManager = new global::evtedor.modules.maplayouts.LayoutManager(this.mapStorage, this.storage, this.defs);
			global::evtedor.modules.TimeZoneModule timeZoneModule = new global::evtedor.modules.TimeZoneModule(this.storage, this.defs);
			global::evtedor.modules.player.DummyPlayerLevelProvider level = new global::evtedor.modules.player.DummyPlayerLevelProvider(10);
			global::evtedor.modules.npcChains.NpcChainQueries npcChainQueries = new global::evtedor.modules.npcChains.NpcChainQueries(this.storage, this.defs, level, timeZoneModule);
			global::evtedor.modules.npcChains.NpcEventCreator npcEventCreator = new global::evtedor.modules.npcChains.NpcEventCreator(this.storage, this.defs, new global::evtedor.core.DummyRandomProvider());
			this.squads = squads;
			this.layoutManager = layoutManager;
			this.npcChainQueries = npcChainQueries;
			this.npcEventCreator = npcEventCreator;
			this.recoveryPacks = new global::evtedor.modules.npcChains.SquadsRecoveryPacks(this.storage, this.defs, timeZoneModule, level, npcChainQueries, this.transaction);
		}
		
		
		public global::evtedor.client.StateSquads squads;
		
		public global::evtedor.modules.maplayouts.LayoutManager layoutManager;
		
		public global::evtedor.modules.npcChains.NpcChainQueries npcChainQueries;
		
		public global::evtedor.modules.npcChains.NpcEventCreator npcEventCreator;
		
		public global::evtedor.modules.npcChains.SquadsRecoveryPacks recoveryPacks;
		
		/// <summary>
		/// Sets the callback through the static Trace.setupTrace, so it is not tied to this
		/// instance.
		/// </summary>
		public virtual void setTraceCallback(global::evtedor.core.Logger cb)
		{
			global::evtedor.core.Trace.setupTrace(cb);
		}
		
		
		/// <summary>
		/// Reads self.primaryMap and throws a HaxeException when self or primaryMap is absent.
		/// getUserId follows the same rule for self.userId.
		/// </summary>
		public virtual string getMapId()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			string mapId = ((self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "primaryMap", 1995130874, true)) : null);
			string _g = null;
			if (( mapId != null )) {
				_g = mapId;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:44: characters 21-56)");
			}
			
			return _g;
		}
		
		
		public virtual string getUserId()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			string userId = ((self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "userId", 1106197254, true)) : null);
			string _g = null;
			if (( userId != null )) {
				_g = userId;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:48: characters 21-52)");
			}
			
			return _g;
		}
		
		
		/// <summary>
		/// Unlike getMapId, returns null instead of throwing when self or its tournament entry is
		/// missing.
		/// </summary>
		public virtual object getTournament()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object t = ((self != null) ? global::haxe.lang.Runtime.getField(self, "tournament", 1585520105, true) : null);
			if (( t != default(object) )) {
				return t;
			}
			
			return null;
		}
		
		
		public virtual void setTournament(object t)
		{
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "tournament"}), t);
		}
		
		
		/// <summary>
		/// Writes four paths so the player record and the stored map agree. The user id goes to
		/// self.userId and map.owner, and the map id goes to map.id and self.primaryMap. Each path
		/// is a separate _set call.
		/// </summary>
		public virtual void setUserId(string userId, string mapId)
		{
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "userId"}), userId);
			this.storage._set(new global::haxe.root.Array(new object[]{"map", "owner"}), userId);
			this.storage._set(new global::haxe.root.Array(new object[]{"map", "id"}), mapId);
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "primaryMap"}), mapId);
		}
		
		
		/// <summary>
		/// Reads self.randomSeed with getField_f and throws a HaxeException when self is absent.
		/// getRegDate follows the same pattern for self.registerDate.
		/// </summary>
		public virtual double getSeed()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object seed = ((self != null) ? ((object) (global::haxe.lang.Runtime.getField_f(self, "randomSeed", 1009094932, true))) : null);
			if (( seed != default(object) )) {
				return global::haxe.lang.Runtime.toDouble(seed);
			}
			
			throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:66: characters 46-81)");
		}
		
		
		public virtual void setSeed(double seed)
		{
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "randomSeed"}), seed);
		}
		
		
		public virtual double getRegDate()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object regDate = ((self != null) ? ((object) (global::haxe.lang.Runtime.getField_f(self, "registerDate", 1045599793, true))) : null);
			if (( regDate != default(object) )) {
				return global::haxe.lang.Runtime.toDouble(regDate);
			}
			
			throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:70: characters 47-84)");
		}
		
		
		public virtual void setRegDate(double date)
		{
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "registerDate"}), date);
		}
		
		
		/// <summary>
		/// inboxMessages and battleReports stay present but become empty objects. tournament,
		/// chestUrns, currentAdvice and authKey are removed from self entirely.
		/// </summary>
		public virtual void cleanupProdState()
		{
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "inboxMessages"}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}));
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "battleReports"}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}));
			this.storage._delete(new global::haxe.root.Array(new object[]{"self", "tournament"}));
			this.storage._delete(new global::haxe.root.Array(new object[]{"self", "chestUrns"}));
			this.storage._delete(new global::haxe.root.Array(new object[]{"self", "currentAdvice"}));
			this.storage._delete(new global::haxe.root.Array(new object[]{"self", "authKey"}));
		}
		
		
		/// <summary>
		/// For each map item that CastTools.as_HeroPlace accepts, sets the mapId of the matching
		/// hero. Heroes are keyed by heroId as a string, so a place with heroId 7 updates
		/// self.heroes."7".mapId. Throws when map.items is absent.
		/// </summary>
		public virtual void updateMapIdForHeroes(string newMapId)
		{
			object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			object mapItems = ((map != null) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null);
			object _g1 = null;
			if (( mapItems != null )) {
				_g1 = mapItems;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:84: characters 21-50)");
			}
			
			global::haxe.root.Array items = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g1);
			int _g = 0;
			while (( _g < items.length )) {
				object i = global::evtedor.CastTools.as_HeroPlace(global::haxe.root.Reflect.field(_g1, global::haxe.lang.Runtime.toString(items.__get(_g++))));
				if (( i != default(object) )) {
					object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object heroes = ((self != null) ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null);
					object hero = ((heroes != null) ? global::haxe.root.Reflect.field(heroes, global::haxe.root.Std.@string(((int) (global::haxe.lang.Runtime.getField_f(i, "heroId", 138734197, true))))) : null);
					if (( hero != default(object) )) {
					}
					else {
						// A hero place whose hero is missing stops the loop with an exception. By
						// then, the _set calls for earlier places have already run.
						throw global::haxe.lang.HaxeException.wrap("Нет героя для хироплэйса");
					}
					
					this.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(((int) (global::haxe.lang.Runtime.getField_f(i, "heroId", 138734197, true)))), "mapId"}), newMapId);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns null rather than throwing when self or clanId is missing.
		/// </summary>
		public virtual string getClanId()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			string clanId = ((self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "clanId", 84724049, true)) : null);
			if (( clanId != null )) {
				return clanId;
			}
			
			return null;
		}
		
		
		/// <summary>
		/// A null id deletes self.clanId instead of storing null, so getClanId then returns null.
		/// </summary>
		public virtual void setClanId(string id)
		{
			if (( id == null )) {
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanId"}));
			}
			else {
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "clanId"}), id);
			}
			
		}
		
		
		public virtual void saveLayout(int slot)
		{
			this.layoutManager.saveToSlot(slot);
		}
		
		
		/// <summary>
		/// Stores value minus one, and deletes the entry when value is 0. getPerkState adds one
		/// back and treats a missing entry as -1. For example, setting 3 stores 2 and reads back 3,
		/// while setting 0 removes the key and reads back 0.
		/// </summary>
		public virtual void setPerkState(string tree, string pack, int value)
		{
			if (( value == 0 )) {
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanPerksTrees", tree, pack}));
			}
			else {
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "clanPerksTrees", tree, pack}), (value - 1));
			}
			
		}
		
		
		/// <summary>
		/// self, clanPerksTrees, the tree or the perk entry may each be absent, and any gap yields
		/// 0.
		/// </summary>
		public virtual int getPerkState(string treeId, string perkId)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object clanPerksTrees = ((self != null) ? global::haxe.lang.Runtime.getField(self, "clanPerksTrees", 1311026886, true) : null);
			object tree = ((clanPerksTrees != null) ? global::haxe.root.Reflect.field(clanPerksTrees, treeId) : null);
			object v = ((tree != null) ? global::haxe.root.Reflect.field(tree, perkId) : null);
			return ( ( ( v != default(object) ) ? global::haxe.lang.Runtime.toInt(v) : -1 ) + 1 );
		}
		
		
		/// <summary>
		/// Points every open cell of the global map at the given player and map. openCells goes
		/// through copyObjectDynamic, and each cell loses npcMapId and gains playerId and
		/// playerMapId. The result is written back with one _set. Throws when
		/// self.globalMap.openCells is absent.
		/// </summary>
		public virtual void addLinkToGlobalMap(string playerId, string mapId)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object globalMap = ((self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null);
			object openCells = ((globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null);
			object _g = null;
			if (( openCells != null )) {
				_g = openCells;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:121: characters 84-128)");
			}
			
			object localLayout = global::evtedor.core.CopyObject.copyObjectDynamic(_g);
			global::haxe.root.Array cells = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(localLayout);
			int _g1 = 0;
			while (( _g1 < cells.length )) {
				string cell = global::haxe.lang.Runtime.toString(cells.__get(_g1));
				_g1++;
				object scc = global::haxe.root.Reflect.field(localLayout, cell);
				// Deletes npcMapId only when the cell has a value there.
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(scc, "npcMapId", 1890799606, true)) != default(object) )) {
					global::haxe.root.Reflect.deleteField(scc, "npcMapId");
				}
				
				// Logs each processed cell key through haxe.Log.trace, with the method, class and
				// source-file details as position info.
				global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("ok ", cell), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"addLinkToGlobalMap", "evtedor.client.StateProcessor", "StateProcessor.hx"}, new int[]{1981972957}, new double[]{128.0}));
				global::haxe.lang.Runtime.setField(scc, "playerId", 1213433244, playerId);
				global::haxe.lang.Runtime.setField(scc, "playerMapId", 167693942, mapId);
			}
			
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}), localLayout);
		}
		
		
		/// <summary>
		/// The reverse of addLinkToGlobalMap. Every open cell drops playerId and playerMapId and
		/// gets npcMapId set to npcBase, again on the copyObjectDynamic result written back in one
		/// _set.
		/// </summary>
		public virtual void addNpcLinksToGlobalMap(string npcBase)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object globalMap = ((self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null);
			object openCells = ((globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null);
			object _g = null;
			if (( openCells != null )) {
				_g = openCells;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:136: characters 84-128)");
			}
			
			object localLayout = global::evtedor.core.CopyObject.copyObjectDynamic(_g);
			global::haxe.root.Array cells = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(localLayout);
			int _g1 = 0;
			while (( _g1 < cells.length )) {
				object scc = global::haxe.root.Reflect.field(localLayout, global::haxe.lang.Runtime.toString(cells.__get(_g1++)));
				global::haxe.root.Reflect.deleteField(scc, "playerId");
				global::haxe.root.Reflect.deleteField(scc, "playerMapId");
				global::haxe.lang.Runtime.setField(scc, "npcMapId", 1890799606, npcBase);
			}
			
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}), localLayout);
		}
		
		
		/// <summary>
		/// Collects eventDefId from each event that npcChainQueries returns, in the order of
		/// getEventKeys. Duplicate definition ids are kept.
		/// </summary>
		public virtual global::haxe.root.Array getChainEventIds()
		{
			global::haxe.root.Array ids = new global::haxe.root.Array(new object[]{});
			global::haxe.root.Array keys = this.npcChainQueries.getEventKeys();
			int _g = 0;
			while (( _g < keys.length )) {
				ids.push(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.npcChainQueries.getEvent(global::haxe.lang.Runtime.toString(keys.__get(_g++))), "eventDefId", 1400716934, true)));
			}
			
			return ids;
		}
		
		
		/// <summary>
		/// Adds a fixed cell key to the open cells first, so the cell is already in storage when
		/// the NPC event is created. The new cell object has one field holding that same key.
		/// npcEventCreator receives endTime and endTime + 2.592E+8 as its two time arguments. now
		/// goes only to recoveryPacks.startDay, which runs last.
		/// </summary>
		public virtual void spawnEvent(string id, string minLevel, string maxLevel, double now, double endTime, int userLevel)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object globalMap = ((self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null);
			object openCells = ((globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null);
			object _g = null;
			if (( openCells != null )) {
				_g = openCells;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:158: characters 32-76)");
			}
			
			object localLayout = global::evtedor.core.CopyObject.copyObjectDynamic(_g);
			global::haxe.root.Reflect.setField(localLayout, "-11; 4", new global::haxe.lang.DynamicObject(new int[]{75664925}, new object[]{"-11; 4"}, new int[]{}, new double[]{}));
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}), localLayout);
			this.npcEventCreator.spawnEvent(id, minLevel, maxLevel, endTime, ( endTime + 2.592E+8 ), userLevel);
			this.recoveryPacks.startDay(id, now);
		}
		
		
		/// <summary>
		/// Deletes self.npcChains, then strips eventId from every open cell and npcChainId from
		/// every hero, writing each back by its key. The delete runs first, so a missing openCells
		/// or heroes entry throws only after npcChains is gone.
		/// </summary>
		public virtual void clearNpcChainEvents()
		{
			this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChains"}));
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object globalMap = ((self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null);
			object openCells = ((globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null);
			object _g = null;
			if (( openCells != null )) {
				_g = openCells;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:169: characters 21-65)");
			}
			
			int _g1 = 0;
			global::haxe.root.Array _g2 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g);
			while (( _g1 < _g2.length )) {
				string cell = global::haxe.lang.Runtime.toString(_g2.__get(_g1));
				_g1++;
				object scc = global::haxe.root.Reflect.field(_g, cell);
				// This loop edits the cell object read from storage directly, without
				// copyObjectDynamic, before _set stores it again.
				global::haxe.root.Reflect.deleteField(scc, "eventId");
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cell}), scc);
			}
			
			object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object heroes = ((self1 != null) ? global::haxe.lang.Runtime.getField(self1, "heroes", 138740456, true) : null);
			object _g11 = null;
			if (( heroes != null )) {
				_g11 = heroes;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateProcessor.hx:175: characters 22-53)");
			}
			
			int _g3 = 0;
			global::haxe.root.Array _g4 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g11);
			while (( _g3 < _g4.length )) {
				string h = global::haxe.lang.Runtime.toString(_g4.__get(_g3));
				_g3++;
				object hero = global::haxe.root.Reflect.field(_g11, h);
				global::haxe.root.Reflect.deleteField(hero, "npcChainId");
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", h}), hero);
			}
			
		}
		
		
		/// <summary>
		/// Returns the keys of defs npcChains.restrictions in orderedKeys order.
		/// getDefChainEventIds does the same for npcChains.events.
		/// </summary>
		public virtual global::haxe.root.Array getChainRestrictionIds()
		{
			return global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(this.defs._get(new global::haxe.root.Array(new object[]{"npcChains", "restrictions"})));
		}
		
		
		public virtual global::haxe.root.Array getDefChainEventIds()
		{
			return global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(this.defs._get(new global::haxe.root.Array(new object[]{"npcChains", "events"})));
		}
		
		
		/// <summary>
		/// Resets tutorial progress: tutorialStagesDone becomes an empty object and tutorialStage
		/// is removed.
		/// </summary>
		public virtual void cleanTutorials()
		{
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone"}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}));
			this.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
		}
		
	}
	
}


namespace evtedor.client
{
	/// <summary>
	/// Reads and edits squads under self.squads and derives per-unit limits from the definitions.
	/// </summary>
	public class StateSquads : global::haxe.lang.HxObject
	{
		
		
		/// <summary>
		/// Builds an instance without setting any field. The public constructor below chains to it,
		/// then fills storage and defs through the static __hx_ctor method.
		/// </summary>
		public StateSquads(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public StateSquads(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) : this(global::haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.client.StateSquads.__hx_ctor_evtedor_client_StateSquads(this, storage, defs);
		}
		
		
		protected static void __hx_ctor_evtedor_client_StateSquads(global::evtedor.client.StateSquads __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs)
		{
			__hx_this.storage = storage;
			__hx_this.defs = defs;
		}
		
		
		public evtedor.core.DataStorage storage;
		
		public evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Returns the squad ids in orderedKeys order. Throws when self or self.squads is missing,
		/// rather than returning an empty list.
		/// </summary>
		public virtual global::haxe.root.Array getSquadsKeys()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object squads = ((self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null);
			object _g = null;
			if (( squads != null )) {
				_g = squads;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateSquads.hx:20: characters 16-47)");
			}
			
			return global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g);
		}
		
		
		/// <summary>
		/// Throws when self, self.squads or the given key is missing. setUnits therefore fails
		/// before writing anything.
		/// </summary>
		public virtual object getSquad(string key)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object squads = ((self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null);
			object squad = ((squads != null) ? global::haxe.root.Reflect.field(squads, key) : null);
			if (( squad != default(object) )) {
				return squad;
			}
			
			throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateSquads.hx:24: characters 16-52)");
		}
		
		
		/// <summary>
		/// Copies the squad and replaces its units field with a new object holding only the units
		/// string and the count. The copy is stored at self.squads.squadId, and any earlier entries
		/// under units are dropped.
		/// </summary>
		public virtual void setUnits(string squadId, string units, int count)
		{
			object squad = global::evtedor.core.CopyObject.copyObjectDynamic(this.getSquad(squadId));
			global::haxe.lang.Runtime.setField(squad, "units", 652700015, new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{units}, new int[]{1248019663}, new double[]{count}));
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "squads", squadId}), squad);
		}
		
		
		/// <summary>
		/// For each unit definition, the limit is floor(capacity / requiredSpace), where capacity
		/// comes from the training-ground levels entry at index tgLevel. For example, with capacity
		/// 100 and requiredSpace 3, the limit is 33. Throws when the trainingGround definition or
		/// any listed unit definition is missing.
		/// </summary>
		public virtual object getUnitLimits(int tgLevel)
		{
			object trainingGroundDef = this.defs._get(new global::haxe.root.Array(new object[]{"mapItems", "trainingGround"}));
			if (( trainingGroundDef != default(object) )) {
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateSquads.hx:37: characters 33-88)");
			}
			
			object capacitty = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::evtedor.CastTools.to_TrainingGroundDef(trainingGroundDef), "levels", 609205871, true)) ).__get(tgLevel);
			global::haxe.root.Array unitsKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(this.defs._get(new global::haxe.root.Array(new object[]{"units"})));
			object result = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			int _g = 0;
			while (( _g < unitsKeys.length )) {
				string key = global::haxe.lang.Runtime.toString(unitsKeys.__get(_g));
				_g++;
				object unitDef = this.defs._get(new global::haxe.root.Array(new object[]{"units", key}));
				if (( unitDef != default(object) )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/StateSquads.hx:43: characters 27-55)");
				}
				
				global::haxe.root.Reflect.setField(result, key, ((int) (System.Math.Floor(((double) ((int) (global::haxe.lang.Runtime.getField_f(capacitty, "capacity", 1136329018, true)))) / ((double) ((int) (global::haxe.lang.Runtime.getField_f(unitDef, "requiredSpace", 975901415, true))))))));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Unit ids are the keys of defs units, in orderedKeys order, matching the keys that
		/// getUnitLimits fills.
		/// </summary>
		public virtual global::haxe.root.Array getUnitsList()
		{
			return global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(this.defs._get(new global::haxe.root.Array(new object[]{"units"})));
		}
		
		
		/// <summary>
		/// Handles dynamic field writes: the two hashes here set storage and defs, and any other
		/// field is passed to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
		{
			switch (hash)
			{
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (@value) );
					return @value;
				}
				
				
				case 1114002190:
				{
					this.defs = ((global::evtedor.core.DefStorage) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Handles dynamic field reads. storage and defs are returned directly, and each method is
		/// wrapped in a new Closure bound to this object. Unknown hashes fall through to the base
		/// class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				case 1689072119:
				{
					return new global::haxe.lang.Closure(this, "getUnitsList", 1689072119);
				}
				
				
				case 1345292978:
				{
					return new global::haxe.lang.Closure(this, "getUnitLimits", 1345292978);
				}
				
				
				case 891015789:
				{
					return new global::haxe.lang.Closure(this, "setUnits", 891015789);
				}
				
				
				case 1643511364:
				{
					return new global::haxe.lang.Closure(this, "getSquad", 1643511364);
				}
				
				
				case 617254723:
				{
					return new global::haxe.lang.Closure(this, "getSquadsKeys", 617254723);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Handles dynamic calls, converting dynargs with Runtime.toInt and Runtime.toString to the
		/// method's parameter types. setUnits returns nothing, so its case breaks out and the
		/// method returns null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 1689072119:
				{
					return this.getUnitsList();
				}
				
				
				case 1345292978:
				{
					return this.getUnitLimits(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				case 891015789:
				{
					this.setUnits(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ));
					break;
				}
				
				
				case 1643511364:
				{
					return this.getSquad(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 617254723:
				{
					return this.getSquadsKeys();
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Adds the two instance field names before the base class appends its own to baseArr.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("defs");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
	}
	
}
