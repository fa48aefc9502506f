/*
 * Picks the next advice to show the player by testing the "advices" definitions one by one against
 * the player's saved state in storage and the static definitions in defs. chooseAdvice rotates the
 * candidates so the search starts just after the current advice. It skips conditions that need the
 * primary owned map when the player is elsewhere, and returns the first match as an object holding
 * the definition index and an optional data string. checkCondition reads the condition's single
 * key and calls the matching check helper. Helpers that find a concrete target return it as text;
 * the rest only answer yes or no.
 */
using System;
namespace evtedor.modules {
	/// <summary>
	/// Holds references to the storages and sibling modules it queries. The fields can also be
	/// read, set and called by name through the dynamic runtime overrides below.
	/// </summary>
	public class AdvicesModule : haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves every field unset; it only allocates the object, so the fields must be assigned
		/// before any check method runs.
		/// </summary>
		public AdvicesModule(haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// Delegates to the static initializer so that field assignment lives in one place.
		/// </summary>
		public AdvicesModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, evtedor.modules.RestrictionsModule restrictions, evtedor.modules.GlobalMapModule globalMap, global::evtedor.StateMapStorage mapStorage, evtedor.modules.MapModule mapModule) {
			evtedor.modules.AdvicesModule.__hx_ctor_evtedor_modules_AdvicesModule(this, storage, defs, restrictions, globalMap, mapStorage, mapModule);
		}
		
		
		/// <summary>
		/// Only stores the six collaborators. No state is computed here, so every check reads fresh
		/// data from storage and defs each time it is called.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_AdvicesModule(evtedor.modules.AdvicesModule __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, evtedor.modules.RestrictionsModule restrictions, evtedor.modules.GlobalMapModule globalMap, global::evtedor.StateMapStorage mapStorage, evtedor.modules.MapModule mapModule) {
			{
				__hx_this.storage = storage;
				__hx_this.defs = defs;
				__hx_this.restrictions = restrictions;
				__hx_this.globalMap = globalMap;
				__hx_this.mapStorage = mapStorage;
				__hx_this.mapModule = mapModule;
			}
		}
		
		
		/// <summary>
		/// Returns an object shaped { id, data? } for the first advice whose condition holds, or
		/// null when none does. The id is the index into the "advices" definition array.
		/// </summary>
		public virtual object chooseAdvice() {
			global::haxe.root.Array definitions = ( (global::haxe.root.Array) (this.defs._get(new global::haxe.root.Array(new object[]{((string) ("advices") )}))) );
			// Builds the visiting order [0, 1, ..., n-1], which is rotated below.
			global::haxe.root.Array indexes = new global::haxe.root.Array(new object[]{});
			int index = 0;
			int definitionsCount = definitions.length;
			while (( index < definitionsCount )) {
				int i = index++;
				indexes.push(i);
			}
			// The player's record may be missing at any level; each step falls back to null
			// instead of throwing.
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object currAdvice = ( (self == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(self, "currentAdvice", 240890897, true) );
			object currAdviceId = ( (currAdvice == null) ? ((object) (null) ) : ((object) (global::haxe.lang.Runtime.getField_f(currAdvice, "id", 23515, true)) ) );
			// Rotates the order left by currentAdvice.id + 1 so the advice just shown is tried
			// last. Example: with 4 definitions and current id 1, two shifts turn [0,1,2,3] into
			// [2,3,0,1]. With id 5, six shifts wrap around and give the same order.
			if (( currAdviceId != null )) {
				int shift = 0;
				int shiftCount = ( global::haxe.lang.Runtime.toInt(currAdviceId) + 1 );
				while (( shift < shiftCount )) {
					shift++;
					indexes.push(indexes.shift());
				}
			}
			// Evaluated once, because the answer is the same for every definition in the loop.
			bool isPrimaryMap = this.mapModule.isPrimaryOwnedMap();
			int position = 0;
			while (( position < indexes.length )) {
				int ix = global::haxe.lang.Runtime.toInt(indexes.__get(position));
				position = ( position + 1 );
				object definition = definitions.__get(ix);
				// Off the primary owned map, conditions that act on the owned map are skipped.
				// conditionRequiresPrimaryMap also throws on an unknown type before checkCondition
				// would.
				if (( ! (isPrimaryMap) && this.conditionRequiresPrimaryMap(global::haxe.lang.Runtime.getField(definition, "condition", 2083776923, true)) )) {
					continue;
				}
				// Passes null data, so each helper searches for a target rather than rechecking a
				// given one.
				global::haxe.ds.Option data = this.checkCondition(global::haxe.lang.Runtime.getField(definition, "condition", 2083776923, true), null);
				switch (data._hx_index) {
					// Some: the condition holds. Its payload, when present, becomes the advice's
					// data string.
					case 0:
					{
						string adviceData = global::haxe.lang.Runtime.toString(( ((object) (data)) as global::haxe.ds.Option_Some ).v);
						// Starts the advice with only the numeric id field set to the definition
						// index ix.
						object advice = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{23515}, new double[]{ix});
						if (( adviceData != null )) {
							global::haxe.lang.Runtime.setField(advice, "data", 1113806378, ((object) (adviceData) ));
						}
						return advice;
					}
					
					// None: the condition fails, so the loop moves on to the next rotated index.
					case 1:
					{
						break;
					}
				}
			}
			// Reached when the definition list is empty or every condition failed or was skipped.
			return null;
		}
		
		
		/// <summary>
		/// Returns Some(payload) when the condition holds and None otherwise. With data null,
		/// buildMapItem, captureStoryCell, upgradeHq and upgradeMapItem return the target they
		/// found as the payload. With data given, buildMapItem and upgradeMapItem recheck only that
		/// target and return Some(null).
		/// </summary>
		public virtual global::haxe.ds.Option checkCondition(object cond, string data) {
			// A condition is an object with exactly one field. Its name selects the check, and its
			// value is the threshold for the percent-based checks.
			string condType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(cond).__get(0));
			switch (condType) {
				case "buildMapItem":
				{
					if (( data == null )) {
						string defId = this.checkMapItemsToBuild();
						if (( defId != null )) {
							return global::haxe.ds.Option.Some(((object) (defId) ));
						}
						return global::haxe.ds.Option.None;
					}
					// Here data is a map item definition id; checkBuildMapItemCondition throws if
					// that definition is missing.
					if (this.checkBuildMapItemCondition(data)) {
						return global::haxe.ds.Option.Some(null);
					}
					return global::haxe.ds.Option.None;
				}
				
				case "captureStoryCell":
				{
					string cellId = this.checkStoryCellsToCapture();
					if (( cellId != null )) {
						return global::haxe.ds.Option.Some(((object) (cellId) ));
					}
					return global::haxe.ds.Option.None;
				}
				
				case "enemyLimit":
				{
					if (this.checkEnemyLimit()) {
						return global::haxe.ds.Option.Some(null);
					}
					return global::haxe.ds.Option.None;
				}
				
				case "openCell":
				{
					if (this.checkCellsToOpen()) {
						return global::haxe.ds.Option.Some(null);
					}
					return global::haxe.ds.Option.None;
				}
				
				case "recaptureMines":
				{
					// The field's value is the minimum share of mines held by other players, for
					// example 0.5.
					if (this.checkRecapturableMines(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(cond, "recaptureMines", 1403326541, true)))) {
						return global::haxe.ds.Option.Some(null);
					}
					return global::haxe.ds.Option.None;
				}
				
				case "upgradeActions":
				{
					if (this.checkUpgradableActions(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(cond, "upgradeActions", 1550418625, true)))) {
						return global::haxe.ds.Option.Some(null);
					}
					return global::haxe.ds.Option.None;
				}
				
				case "upgradeHq":
				{
					// The payload is "defId:itemId" of the headquarters when it can be upgraded.
					string upgradables = this.checkHqUpgradable();
					if (( upgradables != null )) {
						return global::haxe.ds.Option.Some(((object) (upgradables) ));
					}
					return global::haxe.ds.Option.None;
				}
				
				case "upgradeMapItem":
				{
					if (( data == null )) {
						// Returns a randomly chosen "defId:itemId" among the upgradable
						// non-headquarters items.
						string upgradables1 = this.checkUpgradableMapItems(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(cond, "upgradeMapItem", 536279187, true)));
						if (( upgradables1 != null )) {
							return global::haxe.ds.Option.Some(((object) (upgradables1) ));
						}
						return global::haxe.ds.Option.None;
					}
					// Here data has the form "defId:itemId". The part after the first colon is
					// parsed as the item id, for example "a:17" gives 17.
					if (this.checkMapItemUpgradable(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(global::haxe.lang.StringExt.split(data, ":").__get(1)))))) {
						return global::haxe.ds.Option.Some(null);
					}
					return global::haxe.ds.Option.None;
				}
				
				case "upgradeUnits":
				{
					if (this.checkUpgradableUnits(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(cond, "upgradeUnits", 1105391411, true)))) {
						return global::haxe.ds.Option.Some(null);
					}
					return global::haxe.ds.Option.None;
				}
				
				// Any condition key outside this list throws, so new condition types must be added
				// here and in conditionRequiresPrimaryMap.
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Says whether a condition type only makes sense on the primary owned map. The case list
		/// must match checkCondition's, because unknown keys throw here too.
		/// </summary>
		public virtual bool conditionRequiresPrimaryMap(object cond) {
			string condType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(cond).__get(0));
			switch (condType) {
				case "buildMapItem":
				{
					return true;
				}
				
				case "captureStoryCell":
				{
					return false;
				}
				
				case "enemyLimit":
				{
					return false;
				}
				
				case "openCell":
				{
					return true;
				}
				
				case "recaptureMines":
				{
					return false;
				}
				
				case "upgradeActions":
				{
					return true;
				}
				
				case "upgradeHq":
				{
					return true;
				}
				
				case "upgradeMapItem":
				{
					return true;
				}
				
				case "upgradeUnits":
				{
					return true;
				}
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns the first open cell, in orderedKeys order, whose definition type is "story" and
		/// which has no takeoverTime yet. Returns null if there is none.
		/// </summary>
		public virtual string checkStoryCellsToCapture() {
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object globalMap = ( (self == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) );
			// A missing openCells record is an error here, not an empty result.
			object openCells = ( (globalMap == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) );
			object cells = null;
			if (( openCells != null )) {
				cells = openCells;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:92: characters 25-69)");
			}
			int keyIndex = 0;
			global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(cells);
			while (( keyIndex < cellIds.length )) {
				string openCellId = global::haxe.lang.Runtime.toString(cellIds.__get(keyIndex));
				keyIndex = ( keyIndex + 1 );
				object cell = global::haxe.root.Reflect.@field(cells, openCellId);
				if (( ( global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array(new object[]{((string) ("globalMap") ), ((string) ("cells") ), ((string) (openCellId) ), ((string) ("type") )}))) == "story" ) && ( global::haxe.lang.Runtime.getField(cell, "takeoverTime", 1823906504, true) == null ) )) {
					return openCellId;
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// Returns "defId:itemId" for the headquarters when it exists and isMapItemUpgradable
		/// accepts it; otherwise returns null.
		/// </summary>
		public virtual string checkHqUpgradable() {
			object hq = this.mapStorage.getHeadquarters();
			if (( ( hq != null ) && this.isMapItemUpgradable(hq) )) {
				return global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hq, "defId", 1461859584, true)), ":"), global::haxe.lang.Runtime.toString(((object) (((int) (global::haxe.lang.Runtime.getField_f(hq, "itemId", 151629774, true)) )) )));
			}
			return null;
		}
		
		
		/// <summary>
		/// True if any cell definition that is not "decor" is still closed, not locked, and buyable
		/// according to the global map module. It walks definitions rather than open cells, because
		/// the targets are the cells not yet open.
		/// </summary>
		public virtual bool checkCellsToOpen() {
			object cellDefs = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("globalMap") ), ((string) ("cells") )}));
			int keyIndex = 0;
			// Uses Reflect.fields instead of orderedKeys, because only whether a match exists
			// matters, not which one is found first.
			global::haxe.root.Array cellIds = global::haxe.root.Reflect.fields(cellDefs);
			while (( keyIndex < cellIds.length )) {
				string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(keyIndex));
				keyIndex = ( keyIndex + 1 );
				if (( ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(cellDefs, cellId), "type", 1292432058, true)) != "decor" ) && ! (this.globalMap.isCellOpen(cellId)) && ! (this.globalMap.isCellLocked(cellId)) && this.globalMap.isCellBuyable(cellId) )) {
					return true;
				}
			}
			return false;
		}
		
		
		/// <summary>
		/// Returns the first map item definition id, in orderedKeys order, that canBuildMapItem
		/// accepts, or null.
		/// </summary>
		public virtual string checkMapItemsToBuild() {
			object mapItemDefs = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("mapItems") )}));
			int keyIndex = 0;
			global::haxe.root.Array defIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(mapItemDefs);
			while (( keyIndex < defIds.length )) {
				string defId = global::haxe.lang.Runtime.toString(defIds.__get(keyIndex));
				keyIndex = ( keyIndex + 1 );
				if (this.canBuildMapItem(global::haxe.root.Reflect.@field(mapItemDefs, defId))) {
					return defId;
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// Throws when defId names no map item definition, instead of returning false.
		/// </summary>
		public virtual bool checkBuildMapItemCondition(string defId) {
			object def = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("mapItems") ), defId}));
			if (( def != null )) {
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:144: characters 19-51)");
			}
			return this.canBuildMapItem(def);
		}
		
		
		/// <summary>
		/// A definition is buildable only if all of these hold: its buildCost has no "real" field,
		/// canBuy is truthy, its restriction (if any) is met, and the player owns fewer items of
		/// its type than the limit. Example: limit 3 and 3 owned gives false.
		/// </summary>
		public virtual bool canBuildMapItem(object def) {
			if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(def, "buildCost", 1644229787, true), "real")) {
				return false;
			}
			// Restrictions are only consulted when canBuy is already true.
			bool meetsRestrictions = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(def, "canBuy", 941289750, true));
			if (meetsRestrictions) {
				object restriction = global::haxe.lang.Runtime.getField(def, "restriction", 996864012, true);
				if (( restriction != null )) {
					meetsRestrictions = this.restrictions.areRestrictionsMet(restriction);
				}
			}
			if (meetsRestrictions) {
				int limit = this.mapStorage.getMapItemLimit(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true)));
				if (( this.mapStorage.getMapItemsCount(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true))) >= limit )) {
					meetsRestrictions = false;
				}
			}
			return meetsRestrictions;
		}
		
		
		/// <summary>
		/// True when units are, on average, levelled below the given fraction of what can be
		/// reached now. It needs an idle training camp; without one it returns false.
		/// </summary>
		public virtual bool checkUpgradableUnits(double percent) {
			object trainingCamp = this.mapModule.getTrainingCamp();
			if (( ( trainingCamp == null ) || ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(trainingCamp, "state", 67859985, true), "stateId", 912399436, true)) != "idle" ) )) {
				return false;
			}
			int currLevelsSum = 0;
			int minMaxLevelsSum = 0;
			int unitsCount = 0;
			object unitDefs = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("units") )}));
			int keyIndex = 0;
			global::haxe.root.Array unitIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(unitDefs);
			while (( keyIndex < unitIds.length )) {
				string unitId = global::haxe.lang.Runtime.toString(unitIds.__get(keyIndex));
				keyIndex = ( keyIndex + 1 );
				object unitDef = global::haxe.root.Reflect.@field(unitDefs, unitId);
				// Hidden units and units whose restriction fails are left out of both sums.
				object hidden = global::haxe.lang.Runtime.getField(unitDef, "hidden", 1284898666, true);
				if (( hidden != null && global::haxe.lang.Runtime.toBool(hidden) )) {
					continue;
				}
				bool meetsRestrictions = true;
				object restriction = global::haxe.lang.Runtime.getField(unitDef, "restriction", 996864012, true);
				if (( restriction != null )) {
					meetsRestrictions = this.restrictions.areRestrictionsMet(restriction);
				}
				if (( ! (meetsRestrictions) )) {
					continue;
				}
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object units = ( (self == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(self, "units", 652700015, true) );
				object unit = ( (units == null) ? ((object) (null) ) : global::haxe.root.Reflect.@field(units, unitId) );
				object levelValue = ( (unit == null) ? ((object) (null) ) : ((object) (global::haxe.lang.Runtime.getField_f(unit, "level", 1919096196, true)) ) );
				// A unit the player does not own yet counts as level 0.
				int currLevel = ( (levelValue != null) ? ( global::haxe.lang.Runtime.toInt(levelValue)) : ((int) (0) ) );
				int minMaxLevel = currLevel;
				int level = currLevel;
				int levelsCount = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true)) ).length;
				// Walks the levels upward from the current one. Each level whose upgrade exists
				// and whose restriction passes raises the reachable level to i + 1; the first
				// failing level stops the walk.
				while (( level < levelsCount )) {
					int i = level++;
					bool validLevel = false;
					object upgrade = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true)) ).__get(i), "upgrade", 1664201884, true);
					if (( upgrade != null )) {
						validLevel = true;
						object restriction1 = global::haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true);
						if (( restriction1 != null )) {
							validLevel = this.restrictions.areRestrictionsMet(restriction1);
						}
					}
					if (validLevel) {
						minMaxLevel = ( i + 1 );
					}
					else {
						break;
					}
				}
				currLevelsSum = ( currLevelsSum + currLevel );
				minMaxLevelsSum = ( minMaxLevelsSum + minMaxLevel );
				unitsCount = ( unitsCount + 1 );
			}
			// Guards the division. No eligible units, or nothing reachable at all, means no
			// advice.
			if (( ( unitsCount == 0 ) || ( minMaxLevelsSum == 0 ) )) {
				return false;
			}
			// The two averages share a divisor, so this equals currLevelsSum / minMaxLevelsSum.
			// Example: current levels summing to 6 against reachable levels summing to 10 gives
			// 0.6, which with percent 0.75 returns true.
			return ( ((double) (((double) (( (double) (currLevelsSum) ) / ( (double) (unitsCount) ) ))) ) / ((double) (((double) (( (double) (minMaxLevelsSum) ) / ( (double) (unitsCount) ) )) )) < percent );
		}
		
		
		/// <summary>
		/// Same test as checkUpgradableUnits, but over action definitions and the player's owned
		/// actions.
		/// </summary>
		public virtual bool checkUpgradableActions(double percent) {
			object trainingCamp = this.mapModule.getTrainingCamp();
			if (( ( trainingCamp == null ) || ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(trainingCamp, "state", 67859985, true), "stateId", 912399436, true)) != "idle" ) )) {
				return false;
			}
			int currLevelsSum = 0;
			int minMaxLevelsSum = 0;
			int actionsCount = 0;
			object actionDefs = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("actions") )}));
			int keyIndex = 0;
			global::haxe.root.Array actionIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(actionDefs);
			while (( keyIndex < actionIds.length )) {
				string actionId = global::haxe.lang.Runtime.toString(actionIds.__get(keyIndex));
				keyIndex = ( keyIndex + 1 );
				object actionDef = global::haxe.root.Reflect.@field(actionDefs, actionId);
				global::haxe.root.Array defLevels = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(actionDef, "levels", 609205871, true)) );
				// Actions that define no levels are left out entirely.
				if (( defLevels == null )) {
					continue;
				}
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object playerActions = ( (self == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(self, "actions", 1731068925, true) );
				object action = ( (playerActions == null) ? ((object) (null) ) : global::haxe.root.Reflect.@field(playerActions, actionId) );
				// Unlike units, actions the player does not own are left out rather than counted
				// at level 0.
				if (( action == null )) {
					continue;
				}
				int currLevel = ((int) (global::haxe.lang.Runtime.getField_f(action, "level", 1919096196, true)) );
				int minMaxLevel = currLevel;
				int level = currLevel;
				int l = defLevels.length;
				// Finds the highest level reachable by consecutive upgrades whose restrictions
				// pass, starting from the current level.
				while (( level < l )) {
					int i = level++;
					bool validLevel = false;
					object upgrade = global::haxe.lang.Runtime.getField(defLevels.__get(i), "upgrade", 1664201884, true);
					if (( upgrade != null )) {
						validLevel = true;
						object restriction = global::haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true);
						if (( restriction != null )) {
							validLevel = this.restrictions.areRestrictionsMet(restriction);
						}
					}
					if (validLevel) {
						minMaxLevel = ( i + 1 );
					}
					else {
						break;
					}
				}
				currLevelsSum = ( currLevelsSum + currLevel );
				minMaxLevelsSum = ( minMaxLevelsSum + minMaxLevel );
				actionsCount = ( actionsCount + 1 );
			}
			if (( ( actionsCount == 0 ) || ( minMaxLevelsSum == 0 ) )) {
				return false;
			}
			// The counts cancel, so this is current levels over reachable levels. For example, 3
			// over 4 is 0.75, which is not below 0.75 and returns false.
			return ( ((double) (((double) (( (double) (currLevelsSum) ) / ( (double) (actionsCount) ) ))) ) / ((double) (((double) (( (double) (minMaxLevelsSum) ) / ( (double) (actionsCount) ) )) )) < percent );
		}
		
		
		/// <summary>
		/// Collects "defId:itemId" for every upgradable map item except headquarters and returns
		/// one picked by Std.random, or null when none qualify.
		/// </summary>
		public virtual string checkUpgradableMapItems(double percent) {
			global::haxe.root.Array upgradables = new global::haxe.root.Array(new object[]{});
			object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			object mapItems = ( (map == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) );
			object items = null;
			if (( mapItems != null )) {
				items = mapItems;
			}
			else {
				// A missing map.items record throws instead of yielding no advice.
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:267: characters 24-53)");
			}
			int keyIndex = 0;
			global::haxe.root.Array itemIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
			while (( keyIndex < itemIds.length )) {
				string itemId = global::haxe.lang.Runtime.toString(itemIds.__get(keyIndex));
				keyIndex = ( keyIndex + 1 );
				object mapItem = global::haxe.root.Reflect.@field(items, itemId);
				// Headquarters are excluded by the type registered for their definition, because
				// checkHqUpgradable covers them separately.
				if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.@field(CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))))) == "HeadquartersDef" )) {
					continue;
				}
				if (this.isMapItemUpgradable(mapItem)) {
					upgradables.push(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)), ":"), itemId));
				}
			}
			if (( upgradables.length == 0 )) {
				return null;
			}
			// Std.random(n) gives an index from 0 to n-1, so repeated calls may suggest different
			// items.
			return global::haxe.lang.Runtime.toString(upgradables.__get(global::haxe.root.Std.random(upgradables.length)));
		}
		
		
		/// <summary>
		/// Looks the item up by its id turned into a string key. A missing item gives false instead
		/// of an error.
		/// </summary>
		public virtual bool checkMapItemUpgradable(int itemId) {
			bool isUpgradable = false;
			object map = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			object mapItems = ( (map == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) );
			object mapItem = ( (mapItems == null) ? ((object) (null) ) : global::haxe.root.Reflect.@field(mapItems, global::haxe.root.Std.@string(((object) (itemId) ))) );
			if (( mapItem != null )) {
				isUpgradable = this.isMapItemUpgradable(mapItem);
			}
			return isUpgradable;
		}
		
		
		/// <summary>
		/// An item is upgradable when it is idle, is not a mine, is below its top level, and the
		/// upgrade out of its current level exists, has no "real" cost and meets its restriction.
		/// </summary>
		public virtual bool isMapItemUpgradable(object mapItem) {
			if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true)) != "idle" )) {
				return false;
			}
			object mapItemDef = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("mapItems") ), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))}));
			if (( mapItemDef != null )) {
			}
			else {
				// A map item whose definition is missing is treated as an error.
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:291: characters 19-59)");
			}
			// Mines never count as upgradable here.
			if (CastTools.is_MineDef(mapItemDef)) {
				return false;
			}
			int currLevel = ((int) (global::haxe.lang.Runtime.getField_f(mapItem, "level", 1919096196, true)) );
			// Levels are indexed from 0, so with 5 levels an item at level 4 is already at the
			// top. The test 4 < 4 fails and the method returns false.
			if (( currLevel < ( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true)) ).length - 1 ) )) {
				int minMaxLevel = currLevel;
				object cost = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true)) ).__get(currLevel), "upgrade", 1664201884, true);
				if (( cost != null )) {
					int level = currLevel;
					int levelsCount = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true)) ).length;
					while (( level < levelsCount )) {
						int i = level++;
						bool validLevel = false;
						object upgrade = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true)) ).__get(i), "upgrade", 1664201884, true);
						if (( upgrade != null )) {
							validLevel = true;
							// Upgrades that carry a "real" field in their cost end the walk.
							if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(upgrade, "cost", 1103412813, true), "real")) {
								validLevel = false;
							}
							if (validLevel) {
								object restriction = global::haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true);
								if (( restriction != null )) {
									validLevel = this.restrictions.areRestrictionsMet(restriction);
								}
							}
						}
						if (validLevel) {
							minMaxLevel = ( i + 1 );
						}
						else {
							break;
						}
					}
					// Because the walk starts at currLevel, this is true exactly when the step out
					// of the current level passed every test.
					if (( minMaxLevel > currLevel )) {
						return true;
					}
				}
			}
			return false;
		}
		
		
		/// <summary>
		/// True when the number of enemy castles has reached the spawn limit that the global map
		/// module computes from the "enemiesLimit" setting and the player's own castle count. Only
		/// open "zone" and "story" cells are counted.
		/// </summary>
		public virtual bool checkEnemyLimit() {
			int userCastleCount = 0;
			int enemyCastleCount = 0;
			object userId = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			string userIdStr = ( (userId != null) ? ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(userId, "userId", 1106197254, true))) : ((string) (null) ) );
			string currentUserId = null;
			if (( userIdStr != null )) {
				currentUserId = userIdStr;
			}
			else {
				// The player's userId is required to tell the player's own cells from other
				// players' cells.
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:326: characters 22-53)");
			}
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object globalMap = ( (self == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) );
			object openCells = ( (globalMap == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) );
			object cells = null;
			if (( openCells != null )) {
				cells = openCells;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:327: characters 25-69)");
			}
			int keyIndex = 0;
			global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(cells);
			while (( keyIndex < cellIds.length )) {
				string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(keyIndex));
				keyIndex = ( keyIndex + 1 );
				object cell = global::haxe.root.Reflect.@field(cells, cellId);
				object cellDef = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("globalMap") ), ((string) ("cells") ), cellId}));
				if (( cellDef != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:330: characters 28-68)");
				}
				string cellType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true));
				// Other cell types, such as mines, are ignored for both counts.
				if (( ( cellType == "zone" ) || ( cellType == "story" ) )) {
					object takenCount = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(cells, cellId), "takenCount", 941034760, true);
					// A cell the player has taken at least once counts toward the player's
					// castles. A missing takenCount counts as 0.
					if (( ( ( takenCount != null ) ? ( global::haxe.lang.Runtime.toInt(takenCount)) : ((int) (0) ) ) > 0 )) {
						userCastleCount++;
					}
					// A cell with an npcMapId counts as an enemy. Otherwise it counts only when
					// another player holds it; unowned cells are not counted.
					if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "npcMapId", 1890799606, true)) != null )) {
						enemyCastleCount++;
					}
					else {
						string playerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "playerId", 1213433244, true));
						if (( ( playerId != null ) && ( playerId != currentUserId ) )) {
							enemyCastleCount++;
						}
					}
				}
			}
			return ( enemyCastleCount >= this.globalMap.getSpawnLimit(this.defs._get(new global::haxe.root.Array(new object[]{((string) ("spawnSettings") ), ((string) ("enemiesLimit") )})), userCastleCount) );
		}
		
		
		/// <summary>
		/// True when the share of mine cells held by other players is at least percent. Example: 2
		/// of 5 mines gives 0.4, and with percent 0.3 the result is true.
		/// </summary>
		public virtual bool checkRecapturableMines(double percent) {
			object userId = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			string userIdStr = ( (userId != null) ? ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(userId, "userId", 1106197254, true))) : ((string) (null) ) );
			string currentUserId = null;
			if (( userIdStr != null )) {
				currentUserId = userIdStr;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:348: characters 22-53)");
			}
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object globalMap = ( (self == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) );
			object openCells = ( (globalMap == null) ? ((object) (null) ) : global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) );
			object cells = null;
			if (( openCells != null )) {
				cells = openCells;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:349: characters 25-69)");
			}
			int minesCount = 0;
			int enemyMinesCount = 0;
			int keyIndex = 0;
			global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(cells);
			while (( keyIndex < cellIds.length )) {
				string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(keyIndex));
				keyIndex = ( keyIndex + 1 );
				object cell = global::haxe.root.Reflect.@field(cells, cellId);
				object cellDef = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("globalMap") ), ((string) ("cells") ), cellId}));
				if (( cellDef != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:354: characters 26-66)");
				}
				string cellType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true));
				// Unowned mines and mines the player owns raise only the total count.
				if (( cellType == "mine" )) {
					minesCount = ( minesCount + 1 );
					string playerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "playerId", 1213433244, true));
					if (( ( playerId != null ) && ( playerId != currentUserId ) )) {
						enemyMinesCount = ( enemyMinesCount + 1 );
					}
				}
			}
			// With no open mine cells this computes 0.0 / 0.0, which is NaN, so the comparison is
			// false.
			return ( ((double) (( (double) (enemyMinesCount) ) / ( (double) (minesCount) ))) >= percent );
		}
		
		
		/// <summary>
		/// Player state, read through the "self" and "map" records.
		/// </summary>
		public evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Static game definitions, looked up by key paths such as ["mapItems", defId].
		/// </summary>
		public evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Evaluates restriction objects attached to definitions and levels.
		/// </summary>
		public evtedor.modules.RestrictionsModule restrictions;
		
		/// <summary>
		/// Gives the open, locked and buyable state of cells and computes the enemy spawn limit.
		/// </summary>
		public evtedor.modules.GlobalMapModule globalMap;
		
		/// <summary>
		/// Gives the headquarters and per-type map item counts and limits.
		/// </summary>
		public global::evtedor.StateMapStorage mapStorage;
		
		/// <summary>
		/// Reports whether the current map is the primary owned one and gives the training camp.
		/// </summary>
		public evtedor.modules.MapModule mapModule;
		
		
		/// <summary>
		/// Assigns one of the six collaborator fields chosen by the hash of its name; any other
		/// hash goes to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			switch (hash) {
				case 598904936:
				{
					this.mapModule = ((evtedor.modules.MapModule) (@value) );
					return @value;
				}
				
				case 1698285567:
				{
					this.mapStorage = ((global::evtedor.StateMapStorage) (@value) );
					return @value;
				}
				
				case 1487753465:
				{
					this.globalMap = ((evtedor.modules.GlobalMapModule) (@value) );
					return @value;
				}
				
				case 1109859047:
				{
					this.restrictions = ((evtedor.modules.RestrictionsModule) (@value) );
					return @value;
				}
				
				case 1114002190:
				{
					this.defs = ((evtedor.core.DefStorage) (@value) );
					return @value;
				}
				
				case 1151917883:
				{
					this.storage = ((evtedor.core.DataStorage) (@value) );
					return @value;
				}
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns a field value, or a closure bound to this instance for a method, chosen by name
		/// hash; any other hash goes to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 598904936:
				{
					return this.mapModule;
				}
				
				case 1698285567:
				{
					return this.mapStorage;
				}
				
				case 1487753465:
				{
					return this.globalMap;
				}
				
				case 1109859047:
				{
					return this.restrictions;
				}
				
				case 1114002190:
				{
					return this.defs;
				}
				
				case 1151917883:
				{
					return this.storage;
				}
				
				case 1002619756:
				{
					return new global::haxe.lang.Closure(this, "checkRecapturableMines", 1002619756);
				}
				
				case 694001339:
				{
					return new global::haxe.lang.Closure(this, "checkEnemyLimit", 694001339);
				}
				
				case 353880360:
				{
					return new global::haxe.lang.Closure(this, "isMapItemUpgradable", 353880360);
				}
				
				case 1632055946:
				{
					return new global::haxe.lang.Closure(this, "checkMapItemUpgradable", 1632055946);
				}
				
				case 821122959:
				{
					return new global::haxe.lang.Closure(this, "checkUpgradableMapItems", 821122959);
				}
				
				case 883002002:
				{
					return new global::haxe.lang.Closure(this, "checkUpgradableActions", 883002002);
				}
				
				case 863678660:
				{
					return new global::haxe.lang.Closure(this, "checkUpgradableUnits", 863678660);
				}
				
				case 1591165041:
				{
					return new global::haxe.lang.Closure(this, "canBuildMapItem", 1591165041);
				}
				
				case 1989559090:
				{
					return new global::haxe.lang.Closure(this, "checkBuildMapItemCondition", 1989559090);
				}
				
				case 1033536615:
				{
					return new global::haxe.lang.Closure(this, "checkMapItemsToBuild", 1033536615);
				}
				
				case 1770788462:
				{
					return new global::haxe.lang.Closure(this, "checkCellsToOpen", 1770788462);
				}
				
				case 1860946708:
				{
					return new global::haxe.lang.Closure(this, "checkHqUpgradable", 1860946708);
				}
				
				case 1880770663:
				{
					return new global::haxe.lang.Closure(this, "checkStoryCellsToCapture", 1880770663);
				}
				
				case 933217155:
				{
					return new global::haxe.lang.Closure(this, "conditionRequiresPrimaryMap", 933217155);
				}
				
				case 1659557811:
				{
					return new global::haxe.lang.Closure(this, "checkCondition", 1659557811);
				}
				
				case 395197743:
				{
					return new global::haxe.lang.Closure(this, "chooseAdvice", 395197743);
				}
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Calls a method by name hash, converting the dynamic arguments to the parameter types
		/// each method expects.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1002619756:
				{
					return this.checkRecapturableMines(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				case 694001339:
				{
					return this.checkEnemyLimit();
				}
				
				case 353880360:
				{
					return this.isMapItemUpgradable(dynargs[0]);
				}
				
				case 1632055946:
				{
					return this.checkMapItemUpgradable(global::haxe.lang.Runtime.toInt(dynargs[0]));
				}
				
				case 821122959:
				{
					return this.checkUpgradableMapItems(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				case 883002002:
				{
					return this.checkUpgradableActions(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				case 863678660:
				{
					return this.checkUpgradableUnits(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				case 1591165041:
				{
					return this.canBuildMapItem(dynargs[0]);
				}
				
				case 1989559090:
				{
					return this.checkBuildMapItemCondition(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				case 1033536615:
				{
					return this.checkMapItemsToBuild();
				}
				
				case 1770788462:
				{
					return this.checkCellsToOpen();
				}
				
				case 1860946708:
				{
					return this.checkHqUpgradable();
				}
				
				case 1880770663:
				{
					return this.checkStoryCellsToCapture();
				}
				
				case 933217155:
				{
					return this.conditionRequiresPrimaryMap(dynargs[0]);
				}
				
				case 1659557811:
				{
					return this.checkCondition(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				case 395197743:
				{
					return this.chooseAdvice();
				}
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Adds this class's field names before the base class appends its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("mapModule");
			baseArr.push("mapStorage");
			baseArr.push("globalMap");
			baseArr.push("restrictions");
			baseArr.push("defs");
			baseArr.push("storage");
			{
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}
