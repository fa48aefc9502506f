/*
 * Builds and advances a player's first-period clan war state, which is kept in storage under
 * self.clanWarFirstPeriod. initFirstPeriod picks a settings tier from the player's headquarters
 * level in the clanWarFirstPeriodBases defs, creates a numbered set of districts for each
 * difficulty, and records the tier index and end time. Each district holds its difficulty and a
 * state object, and calculatePendingState builds the pending form of that state: a random map, a
 * resource reward scaled by that map's NPC level, and a weighted-random consumables pack.
 * winBattle and getCurrentDistrictReward read the stored record, so initFirstPeriod must run first
 * or they throw.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace evtedor.modules
{
	/// <summary>
	/// Exposes its four dependency fields and four methods to the Haxe runtime's dynamic access
	/// through the __hx_ overrides at the end of the class.
	/// </summary>
	public class ClanWarFirstPeriodModule : global::haxe.lang.HxObject
	{
		/// <summary>
		/// Leaves defs, storage, random and battle null, so any method call fails until those
		/// fields are assigned, for example through __hx_setField.
		/// </summary>
		public ClanWarFirstPeriodModule(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		/// <summary>
		/// All field assignment is delegated to the static initializer below.
		/// </summary>
		public ClanWarFirstPeriodModule(global::evtedor.core.DefStorage defs, global::evtedor.core.DataStorage storage, global::evtedor.modules.RandomModule random, global::evtedor.modules.BattleModule battle)
		{
			global::evtedor.modules.ClanWarFirstPeriodModule.__hx_ctor_evtedor_modules_ClanWarFirstPeriodModule(this, defs, storage, random, battle);
		}
		
		
		/// <summary>
		/// Only stores the four references and validates nothing, so construction succeeds even if
		/// defs or player data are not loaded yet.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_ClanWarFirstPeriodModule(global::evtedor.modules.ClanWarFirstPeriodModule __hx_this, global::evtedor.core.DefStorage defs, global::evtedor.core.DataStorage storage, global::evtedor.modules.RandomModule random, global::evtedor.modules.BattleModule battle)
		{
			__hx_this.defs = defs;
			__hx_this.storage = storage;
			__hx_this.random = random;
			__hx_this.battle = battle;
		}

		private static global::System.Collections.Generic.Dictionary<string, int> cp;


		private static global::System.Collections.Generic.Dictionary<string, int> cq;


		/// <summary>
		/// Configuration source; clanWarFirstPeriodBases, npcBases, captureRewards and rewardPacks
		/// are looked up here on every call rather than cached.
		/// </summary>
		public global::evtedor.core.DefStorage defs;


		/// <summary>
		/// Player data; this module reads and writes only under the self branch of its data tree.
		/// </summary>
		public global::evtedor.core.DataStorage storage;


		/// <summary>
		/// Drawn from twice per pending state: once for the map index and once, through
		/// weightedRandom, for the consumables pack.
		/// </summary>
		public global::evtedor.modules.RandomModule random;


		/// <summary>
		/// Used only to turn an NPC level into reward resources via getRewardResourcesFromTable.
		/// </summary>
		public global::evtedor.modules.BattleModule battle;


		/// <summary>
		/// Creates the period record from scratch and overwrites any existing one, so calling it
		/// again rerolls every district and resets all win counts. endTime is stored as given and
		/// is not checked.
		/// </summary>
		public virtual void initFirstPeriod(double endTime)
		{
			// Collects districts as fields keyed by stringified sequence numbers; it becomes the
			// districts field of the stored record.
			object districts = ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) );
			int districtCount = ((int) (0) );
			// If any step of self.levels.headquarters is missing, hqValue stays null and the code
			// throws the Value is null exception below.
			object self = ((object) (global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true)) );
			object levels = ((object) (((self != null) ? global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null)) );
			object hqValue = ((object) (((levels != null) ? global::haxe.root.Reflect.field(levels, "headquarters") : null)) );
			int hqLevel = ((int) (0) );
			if (( hqValue != null )) {
				hqLevel = ((int) (global::haxe.lang.Runtime.toInt(hqValue)) );
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanWarFirstPeriodModule.hx:24: characters 23-82)");
			}
			
			// Selects the tier as the last entry of settings.levels whose minLevel is at or below
			// hqLevel, and stops at the first entry above it, so the list is expected in ascending
			// minLevel order. Example with minLevels 1, 5 and 10: headquarters 7 passes 1 and 5,
			// stops at 10, and gives index 1; headquarters 12 gives index 2.
			object settings = this.defs._get(new global::haxe.root.Array(new object[]{"clanWarFirstPeriodBases"}));
			int index = ((int) (-1) );
			{
				int next = ((int) (0) );
				int levelCount = ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(settings, "levels", 609205871, true)) ).length) );
				while (( next < levelCount )) {
					int i = ((int) (next++) );
					if (( hqLevel >= ((int) (global::haxe.lang.Runtime.getField_f(((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(settings, "levels", 609205871, true)) ).__get(i)) ), "minLevel", 1771733650, true)) ) )) {
						index = ((int) (i) );
					}
					else {
						break;
					}
					
				}
				
			}
			
			// Reached when hqLevel is below the first entry's minLevel or when levels is empty;
			// the message includes hqLevel.
			if (( index == -1 )) {
				throw global::haxe.lang.HaxeException.wrap((((("Невозможно определить настройки первого клановой войны для уровня штаба " + global::haxe.lang.Runtime.toString(( (global::System.Object) (hqLevel) )))) + ", проверьте дефы!")));
			}
			
			// levelIndex stays fixed for the whole period, because winBattle uses the stored index
			// and does not look up the headquarters level again.
			object levelObj = ((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(settings, "levels", 609205871, true)) ).__get(index)) );
			{
				// Districts are created per difficulty, in the order orderedKeys returns, and each
				// difficulty contributes numDistricts entries.
				global::haxe.root.Array difficulties = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(levelObj, "difficulties", 39765849, true));
				
				int difficultyIndex = ((int) (0) );
				while (( difficultyIndex < difficulties.length )) {
					string difficulty = ((string) (global::haxe.lang.Runtime.toString(difficulties.__get(difficultyIndex))) );
					difficultyIndex++;
					{
						int districtIndex = ((int) (0) );
						int numDistricts = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(levelObj, "difficulties", 39765849, true), difficulty), "numDistricts", 2086214911, true)) );
						while (( districtIndex < numDistricts )) {
							districtIndex++;
							// districtCount runs across all difficulties, so ids are unique and
							// contiguous. Example: two difficulties with numDistricts 2 and 3 give
							// keys 0 and 1 for the first and 2, 3 and 4 for the second; winBattle
							// and getCurrentDistrictReward take these ids.
							string key = ((string) (global::haxe.root.Std.@string(( (global::System.Object) (districtCount++) ))) );
							// Every district starts as a pending state with winCount 0, and each
							// gets its own random map and reward roll.
							object district = ((object) (new global::haxe.lang.DynamicObject(new int[]{67859985, 1200508475}, new object[]{((object) (this.calculatePendingState(settings, index, difficulty, 0))), difficulty}, new int[]{}, new double[]{})) );
							global::haxe.root.Reflect.setField(districts, key, district);
						}
						
					}
					
				}
				
			}
			
			// Written in one call, which replaces the whole self.clanWarFirstPeriod node with
			// districts, levelIndex and endTime.
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "clanWarFirstPeriod"}), new global::haxe.lang.DynamicObject(new int[]{1424561189}, new object[]{districts}, new int[]{497972974, 790726024}, new double[]{index, endTime}));
		}
		
		
		/// <summary>
		/// Records one win in the given district: it reads the pending state, raises winCount by
		/// one, and then either finishes the district or rolls the next pending state. Throws if
		/// the period was never initialized, the id is unknown, or the district is already
		/// finished.
		/// </summary>
		public virtual void winBattle(int districtId)
		{
			object self = ((object) (global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true)) );
			object periodData = ((object) (((self != null) ? global::haxe.lang.Runtime.getField(self, "clanWarFirstPeriod", 988155775, true) : null)) );
			object data = null;
			if (( periodData != null )) {
				data = ((object) (periodData) );
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanWarFirstPeriodModule.hx:57: characters 21-64)");
			}
			
			// District ids are looked up as strings, matching the keys written by initFirstPeriod.
			object district = ((object) (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(data, "districts", 1424561189, true), global::haxe.root.Std.@string(( (global::System.Object) (districtId) )))) );
			if (( district == null )) {
				throw global::haxe.lang.HaxeException.wrap((((("No district with id " + global::haxe.lang.Runtime.toString(( (global::System.Object) (districtId) )))) + " found")));
			}
			
			object settings = this.defs._get(new global::haxe.root.Array(new object[]{"clanWarFirstPeriodBases"}));
			// Settings for the district's difficulty within the tier saved at initialization;
			// numBases here decides when the district is complete.
			object difficultySettings = ((object) (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(settings, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(data, "levelIndex", 497972974, true)) ))) ), "difficulties", 39765849, true), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(district, "difficulty", 1200508475, true)))) );
			object state = ((object) (global::haxe.lang.Runtime.getField(district, "state", 67859985, true)) );
			object data1 = null;
			// A state object is read by its first field name: pending carries the data needed to
			// continue, done means the district cannot be won again, and any other name is
			// rejected.
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(state).__get(0)))
			{
				case "done":
				{
					throw global::haxe.lang.HaxeException.wrap("Район уже был пройден!");
				}
				
				
				case "pending":
				{
					data1 = ((object) (global::haxe.lang.Runtime.getField(state, "pending", 736925783, true)) );
					break;
				}
				
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
			// Example with numBases 3: a fresh district has winCount 0. The first two wins move it
			// to 1 and then 2, with a new pending state each time. The third win makes 3, which
			// meets numBases and finishes the district.
			int winCount = ((int) ((((int) (global::haxe.lang.Runtime.getField_f(data1, "winCount", 2106795795, true)) ) + 1)) );
			if (( winCount >= ((int) (global::haxe.lang.Runtime.getField_f(difficultySettings, "numBases", 1791638300, true)) ) )) {
				// The finished state has no pending field, so getCurrentDistrictReward and further
				// winBattle calls throw for this district afterwards.
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "clanWarFirstPeriod", "districts", global::haxe.root.Std.@string(( (global::System.Object) (districtId) )), "state"}), new global::haxe.lang.DynamicObject(new int[]{1114501250}, new object[]{true}, new int[]{}, new double[]{}));
			}
			else {
				// Each non-final win rolls a fresh map and reward and passes the new winCount, so
				// the choice between the last and normal reward packs follows progress.
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "clanWarFirstPeriod", "districts", global::haxe.root.Std.@string(( (global::System.Object) (districtId) )), "state"}), ((object) (this.calculatePendingState(settings, ((int) (global::haxe.lang.Runtime.getField_f(data, "levelIndex", 497972974, true)) ), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(district, "difficulty", 1200508475, true)), ( (int) (winCount) ))) ));
			}
			
		}
		
		
		/// <summary>
		/// Returns the battleReward stored in the district's pending state, which is the object
		/// calculatePendingState built, and rolls nothing new. Throws when any part of the path is
		/// missing, when the district is finished, or when its state has an unexpected shape.
		/// </summary>
		public virtual object getCurrentDistrictReward(int districtId)
		{
			object self = ((object) (global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true)) );
			object periodData = ((object) (((self != null) ? global::haxe.lang.Runtime.getField(self, "clanWarFirstPeriod", 988155775, true) : null)) );
			object districts = ((object) (((periodData != null) ? global::haxe.lang.Runtime.getField(periodData, "districts", 1424561189, true) : null)) );
			object district = ((object) (((districts != null) ? global::haxe.root.Reflect.field(districts, global::haxe.root.Std.@string(( (global::System.Object) (districtId) ))) : null)) );
			object districtState = ((object) (((district != null) ? global::haxe.lang.Runtime.getField(district, "state", 67859985, true) : null)) );
			object state = null;
			if (( districtState != null )) {
				state = ((object) (districtState) );
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanWarFirstPeriodModule.hx:78: characters 16-87)");
			}
			
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(state).__get(0)))
			{
				case "done":
				{
					throw global::haxe.lang.HaxeException.wrap((((("Район первого дня клановой войны " + global::haxe.lang.Runtime.toString(( (global::System.Object) (districtId) )))) + " уже пройден!")));
				}
				
				
				case "pending":
				{
					return global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(state, "pending", 736925783, true), "battleReward", 2141130439, true);
				}
				
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Builds a pending state of the form pending: pack, where pack holds the chosen map
		/// position, the battle reward and winCount. It reads
		/// settings.levels[levelIndex].difficulties[difficulty], so all three must exist. Makes two
		/// random draws and writes nothing to storage; callers store the result.
		/// </summary>
		public virtual object calculatePendingState(object settings, int levelIndex, string difficulty, int winCount)
		{
			object difficultySettings = ((object) (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(settings, "levels", 609205871, true)) ).__get(levelIndex)) ), "difficulties", 39765849, true), difficulty)) );
			object map;
			{
				RandomModule random = this.random;
				// Picks one entry of the difficulty's map pack by multiplying the random value by
				// the pack size and truncating the result. Example: a value of 0.7 with 4 maps
				// gives 2.8, which becomes index 2.
				global::haxe.root.Array mapPack = ((global::haxe.root.Array) (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(settings, "mapPacks", 881628990, true), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(difficultySettings, "mapPackId", 1182243536, true)))) );
				int size = ((int) (mapPack.length) );
				map = ((object) (mapPack.__get(((int) (((double) (random.random() * size))) ))) );
			}
			
			// The reward scale comes from the chosen map's NPC base level in defs, so the same
			// district can get different rewards on each roll; an unknown mapId throws.
			object levelValue = ((object) (this.defs._get(new global::haxe.root.Array(new object[]{"npcBases", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(map, "mapId", 52439447, true)), "level"}))) );
			int npcLevel = default(int);
			if (( levelValue != null )) {
				npcLevel = ((int) (global::haxe.lang.Runtime.toInt(levelValue)) );
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanWarFirstPeriodModule.hx:88: characters 27-70)");
			}
			
			int level = ((int) (npcLevel) );
			// Resources come from the npcZone capture reward table at that level; consumables are
			// added to the same object below.
			object reward = new global::haxe.lang.DynamicObject(new int[]{967890917}, new object[]{((object) (this.battle.getRewardResourcesFromTable(((object) (this.defs._get(new global::haxe.root.Array(new object[]{"captureRewards", "npcZone"}))) ), level)) )}, new int[]{}, new double[]{});
			// Uses the rewards.last pack when winCount is at least numBases minus one, which is
			// the battle that will complete the district, and rewards.normal otherwise. Example
			// with numBases 3: winCount 0 and 1 use normal, and winCount 2 uses last. A pack id
			// missing from rewardPacks throws.
			object rewardPack = ((object) (this.defs._get(new global::haxe.root.Array(new object[]{"rewardPacks", ((winCount >= ( ((int) (global::haxe.lang.Runtime.getField_f(difficultySettings, "numBases", 1791638300, true)) ) - 1 )) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(difficultySettings, "rewards", 733865508, true), "last", 1202522710, true)) : global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(difficultySettings, "rewards", 733865508, true), "normal", 812216871, true)))}))) );
			if (( rewardPack == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanWarFirstPeriodModule.hx:96: characters 29-71)");
			}
			
			{
				RandomModule random1 = this.random;
				// The weight function is kept in a static field and reused across calls instead of
				// being allocated each time.
				ClanWarFirstPeriodModule_calculatePendingState_97__Fun weightOf = ((ClanWarFirstPeriodModule_calculatePendingState_97__Fun) (ClanWarFirstPeriodModule_calculatePendingState_97__Fun.__hx_current ?? new ClanWarFirstPeriodModule_calculatePendingState_97__Fun()) );
				ClanWarFirstPeriodModule_calculatePendingState_97__Fun.__hx_current = weightOf;
				object packReward = ((object) (global::haxe.lang.Runtime.getField(random1.weightedRandom(global::haxe.lang.Runtime.getField(rewardPack, "rewards", 733865508, true), weightOf), "reward", 186260335, true)) );
				// When the drawn entry has no reward, the battle reward holds resources only and
				// has no consumables field.
				if (( packReward != null )) {
					global::haxe.lang.Runtime.setField(reward, "consumables", 1021241968, ((object) ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(packReward, "consumables", 1021241968, true)) ))) )));
				}
				
			}
			
			object pack = ((object) (null) );
			object position = ((object) (null) );
			string mapId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(map, "mapId", 52439447, true))) );
			string location = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(map, "location", 1699114549, true))) );
			position = ((object) (new global::haxe.lang.DynamicObject(new int[]{52439447, 1699114549}, new object[]{((object) (mapId) ), ((object) (location) )}, new int[]{}, new double[]{})) );
			// winCount is stored in the numeric slot, which is why readers convert it back with
			// getField_f and an int cast.
			pack = ((object) (new global::haxe.lang.DynamicObject(new int[]{1194184675, 2141130439}, new object[]{position, reward}, new int[]{2106795795}, new double[]{((double) (winCount) )})) );
			return new global::haxe.lang.DynamicObject(new int[]{736925783}, new object[]{pack}, new int[]{}, new double[]{});
		}
		
		
		/// <summary>
		/// Dynamic field writes: each hash case casts the value and assigns one of the four
		/// dependencies; any other field goes to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			switch (hash)
			{
				case 1440531768:
				{
					this.battle = ((global::evtedor.modules.BattleModule) (value) );
					return value;
				}
				
				
				case 932127235:
				{
					this.random = ((global::evtedor.modules.RandomModule) (value) );
					return value;
				}
				
				
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					return value;
				}
				
				
				case 1114002190:
				{
					this.defs = ((global::evtedor.core.DefStorage) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic reads return a bound Closure for each of the four method names and the current
		/// reference for each of the four dependency fields.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1407980736:
				{
					return new global::haxe.lang.Closure(this, "calculatePendingState", 1407980736);
				}
				
				
				case 1861475392:
				{
					return new global::haxe.lang.Closure(this, "getCurrentDistrictReward", 1861475392);
				}
				
				
				case 1821564532:
				{
					return new global::haxe.lang.Closure(this, "winBattle", 1821564532);
				}
				
				
				case 743417889:
				{
					return new global::haxe.lang.Closure(this, "initFirstPeriod", 743417889);
				}
				
				
				case 1440531768:
				{
					return this.battle;
				}
				
				
				case 932127235:
				{
					return this.random;
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 1407980736:
				{
					return this.calculatePendingState(((object) (dynargs[0]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((string) (global::haxe.lang.Runtime.toString(dynargs[2])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[3])) ));
				}
				
				
				case 1861475392:
				{
					return this.getCurrentDistrictReward(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				case 1821564532:
				{
					this.winBattle(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				
				case 743417889:
				{
					this.initFirstPeriod(((double) (global::haxe.lang.Runtime.toDouble(dynargs[0])) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			// Reached only by winBattle and initFirstPeriod, which return nothing, so the dynamic
			// caller gets null.
			return default(object);
		}
		
		
		/// <summary>
		/// Lists the four instance fields, then lets the base class append its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("battle");
			baseArr.push("random");
			baseArr.push("storage");
			baseArr.push("defs");
			base.__hx_getFields(baseArr);
		}
		
		
	}


	/// <summary>
	/// Weight selector passed to RandomModule.weightedRandom; for each entry of a reward pack it
	/// returns that entry's weight.
	/// </summary>
	public class ClanWarFirstPeriodModule_calculatePendingState_97__Fun : haxe.lang.Function
	{
		/// <summary>
		/// Shared by every ClanWarFirstPeriodModule instance and set on first use in
		/// calculatePendingState.
		/// </summary>
		public static global::evtedor.modules.ClanWarFirstPeriodModule_calculatePendingState_97__Fun __hx_current;
		
		public ClanWarFirstPeriodModule_calculatePendingState_97__Fun() : base(1, 1)
		{
		}
		
		
		/// <summary>
		/// If the argument arrived in the numeric slot, the float is boxed and used as the item.
		/// The weight field is truncated to an int, so a weight of 2.9 counts as 2.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object item = ((__fn_dyn1 == haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1);
			return ((int) (global::haxe.lang.Runtime.getField_f(item, "weight", 27685240, true)) );
		}
		
		
	}
}
