/*
 * Spawns an NPC chain event into the player's data and lists it in the definition cell reserved
 * for chains. spawnEvent first calls ensureNotSpawnedYet, which in turn uses findEvent, to reject
 * an id already in use. It then takes a cell from getChainCell and builds the event record with
 * createEvent. Only after those steps does it write the open cell, the record, the player level
 * and a fresh score object. updateSquads runs last because it reads the record back from storage.
 * All writes go through the shared DataStorage under "self", and definitions are read from
 * DefStorage. A separate function object orders two values by their integer parse.
 */
using evtedor.core;
using evtedor.modules.player;
using evtedor.modules.stats;
using evtedor.scientificRevenue;
using evtedor.client;
using System;

namespace evtedor.modules.npcChains
{
	/// <summary>
	/// Two-argument comparator that orders values numerically rather than as text. With this
	/// comparator, "9" sorts before "10".
	/// </summary>
	public class NpcChainQueries_tryGetStageIndexFromLevels_208__Fun : global::haxe.lang.Function
	{
		
		public static global::evtedor.modules.npcChains.NpcChainQueries_tryGetStageIndexFromLevels_208__Fun __hx_current;
		
		public NpcChainQueries_tryGetStageIndexFromLevels_208__Fun() : base(2, 1)
		{
		}
		
		
		/// <summary>
		/// Each argument arrives as a float/dynamic pair. When the dynamic half is the runtime's
		/// undefined marker, the float half carries the value, so both halves are turned into a
		/// string before parsing.
		/// </summary>
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			#line 208 "src/evtedor/modules/npcChains/NpcChainQueries.hx"
			string a = ( global::haxe.lang.Runtime.undefined == __fn_dyn2 ) ? (global::haxe.lang.Runtime.toString(__fn_float2)) : (global::haxe.lang.Runtime.toString(__fn_dyn2));
			#line 208 "src/evtedor/modules/npcChains/NpcChainQueries.hx"
			string b = ( global::haxe.lang.Runtime.undefined == __fn_dyn1 ) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1));
			#line 208 "src/evtedor/modules/npcChains/NpcChainQueries.hx"
			// The first argument (b) is compared against the second (a), which gives ascending
			// numeric order. For example, "10" against "9" gives compare(10, 9) = 1, so "9" comes
			// first. Swapping b and a here would reverse the sort.
			return ((double) (global::haxe.root.Reflect.compare(((object) (((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(b))) )) ), ((object) (((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(a))) )) ))) );
		}
		
	}
}


namespace evtedor.modules.npcChains
{
	/// <summary>
	/// Creates NPC chain events and their squad entries in player storage. It reads cell
	/// definitions from defStorage.
	/// </summary>
	public class NpcEventCreator : global::haxe.lang.HxObject
	{
		
		/// <summary>
		/// Constructor that sets no fields; storage, defStorage and random stay null until assigned
		/// through __hx_setField.
		/// </summary>
		public NpcEventCreator(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		/// <summary>
		/// Stores the three dependencies. The methods read storage.data and call storage._set
		/// directly, so storage must not be null.
		/// </summary>
		public NpcEventCreator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.core.RandomProvider random)
		{
			#line 12 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			global::evtedor.modules.npcChains.NpcEventCreator.__hx_ctor_evtedor_modules_npcChains_NpcEventCreator(this, storage, defStorage, random);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_npcChains_NpcEventCreator(global::evtedor.modules.npcChains.NpcEventCreator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.core.RandomProvider random)
		{
			#line 14 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			__hx_this.storage = storage;
			#line 15 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			__hx_this.defStorage = defStorage;
			#line 16 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			__hx_this.random = random;
		}
		
		
		/// <summary>
		/// Player data; every path read or written here starts at "self".
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Read-only definitions; getChainCell looks up globalMap.cells here.
		/// </summary>
		public global::evtedor.core.DefStorage defStorage;
		
		/// <summary>
		/// Random source kept alongside the two storages.
		/// </summary>
		public global::evtedor.core.RandomProvider random;
		
		/// <summary>
		/// Returns the event record created by createEvent and also writes it to storage. Nothing
		/// is written before the duplicate check, the cell lookup and the openCells check have all
		/// passed. As a result, a throw from any of them leaves storage as it was.
		/// </summary>
		public virtual object spawnEvent(string chainEventId, string minLevel, string maxLevel, double endTime, double spoilTime, int userLevel)
		{
			#line 19 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// Throws when chainEventId is already stored as a key or as some record's eventDefId.
			// Because this runs first, a duplicate fails before anything is logged.
			this.ensureNotSpawnedYet(chainEventId);
			#line 20 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			global::haxe.Log.trace.__hx_invoke2_o(0.0, "spawn event", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnEvent", "evtedor.modules.npcChains.NpcEventCreator", "NpcEventCreator.hx"}, new int[]{1981972957}, new double[]{((double) (18) )}));
			#line 22 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// Always returns the same cell for the same definitions, because getChainCell takes
			// the first match in key order.
			string cellId = this.getChainCell();
			#line 24 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// createEvent only builds an object and does not touch storage.
			object @event = this.createEvent(chainEventId, minLevel, maxLevel, endTime, spoilTime);
			#line 25 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 25 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object globalMap = ( ( self != default(object) ) ? ( global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) ) : ( default(object) ) );
			#line 25 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// Requires self.globalMap.openCells to exist already; this method never creates that
			// path, it only adds one key to it.
			if (( ( ( globalMap != default(object) ) ? ( global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) ) : ( default(object) ) ) == default(object) )) {
				#line 25 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcEventCreator.hx:21: characters 21-65)");
			}
			#line 26 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// Marks the cell as open with an object whose only field holds the cell id.
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), ((object) (new global::haxe.lang.DynamicObject(new int[]{75664925}, new object[]{cellId}, new int[]{}, new double[]{})) ));
			#line 27 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// The record must be stored before updateSquads, which reads it back from storage and
			// throws if it is absent.
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", chainEventId}), @event);
			#line 28 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// Written as a nested path after the record, so playerLevelAtSpawn is added to the
			// stored record rather than built into createEvent's object.
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", chainEventId, "playerLevelAtSpawn"}), ((object) (userLevel) ));
			#line 30 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object score = default(object);
			#line 31 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			string endTimeString = global::haxe.root.Std.@string(endTime);
			#line 32 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// The score record stores endTime as a string from Std.string, next to three numeric
			// counters set to 0. One of those counters shares its hash with the "points" field
			// that SquadsRecoveryPacks reads from event scores.
			score = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{endTimeString}, new int[]{103479213, 1291635725, 1999508003}, new double[]{0, 0, 0}) ;
			#line 33 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChainScores", chainEventId}), score);
			#line 35 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// Copies squads in now, so a newly spawned event already has an entry for every squad
			// the player has.
			this.updateSquads(chainEventId);
			#line 37 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			return @event;
		}
		
		
		/// <summary>
		/// Scans globalMap.cells in orderedKeys order and returns the first cell id whose "type" is
		/// "npcChain". Several chain events therefore all get the same cell.
		/// </summary>
		public virtual string getChainCell()
		{
			#line 41 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object cells = this.defStorage._get(new global::haxe.root.Array(new object[]{"globalMap", "cells"}));
			#line 42 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(cells);
			#line 42 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			int _g1 = 0;
			#line 42 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			while (( _g1 < _g.length )) {
				#line 42 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				string cellId = global::haxe.lang.Runtime.toString(_g.__get(_g1));
				#line 42 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				_g1 = ( _g1 + 1 );
				#line 43 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(cells, cellId), "type", 1292432058, true)) != "npcChain" )) {
					#line 43 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					continue;
				}
				#line 44 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				return cellId;
			}
			#line 47 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// Reached only when no cell has type "npcChain", including when the cell map is empty.
			throw global::haxe.lang.HaxeException.wrap("Нет ячеек для цепочки баз.");
		}
		
		
		/// <summary>
		/// Adds a squad entry to the event for each player squad it does not have yet. Squads
		/// already present are skipped, so calling this again only fills gaps and never overwrites.
		/// It throws if either the event or self.squads is missing.
		/// </summary>
		public virtual void updateSquads(string chainEventId)
		{
			#line 51 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 51 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object npcChains = ( ( self != default(object) ) ? ( global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) ) : ( default(object) ) );
			#line 51 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// The event lookup is done twice, first for the error message with the event id and
			// then for the value itself. Both reads come from the same storage.
			if (( ( ( npcChains != default(object) ) ? ( global::haxe.root.Reflect.field(npcChains, chainEventId) ) : ( default(object) ) ) == default(object) )) {
				#line 52 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Нет ивента ", chainEventId));
			}
			#line 55 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 55 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object npcChains1 = ( ( self1 != default(object) ) ? ( global::haxe.lang.Runtime.getField(self1, "npcChains", 714946835, true) ) : ( default(object) ) );
			#line 55 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object chainEventValue = ( ( npcChains1 != default(object) ) ? ( global::haxe.root.Reflect.field(npcChains1, chainEventId) ) : ( default(object) ) );
			#line 55 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object chainEvent = default(object);
			#line 55 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			if (( chainEventValue != default(object) )) {
				#line 55 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				chainEvent = chainEventValue;
			}
			else {
				#line 55 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcEventCreator.hx:48: characters 21-69)");
			}
			#line 56 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object self2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 56 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object squadsValue = ( ( self2 != default(object) ) ? ( global::haxe.lang.Runtime.getField(self2, "squads", 1492251769, true) ) : ( default(object) ) );
			#line 56 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object squads = default(object);
			#line 57 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			if (( squadsValue != default(object) )) {
				#line 57 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				squads = squadsValue;
			}
			else {
				#line 58 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcEventCreator.hx:49: characters 26-57)");
			}
			#line 61 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// The event's own squad map, which is keyed by the same ids as self.squads.
			object chainSquads = global::haxe.lang.Runtime.getField(chainEvent, "squads", 1492251769, true);
			#line 62 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			#line 62 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			int _g1 = 0;
			#line 62 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			while (( _g1 < _g.length )) {
				#line 62 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				string squadId = global::haxe.lang.Runtime.toString(_g.__get(_g1));
				#line 62 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				_g1 = ( _g1 + 1 );
				#line 63 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				// A squad already on the event keeps its stored entry, even if the player's
				// trainingGroundLevel has changed since.
				if (global::haxe.root.Reflect.hasField(chainSquads, squadId)) {
					#line 64 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					continue;
				}
				#line 66 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				object squadDef = global::haxe.root.Reflect.field(squads, squadId);
				#line 67 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				// Only trainingGroundLevel is copied from the player's squad, truncated to int.
				// For example, a level of 3 becomes an entry holding 3.
				object def = this.createChainSquad(((int) (global::haxe.lang.Runtime.getField_f(squadDef, "trainingGroundLevel", 1854885251, true)) ));
				#line 68 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", chainEventId, "squads", squadId}), def);
			}
		}
		
		
		/// <summary>
		/// Returns quietly when there is no npcChains map at all, so the first spawn always passes.
		/// </summary>
		public virtual void ensureNotSpawnedYet(string @event)
		{
			#line 72 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 72 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			if (( ( ( self != default(object) ) ? ( global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) ) : ( default(object) ) ) == default(object) )) {
				#line 73 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				return;
			}
			#line 76 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 76 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object npcChains = ( ( self1 != default(object) ) ? ( global::haxe.lang.Runtime.getField(self1, "npcChains", 714946835, true) ) : ( default(object) ) );
			#line 76 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object _hx_tmp = ( ( npcChains != default(object) ) ? ( global::haxe.root.Reflect.field(npcChains, @event) ) : ( default(object) ) );
			#line 76 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// Rejects on either match: a record stored under this exact key, or findEvent finding
			// a record whose eventDefId equals it. For example, with key "a" holding eventDefId
			// "x", both "a" and "x" are rejected.
			if (( ( default(object) != _hx_tmp ) || ( default(string) != this.findEvent(@event) ) )) {
				#line 78 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Ивент цепочек баз ", @event), " уже отспавнен"));
			}
		}
		
		
		public virtual object createNpcChains()
		{
			#line 81 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object chains = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}) ;
			#line 82 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			return chains;
		}
		
		
		/// <summary>
		/// Returns the storage key of the first record, in orderedKeys order, whose eventDefId
		/// equals eventId. Returns null when there is no match or no npcChains map.
		/// </summary>
		public virtual string findEvent(string eventId)
		{
			#line 86 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 86 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object a = ( ( self != default(object) ) ? ( global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) ) : ( default(object) ) );
			#line 86 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			if (( a == default(object) )) {
				#line 86 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				a = this.createNpcChains();
			}
			#line 88 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(a);
			#line 88 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			int _g1 = 0;
			#line 88 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			while (( _g1 < _g.length )) {
				#line 88 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				string eventKeyId = global::haxe.lang.Runtime.toString(_g.__get(_g1));
				#line 88 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				_g1 = ( _g1 + 1 );
				#line 89 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				// Every record in npcChains must be non-null, because its eventDefId is read
				// without a check.
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(a, eventKeyId), "eventDefId", 1400716934, true)) == eventId )) {
					#line 90 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return eventKeyId;
				}
			}
			#line 94 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			return default(string);
		}
		
		
		/// <summary>
		/// Builds a squad entry with a single numeric field. It shares its hash with the
		/// "trainingGroundLevel" field that updateSquads reads from the player's squads.
		/// </summary>
		public virtual object createChainSquad(int trainingGrounLevel)
		{
			#line 97 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object squad = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{1854885251}, new double[]{((double) (trainingGrounLevel) )}) ;
			#line 98 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			return squad;
		}
		
		
		/// <summary>
		/// Builds the in-memory event record without storing it. The record holds eventDefId, an
		/// empty squad map, an empty array and a nested object named score. That nested object sits
		/// under the same hash storeRec reads as "consumables", and its four counters start at 0.
		/// Alongside them are numeric fields for the parsed minLevel, endTime, spoilTime and zeros.
		/// </summary>
		public virtual object createEvent(string eventDefId, string minLevel, string maxLevel, double endTime, double spoilTime)
		{
			#line 101 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object @event = default(object);
			#line 102 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object squads = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}) ;
			#line 43 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// minLevel is parsed with Std.parseInt and converted to int. For example, "12" gives
			// 12.
			int minLevel1 = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(minLevel));
			#line 104 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			object score = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{568375930, 717269682, 955131365, 1651828922}, new double[]{0, 0, 0, 0}) ;
			#line 109 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			@event = new global::haxe.lang.DynamicObject(new int[]{1021241968, 1400716934, 1492251769, 1701356294}, new object[]{score, eventDefId, squads, new global::haxe.root.Array(new object[]{})}, new int[]{67859985, 494233073, 686628566, 790726024, 854071362, 1836226417}, new double[]{0, ((double) (minLevel1) ), ((double) (0) ), endTime, spoilTime, 0}) ;
			#line 118 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			// maxPlayerLevel is added only when maxLevel is given and does not parse to -1. With
			// "-1" or null the field is absent, which leaves the upper bound unset. The stored
			// value is the raw Std.parseInt result.
			if (( ( maxLevel != null ) && ( global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(maxLevel)) != -1 ) )) {
				#line 119 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
				global::haxe.lang.Runtime.setField(@event, "maxPlayerLevel", 15450655, global::haxe.root.Std.parseInt(maxLevel));
			}
			#line 122 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			return @event;
		}
		
		
		/// <summary>
		/// Dynamic field writes: a matching hash assigns the storage, defStorage or random field,
		/// and any other field is passed to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties)
		{
			switch (hash) {
				case 932127235:
				{
					#line 15 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					this.random = ((global::evtedor.core.RandomProvider) (value) );
					#line 15 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return value;
				}
				
				
				case 845725686:
				{
					#line 14 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					this.defStorage = ((global::evtedor.core.DefStorage) (value) );
					#line 14 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return value;
				}
				
				
				case 1151917883:
				{
					#line 13 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					#line 13 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return value;
				}
				
				
				default:
				{
					#line 12 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic field reads. The three dependency fields return their values, and method names
		/// return a closure bound to this instance; anything else falls through to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 932127235:
				{
					#line 15 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return this.random;
				}
				
				
				case 845725686:
				{
					#line 14 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return this.defStorage;
				}
				
				
				case 1151917883:
				{
					#line 13 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return this.storage;
				}
				
				
				case 524287870:
				{
					#line 121 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "createEvent", 524287870)) );
				}
				
				
				case 252019733:
				{
					#line 96 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "createChainSquad", 252019733)) );
				}
				
				
				case 1690040609:
				{
					#line 84 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "findEvent", 1690040609)) );
				}
				
				
				case 1267855991:
				{
					#line 80 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "createNpcChains", 1267855991)) );
				}
				
				
				case 385083459:
				{
					#line 71 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "ensureNotSpawnedYet", 385083459)) );
				}
				
				
				case 1488296802:
				{
					#line 50 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "updateSquads", 1488296802)) );
				}
				
				
				case 519410637:
				{
					#line 39 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getChainCell", 519410637)) );
				}
				
				
				case 803021791:
				{
					#line 18 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "spawnEvent", 803021791)) );
				}
				
				
				default:
				{
					#line 12 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic calls: dynargs are converted by position to each method's parameter types.
		/// Methods that return nothing break out of the switch and end up returning null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (((int) (hash) )) {
				case 524287870:
				{
					#line 121 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return this.createEvent(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]));
				}
				
				
				case 252019733:
				{
					#line 96 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return this.createChainSquad(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				case 1690040609:
				{
					#line 84 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return this.findEvent(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1267855991:
				{
					#line 80 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return this.createNpcChains();
				}
				
				
				case 385083459:
				{
					#line 71 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					this.ensureNotSpawnedYet(global::haxe.lang.Runtime.toString(dynargs[0]));
					#line 71 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					break;
				}
				
				
				case 1488296802:
				{
					#line 50 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					this.updateSquads(global::haxe.lang.Runtime.toString(dynargs[0]));
					#line 50 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					break;
				}
				
				
				case 519410637:
				{
					#line 39 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return this.getChainCell();
				}
				
				
				case 803021791:
				{
					#line 18 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return this.spawnEvent(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]), global::haxe.lang.Runtime.toInt(dynargs[5]));
				}
				
				
				default:
				{
					#line 12 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			#line 12 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			return default(object);
		}
		
		
		/// <summary>
		/// Lists the three instance field names for reflection before the base class appends its
		/// own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			#line 15 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			baseArr.push("random");
			#line 14 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			baseArr.push("defStorage");
			#line 13 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			baseArr.push("storage");
			#line 12 "src/evtedor/modules/npcChains/NpcEventCreator.hx"
			base.__hx_getFields(baseArr);
		}
		
	}
}
