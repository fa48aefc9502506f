/*
 * Applies a finished battle to the player's saved state, with useResult as the entry point. When
 * data.result is false it changes rating, fills lostResources, lostRating and, for a player base,
 * shieldSave on the report; for every result that gets through it then stores the last result,
 * handles hero tombs for playerBase targets and files the report. isPlayerHadEnough,
 * getLoosingCount and getMaxLoosings decide whether a false playerBase result is skipped entirely.
 * updateHeroTombs turns dead heroes into map tombs under a cap that resets at computed times.
 * State lives in storage.data under self and map, with limits read from defs.
 */
namespace evtedor.modules.battleresult {
	public class ApplyBattleResultModule : haxe.lang.HxObject {
		static System.Collections.Generic.Dictionary<string, int> cf = null;
		
		/// <summary>
		/// Player state read and written by path: self.lastBattleResult, self.heroTombsGenerated
		/// and self.heroTombsGeneratedResetTime are written, and self.tzOffset and map.items are
		/// read.
		/// </summary>
		public evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Settings are only read from it here: spawnSettings.levelToRealSpawn,
		/// commonVariables.looseBlockers and commonVariables.maxHeroTombs.
		/// </summary>
		public evtedor.core.DefStorage defs;
		
		public MapModule map;
		
		/// <summary>
		/// Used only to delete the evicted tomb when the tomb cap is reached.
		/// </summary>
		public MapStorage mapStorage;
		
		public PlayerModule player;
		
		/// <summary>
		/// Both the history that getLoosingCount scans and the place useResult files the new
		/// report.
		/// </summary>
		public BattleReportsModule battleReports;
		
		public BuffsModule buffs;
		
		public TimeZoneModule timeZone;
		
		public CommandEvents commandEvents;
		
		/// <summary>
		/// Leaves every dependency null; the object is unusable until the fields are set.
		/// </summary>
		public ApplyBattleResultModule(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public ApplyBattleResultModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, MapModule map, MapStorage mapStorage, PlayerModule player, BattleReportsModule battleReports, BuffsModule buffs, TimeZoneModule timeZone, CommandEvents commandEvents)
		{
			unchecked 
			{
				ApplyBattleResultModule.__hx_ctor_evtedor_modules_battleresult_ApplyBattleResultModule(this, storage, defs, map, mapStorage, player, battleReports, buffs, timeZone, commandEvents);
			}
		}
		
		
		/// <summary>
		/// Stores each dependency as given, without null checks.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_battleresult_ApplyBattleResultModule(ApplyBattleResultModule __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, MapModule map, MapStorage mapStorage, PlayerModule player, BattleReportsModule battleReports, BuffsModule buffs, TimeZoneModule timeZone, CommandEvents commandEvents)
		{
			unchecked 
			{
				__hx_this.storage = storage;
				__hx_this.defs = defs;
				__hx_this.map = map;
				__hx_this.mapStorage = mapStorage;
				__hx_this.player = player;
				__hx_this.battleReports = battleReports;
				__hx_this.buffs = buffs;
				__hx_this.timeZone = timeZone;
				__hx_this.commandEvents = commandEvents;
			}
		}
		
		
		/// <summary>
		/// The time parameter is used only for tomb handling; plundering, the shield check, the
		/// loss limit and lastBattleResult all use data.time instead.
		/// </summary>
		public virtual void useResult(double time, object data){
			unchecked 
			{
				// Below the configured level nothing is applied, no rating change, stored result
				// or report; a level equal to the threshold proceeds.
				if (( this.player.getCurrentLevel() < ((int) (global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array<object>(new object[]{((string) (@"spawnSettings") ), ((string) (@"levelToRealSpawn") )})))) ) )) {
					return;
				}
				
				object report = global::haxe.lang.Runtime.getField(data, @"battleReport", 2064199692, true);
				// heroPartsCell reports are dropped before any state is touched.
				if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(report, @"targetType", 658083499, true), @"heroPartsCell") )) {
					return;
				}
				
				if (( !(global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(data, @"result", 142895325, true))) )) {
					int change = default(int);
					object lost = default(object);
					switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(report, @"targetType", 658083499, true))) {
						// A mine costs one rating point and records an empty lost-resources
						// object.
						case "mine":
							{
								change = (int) ( - 1 );
								lost = (global::haxe.lang.DynamicObject) (global::haxe.lang.DynamicObject)( new global::haxe.lang.DynamicObject(new int[]{ }, new object[]{}, new int[]{}, new double[]{})) ;
								break;
							}
						
						
						case "playerBase":
							{
								// Past the limit the method returns before rating, storage, report
								// and event, so this battle leaves only the log line.
								if (( this.isPlayerHadEnough(global::haxe.lang.Runtime.getField_f(data, @"time", 1291635725, true)) )) {
									global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("Skip player loosing") ), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{((string) (@"useResult") ), ((string) (@"evtedor.modules.battleresult.ApplyBattleResultModule") ), ((string) (@"ApplyBattleResultModule.hx") )}, new int[]{1981972957}, new double[]{((double) (39) )}));
									return;
								}
								
								change = (int) ( - 1 );
								// Plundering runs at data.time and its return value becomes the
								// report's lostResources.
								lost = this.map.applyPlundering(global::haxe.lang.Runtime.getField_f(data, @"time", 1291635725, true));
								// shieldSave is true only when the first active shield buff still
								// has time left above 0 at data.time.
								global::haxe.lang.Runtime.setField(report, @"shieldSave", 1794300998, (bool) ( ( this.buffs.getFirstActiveBuffOfTypeTimeLeft(@"shield", global::haxe.lang.Runtime.getField_f(data, @"time", 1291635725, true)) > 0 ) ));
								break;
							}
						
						
						default:
							{
								// Other targets still go through changeRating, with 0, and get
								// both report fields set.
								change = (int) (0);
								lost = (global::haxe.lang.DynamicObject) (global::haxe.lang.DynamicObject)( new global::haxe.lang.DynamicObject(new int[]{ }, new object[]{}, new int[]{}, new double[]{})) ;
								break;
							}
						
					}
					
					// Done after the switch so every false result that is not skipped gets
					// lostResources and lostRating on its report.
					this.player.changeRating(change);
					global::haxe.lang.Runtime.setField(report, @"lostResources", 1348579681, lost);
					global::haxe.lang.Runtime.setField(report, @"lostRating", 261674273, change);
				}
				
				// lastBattleResult is overwritten for each result reaching here, true or false,
				// and keeps only buildingDamage and data.time.
				global::evtedor.core.DataStorage dataStorage = this.storage;
				global::haxe.root.Array<object> lastResultPath = new global::haxe.root.Array<object>(new object[]{((string) (@"self") ), ((string) (@"lastBattleResult") )});
				object lastResult = null;
				object buildingDamage = global::haxe.lang.Runtime.getField(data, @"buildingDamage", 1062403, true);
				double resultTime = global::haxe.lang.Runtime.getField_f(data, @"time", 1291635725, true);
				lastResult = (global::haxe.lang.DynamicObject) (global::haxe.lang.DynamicObject)( new global::haxe.lang.DynamicObject(new int[]{501518447}, new object[]{buildingDamage}, new int[]{1291635725}, new double[]{resultTime})) ;
				dataStorage._set(lastResultPath, lastResult);
				// Tombs are handled for playerBase targets whatever the result, and before the
				// report is filed.
				if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(report, @"targetType", 658083499, true), @"playerBase") )) {
					this.updateHeroTombs(report, time);
				}
				
				// Filed after the mutations above, so the stored report carries the added fields;
				// this is also why the loss count earlier excludes the current battle.
				this.battleReports.addReport(report);
				if (( global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(data, @"result", 142895325, true)) )) {
					this.commandEvents.events.push(global::evtedor.Event.DefendBase);
				}
				
			}
		}
		
		
		/// <summary>
		/// Adds 1 for the battle being applied, which is not yet among the stored reports. With a
		/// maximum of 3: 3 recorded gives 4 &gt; 3, true; 2 recorded gives 3, false.
		/// </summary>
		public virtual bool isPlayerHadEnough(double time){
			unchecked 
			{
				int maxLoosings = this.getMaxLoosings();
				int loosingCount = (int) ( this.getLoosingCount(time) + 1 );
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ((((object) ((((object) ((((object) ("Current loosing count = ") ) + global::haxe.lang.Runtime.toString(((object) (loosingCount) )))) ) + " | Max loosing count = ")) ) + global::haxe.lang.Runtime.toString(((object) (maxLoosings) ))) ) ), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{((string) (@"isPlayerHadEnough") ), ((string) (@"evtedor.modules.battleresult.ApplyBattleResultModule") ), ((string) (@"ApplyBattleResultModule.hx") )}, new int[]{1981972957}, new double[]{((double) (72) )}));
				return ( loosingCount > maxLoosings );
			}
		}
		
		
		/// <summary>
		/// Finds a window of matching reports that starts within windowSize of newLoosingtime and
		/// returns how many it holds, or 0 if none qualifies.
		/// </summary>
		public virtual int getLoosingCount(double newLoosingtime){
			unchecked 
			{
				// Compared against report time fields, so it is in the same units as those times.
				double windowSize = 8.64e+07;
				double windowFirstElemTime = 0;
				int count = 0;
				bool cont = false;
				global::haxe.root.Array<object> arr1 = ((global::haxe.root.Array<object>) (this.battleReports.getReports()));
				int l = arr1.length;
				// Scans from the last element of the array back to the first.
				while (( (l--) > 0 )) {
					object item = arr1.__get(l);
					// Only reports with success truthy, type player and targetType playerBase are
					// counted.
					if (( global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(item, @"success", 944645571, true)) && ( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(item, @"type", 1292432058, true), @"player") ) && ( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(item, @"targetType", 658083499, true), @"playerBase") ) )) {
						// A report more than windowSize after the current window start opens a new
						// window with the count reset, unless a window already matched, which ends
						// the scan; since the start begins at 0, the first matching report later
						// than windowSize always opens one.
						if (( ( global::haxe.lang.Runtime.getField_f(item, @"time", 1291635725, true) - windowFirstElemTime ) > windowSize )) {
							if (( cont )) {
								break;
							}
							
							windowFirstElemTime = global::haxe.lang.Runtime.getField_f(item, @"time", 1291635725, true);
							count = 0;
						}
						
						count++;
						// Example, scan order 100,000,000, 190,000,000, 200,000,000 with new time
						// 210,000,000: the first opens a window, but 110,000,000 is too far; the
						// second opens one at 190,000,000 that matches; the third adds to it,
						// giving 2.
						if (( ! (cont) && ( ( newLoosingtime - windowFirstElemTime ) <= windowSize ) )) {
							cont = true;
						}
						
					}
					
				}
				
				// When no window matched, 0 is returned even if matching reports were seen.
				if (( cont )) {
					return count;
				}
				
				return 0;
			}
		}
		
		
		/// <summary>
		/// Takes the first looseBlockers entry, in array order, whose upperLevel is at least the
		/// current level. With entries upperLevel 10 / maxLoosings 2 and upperLevel 20 /
		/// maxLoosings 5, level 15 gives 5 and level 10 gives 2.
		/// </summary>
		public virtual int getMaxLoosings(){
			unchecked 
			{
				int level = this.player.getCurrentLevel();
				global::haxe.root.Array<object> loosingLevels = ((global::haxe.root.Array<object>) (this.defs._get(new global::haxe.root.Array<object>(new object[]{((string) (@"commonVariables") ), ((string) (@"looseBlockers") )}))) );
				{
					int i = 0;
					while (( i < loosingLevels.length )) {
						object l = loosingLevels.__get(i);
						++ i;
						if (( level <= ((int) (global::haxe.lang.Runtime.getField_f(l, @"upperLevel", 871377090, true)) ) )) {
							return (int) (global::haxe.lang.Runtime.getField_f(l, @"maxLoosings", 2101979644, true));
						}
						
					}
				}
				
				// Reached when the list is empty or the level is above every upperLevel.
				throw global::haxe.lang.HaxeException.wrap("bad commonVariables.looseBlockers settings");
			}
		}
		
		
		/// <summary>
		/// Reads the tomb counter and its reset time, resets the counter when due, then adds one
		/// tomb per dead hero in the report, evicting the tomb with the smallest itemId once the
		/// cap is reached.
		/// </summary>
		public virtual void updateHeroTombs(object report, double time){
			unchecked 
			{
				ApplyBattleResultModule it = this;
				int maxHeroTombs = ((int) (global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array<object>(new object[]{((string) (@"commonVariables") ), ((string) (@"maxHeroTombs") )})))) );
				object selfData = null;
				global::haxe.lang.DynamicObject storageData = ((global::haxe.lang.DynamicObject) (this.storage.data));
				object storageDataObject = ((object) (storageData) );
				if (( storageDataObject != null )) {
					selfData = global::haxe.lang.Runtime.getField(storageDataObject, @"self", 1280347020, true);
				}
				else {
					selfData = null;
				}
				
				object selfDataObject = ((object) (selfData) );
				object generatedValue;
				if (( selfDataObject != null )) {
					generatedValue = global::haxe.lang.Runtime.getField(selfDataObject, @"heroTombsGenerated", 2047583174, true);
				}
				else {
					generatedValue = null;
				}
				
				// A missing counter counts as 0.
				int heroTombsGenerated = ( (( generatedValue != null )) ? (global::haxe.lang.Runtime.toInt(generatedValue)) : (((int) (0) )) );
				object resetSelfData = null;
				global::haxe.lang.DynamicObject resetStorageData = ((global::haxe.lang.DynamicObject) (this.storage.data));
				object resetStorageDataObject = ((object) (resetStorageData) );
				if (( resetStorageDataObject != null )) {
					resetSelfData = global::haxe.lang.Runtime.getField(resetStorageDataObject, @"self", 1280347020, true);
				}
				else {
					resetSelfData = null;
				}
				
				object resetSelfDataObject = ((object) (resetSelfData) );
				object resetTimeValue;
				if (( resetSelfDataObject != null )) {
					resetTimeValue = global::haxe.lang.Runtime.getField(resetSelfDataObject, @"heroTombsGeneratedResetTime", 1161586902, true);
				}
				else {
					resetTimeValue = null;
				}
				
				// A missing reset time counts as 0, so the first call always resets.
				if (( time >= ( (( resetTimeValue != null )) ? (global::haxe.lang.Runtime.toDouble(resetTimeValue)) : (((double) (0) )) ) )) {
					object tzSelfData = null;
					global::haxe.lang.DynamicObject tzStorageData = ((global::haxe.lang.DynamicObject) (this.storage.data));
					object tzStorageDataObject = ((object) (tzStorageData) );
					if (( tzStorageDataObject != null )) {
						tzSelfData = global::haxe.lang.Runtime.getField(tzStorageDataObject, @"self", 1280347020, true);
					}
					else {
						tzSelfData = null;
					}
					
					object tzSelfDataObject = ((object) (tzSelfData) );
					object tzOffsetValue;
					if (( tzSelfDataObject != null )) {
						tzOffsetValue = global::haxe.lang.Runtime.getField(tzSelfDataObject, @"tzOffset", 1357535673, true);
					}
					else {
						tzOffsetValue = null;
					}
					
					double tzOffset = ( (( tzOffsetValue != null )) ? (global::haxe.lang.Runtime.toDouble(tzOffsetValue)) : (((double) (0) )) );
					global::evtedor.core.DataStorage dataStorage = this.storage;
					global::haxe.root.Array<object> resetTimePath = new global::haxe.root.Array<object>(new object[]{((string) (@"self") ), ((string) (@"heroTombsGeneratedResetTime") )});
					object nextResetTime = null;
					// Example with tzOffset 3,600,000 and time 100,000,000: shifted time
					// 103,600,000 minus remainder 17,200,000 is 86,400,000, minus the offset is
					// 82,800,000, plus 8.64e+07 gives 169,200,000.
					double nextResetTimeValue = (( System.Math.Floor(((double) (( ( ( time + tzOffset ) - ( ( time + tzOffset ) % 8.64e+07 ) ) - tzOffset ) + 0.5) )) ) + 8.64e+07);
					nextResetTime = ((double) (nextResetTimeValue) );
					dataStorage._set(resetTimePath, nextResetTime);
					// The reset is only in memory until the counter is saved at the end.
					heroTombsGenerated = (int) (0);
				}
				
				global::haxe.root.Array<object> generatedTombArray = new global::haxe.root.Array<object>(new object[]{});
				object mapData = null;
				global::haxe.lang.DynamicObject mapStorageData = ((global::haxe.lang.DynamicObject) (this.storage.data));
				object mapStorageDataObject = ((object) (mapStorageData) );
				if (( mapStorageDataObject != null )) {
					mapData = global::haxe.lang.Runtime.getField(mapStorageDataObject, @"map", 5442204, true);
				}
				else {
					mapData = null;
				}
				
				object mapDataObject = ((object) (mapData) );
				object itemsValue;
				if (( mapDataObject != null )) {
					itemsValue = global::haxe.lang.Runtime.getField(mapDataObject, @"items", 1108126720, true);
				}
				else {
					itemsValue = null;
				}
				
				object items = null;
				if (( itemsValue != null )) {
					items = itemsValue;
				}
				else {
					// Thrown after the new reset time may already be stored but before the counter
					// is saved.
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleresult/ApplyBattleResultModule.hx:131: characters 24-53)");
				}
				
				{
					int keyIndex = 0;
					// Only entries that CastTools.as_HeroTomb returns non-null for are gathered.
					global::haxe.root.Array<string> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
					while (( keyIndex < keys.length )) {
						object tomb = global::evtedor.CastTools.as_HeroTomb(global::haxe.root.Reflect.field(items, ((string) ( keys[keyIndex++] ) )));
						if (( tomb != null )) {
							( (global::haxe.root.Array<object>) (generatedTombArray) ).push(tomb);
						}
						
					}
				}
				
				global::haxe.root.Array<object> eq = ((global::haxe.root.Array<object>) (generatedTombArray) );
				// The comparator is created once and reused by later calls.
				if (( ApplyBattleResultModule_updateHeroTombs_140__Fun.__hx_current == null )) {
					ApplyBattleResultModule_updateHeroTombs_140__Fun.__hx_current = new global::evtedor.modules.battleresult.ApplyBattleResultModule_updateHeroTombs_140__Fun();
				}
				
				// Ascending by itemId, so shift below always removes the tomb with the smallest
				// itemId.
				eq.sort(((global::haxe.lang.Function) (ApplyBattleResultModule_updateHeroTombs_140__Fun.__hx_current) ));
				// Takes the larger of the counter and the number of tombs on the map; a counter of
				// 1 with 3 tombs gives 3.
				int freeTombSlots = heroTombsGenerated;
				if (( freeTombSlots < generatedTombArray.length )) {
					freeTombSlots = (int) (generatedTombArray.length);
				}
				
				{
					int squadIndex = 0;
					global::haxe.root.Array<object> squads = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(report, @"squads", 1492251769, true)) );
					while (( squadIndex < squads.length )) {
						// Squads without a hero, or whose hero has no dead value, are skipped.
						object item1 = global::haxe.lang.Runtime.getField(squads.__get(squadIndex), @"hero", 1158363130, true);
						++ squadIndex;
						if (( item1 != null )) {
							object dead = global::haxe.lang.Runtime.getField(item1, @"dead", 1114001060, true);
							if (( dead != null )) {
								bool shouldCreateTomb = true;
								// Slots are not reduced on eviction, so once at the cap every
								// later dead hero in this call evicts one. With a cap of 3, tombs
								// 5, 9 and 12, and two dead heroes, 5 and 9 are deleted and two
								// tombs are created.
								if (( freeTombSlots >= maxHeroTombs )) {
									object obj = generatedTombArray.shift();
									if (( obj == null )) {
										// With nothing left to evict, for example a cap of 0 and
										// no tombs, no tomb is created for this hero.
										shouldCreateTomb = false;
									}
									else {
										it.mapStorage.deleteItem((int) (global::haxe.lang.Runtime.getField_f(obj, @"itemId", 151629774, true)));
									}
									
								}
								
								if (( shouldCreateTomb )) {
									// The tomb uses the time parameter, the hero's dead value and
									// fusionCounter cast to int.
									it.map.createHeroTomb(time, dead, (int) (global::haxe.lang.Runtime.getField_f(item1, @"fusionCounter", 245947224, true)));
									( freeTombSlots )++;
									( heroTombsGenerated )++;
								}
								
							}
							
						}
						
					}
				}
				
				// Saves the counter, including one reset above, even when no tomb was created.
				this.storage._set(new global::haxe.root.Array<object>(new object[]{((string) (@"self") ), ((string) (@"heroTombsGenerated") )}), ((object) (heroTombsGenerated) ));
			}
		}
		
		
		/// <summary>
		/// Each known field is assigned with a cast to its type; other names go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties){
			unchecked 
			{
				switch (hash) {
					case 1147190980:
					{
						this.commandEvents = ((global::evtedor.CommandEvents) (value) );
						return value;
					}
					
					
					case 1901733081:
					{
						this.timeZone = ((global::evtedor.modules.TimeZoneModule) (value) );
						return value;
					}
					
					
					case 988319552:
					{
						this.buffs = ((BuffsModule) (value) );
						return value;
					}
					
					
					case 755030759:
					{
						this.battleReports = ((BattleReportsModule) (value) );
						return value;
					}
					
					
					case 934865761:
					{
						this.player = ((PlayerModule) (value) );
						return value;
					}
					
					
					case 1698285567:
					{
						this.mapStorage = ((MapStorage) (value) );
						return value;
					}
					
					
					case 5442204:
					{
						this.map = ((MapModule) (value) );
						return value;
					}
					
					
					case 1114002190:
					{
						this.defs = ((evtedor.core.DefStorage) (value) );
						return value;
					}
					
					
					case 1151917883:
					{
						this.storage = ((evtedor.core.DataStorage) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Methods come back as closures bound to this instance, fields as their current values.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties){
			unchecked 
			{
				switch (hash) {
					case 537584448:
					{
						return new global::haxe.lang.Closure(this, "updateHeroTombs", 537584448);
					}
					
					
					case 82312454:
					{
						return new global::haxe.lang.Closure(this, "getMaxLoosings", 82312454);
					}
					
					
					case 1125511082:
					{
						return new global::haxe.lang.Closure(this, "getLoosingCount", 1125511082);
					}
					
					
					case 1334407920:
					{
						return new global::haxe.lang.Closure(this, "isPlayerHadEnough", 1334407920);
					}
					
					
					case 1057945732:
					{
						return new global::haxe.lang.Closure(this, "useResult", 1057945732);
					}
					
					
					case 1147190980:
					{
						return this.commandEvents;
					}
					
					
					case 1901733081:
					{
						return this.timeZone;
					}
					
					
					case 988319552:
					{
						return this.buffs;
					}
					
					
					case 755030759:
					{
						return this.battleReports;
					}
					
					
					case 934865761:
					{
						return this.player;
					}
					
					
					case 1698285567:
					{
						return this.mapStorage;
					}
					
					
					case 5442204:
					{
						return this.map;
					}
					
					
					case 1114002190:
					{
						return this.defs;
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		public override object __hx_invokeField(string field, int hash, object[] dynargs){
			unchecked 
			{
				switch (hash) {
					case 537584448:
					{
						this.updateHeroTombs(((object) (dynargs[0]) ), ((double) (global::haxe.lang.Runtime.toDouble(dynargs[1])) ));
						break;
					}
					
					
					case 82312454:
					{
						return this.getMaxLoosings();
					}
					
					
					case 1125511082:
					{
						return this.getLoosingCount(((double) (global::haxe.lang.Runtime.toDouble(dynargs[0])) ));
					}
					
					
					case 1334407920:
					{
						return this.isPlayerHadEnough(((double) (global::haxe.lang.Runtime.toDouble(dynargs[0])) ));
					}
					
					
					case 1057945732:
					{
						this.useResult(((double) (global::haxe.lang.Runtime.toDouble(dynargs[0])) ), ((object) (dynargs[1]) ));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				return null;
			}
		}
		
		
		/// <summary>
		/// Adds this class's nine field names before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr){
			unchecked 
			{
				baseArr.push(@"commandEvents");
				baseArr.push(@"timeZone");
				baseArr.push(@"buffs");
				baseArr.push(@"battleReports");
				baseArr.push(@"player");
				baseArr.push(@"mapStorage");
				baseArr.push(@"map");
				baseArr.push(@"defs");
				baseArr.push(@"storage");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}


namespace evtedor.modules.battleresult {
	/// <summary>
	/// Comparator used by updateHeroTombs to sort tombs by itemId, compared as ints, in ascending
	/// order.
	/// </summary>
	public class ApplyBattleResultModule_updateHeroTombs_140__Fun : global::haxe.lang.Function {
		
		public ApplyBattleResultModule_updateHeroTombs_140__Fun() : base(2, 1)
		{
		}
		
		
		/// <summary>
		/// The single shared instance, created on first use in updateHeroTombs.
		/// </summary>
		public static ApplyBattleResultModule_updateHeroTombs_140__Fun __hx_current;
		
		/// <summary>
		/// The first argument arrives as float1/dyn1 and becomes b; the dynamic value is used
		/// unless undefined, else the boxed float. For itemIds 4 then 9 it returns -1, putting 4
		/// first; equal ids give 0.
		/// </summary>
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2){
			unchecked 
			{
				object a = ( (global::haxe.lang.Runtime.undefined != __fn_dyn2) ? (__fn_dyn2) : (((object) (__fn_float2) )) );
				object b = ( (global::haxe.lang.Runtime.undefined != __fn_dyn1) ? (__fn_dyn1) : (((object) (__fn_float1) )) );
				if (( ((int) (global::haxe.lang.Runtime.getField_f(b, @"itemId", 151629774, true)) ) != ((int) (global::haxe.lang.Runtime.getField_f(a, @"itemId", 151629774, true)) ) )) {
					if (( ((int) (global::haxe.lang.Runtime.getField_f(b, @"itemId", 151629774, true)) ) < ((int) (global::haxe.lang.Runtime.getField_f(a, @"itemId", 151629774, true)) ) )) {
						return -1;
					}
					
					return 1;
				}
				
				return 0;
			}
		}
		
	}
}
