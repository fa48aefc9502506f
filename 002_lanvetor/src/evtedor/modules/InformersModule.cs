/*
 * Runs a timed informers event on top of a shared player data tree (self.informers) and a
 * definition tree (informersEvent, globalMap cells, units). A new event can start only inside the
 * definition's time window, for a headquarters level listed in the definitions, and after any
 * previous event's endTime and cooldownEnd have passed. startEvent then picks a weighted option
 * and writes a fresh event record. While the event is active, battle and result hooks add informer
 * consumables to rewards on suitable cells until the option's count is held. After that, a victory
 * spawns an informers base on a random open cell and restarts the timer; winning on that base
 * marks the reward taken and ends the event.
 */
namespace evtedor.modules {
	public class InformersModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves every dependency field unset.
		/// </summary>
		public InformersModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// Takes the seven collaborating modules and stores them through the static helper below.
		/// </summary>
		public InformersModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player, global::evtedor.modules.RandomModule random, global::evtedor.modules.GlobalMapModule map, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.modules.ConsumablesModule consumables) {
			unchecked {
				global::evtedor.modules.InformersModule.__hx_ctor_evtedor_modules_InformersModule(this, storage, defs, player, random, map, restrictions, consumables);
			}
		}
		
		
		/// <summary>
		/// Static helper that does the field assignment; being protected static, subclasses can run
		/// the same initialisation on their own instance.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_InformersModule(global::evtedor.modules.InformersModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player, global::evtedor.modules.RandomModule random, global::evtedor.modules.GlobalMapModule map, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.modules.ConsumablesModule consumables) {
			unchecked {
				__hx_this.storage = storage;
				__hx_this.defs = defs;
				__hx_this.player = player;
				__hx_this.random = random;
				__hx_this.map = map;
				__hx_this.restrictions = restrictions;
				__hx_this.consumables = consumables;
			}
		}
		
		
		/// <summary>
		/// Player data tree; every read and write of the event record goes through storage.data
		/// under the self key.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Definition tree read through _get with a key path, such as informersEvent, globalMap
		/// cells or units.
		/// </summary>
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.modules.PlayerModule player;
		
		/// <summary>
		/// Source of random values for the drop roll, the base cell choice, the lucky unit choice
		/// and the weighted option draw.
		/// </summary>
		public global::evtedor.modules.RandomModule random;
		
		public global::evtedor.modules.GlobalMapModule map;
		
		public global::evtedor.modules.RestrictionsModule restrictions;
		
		public global::evtedor.modules.ConsumablesModule consumables;
		
		/// <summary>
		/// Decides whether a new event may start at time. Three gates run in order, and each logs a
		/// trace and returns false when it fails. First the definition window: with startTime 100,
		/// endTime 200 and time 250 it fails. Then the player's headquarters level must be a key in
		/// headquarterDependent. Last, when an earlier event record exists, both its endTime and
		/// its cooldownEnd must lie strictly before time.
		/// </summary>
		public virtual bool isEventAvailable(double time) {
			unchecked {
				object def = this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent"}));
				if (( global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(def, "startTime", 99632527, true)) > time ) || ( global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(def, "endTime", 790726024, true)) < time )) {
					global::haxe.Log.trace.__hx_invoke2_o(default(double), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Informers event unavailalbe due definition time restrictions start: ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "startTime", 99632527, true))), ", end: "), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "endTime", 790726024, true))), ", cur: "), global::haxe.lang.Runtime.toString(time)), default(double), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"isEventAvailable", "evtedor.modules.InformersModule", "InformersModule.hx"}, new int[]{1981972957}, new double[]{26}));
					return false;
				}
				// The level is read defensively: a missing self, levels or headquarters entry
				// yields level 0.
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object levels = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) );
				object hqLevelValue = ( (levels == null) ? ((object) (null)) : global::haxe.root.Reflect.field(levels, "headquarters") );
				int curHqLevel = ( (hqLevelValue != null) ? global::haxe.lang.Runtime.toInt(hqLevelValue) : 0 );
				// Levels are matched as string keys, so level 3 must appear as "3" in
				// headquarterDependent and level 0 as "0".
				if (!( global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(def, "headquarterDependent", 358999379, true), global::haxe.root.Std.@string(curHqLevel)) )) {
					global::haxe.Log.trace.__hx_invoke2_o(default(double), global::haxe.lang.Runtime.concat("Informers event unavailalbe due hq level: ", global::haxe.lang.Runtime.toString(curHqLevel)), default(double), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"isEventAvailable", "evtedor.modules.InformersModule", "InformersModule.hx"}, new int[]{1981972957}, new double[]{31}));
					return false;
				}
				bool rule = true;
				object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object informers = ( (self1 == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self1, "informers", 2011358045, true) );
				if (informers != null) {
					object event_ = informers;
					// Both must have passed: with endTime 500, cooldownEnd 800 and time 600 the
					// rule is false, and equal values also fail.
					rule = ( global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(event_, "endTime", 790726024, true)) < time ) && ( global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(event_, "cooldownEnd", 1004195056, true)) < time );
					if (!( rule )) {
						global::haxe.Log.trace.__hx_invoke2_o(default(double), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Informers event unavailalbe due cooldown, time: ", global::haxe.lang.Runtime.toString(time)), ", endTime: "), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(event_, "endTime", 790726024, true))), ", cooldownEnd: "), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(event_, "cooldownEnd", 1004195056, true))), default(double), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"isEventAvailable", "evtedor.modules.InformersModule", "InformersModule.hx"}, new int[]{1981972957}, new double[]{38}));
					}
				}
				return rule;
			}
		}
		
		
		/// <summary>
		/// Active means an event record exists, its reward has not been taken and endTime is
		/// strictly after time. Because finishEvent sets gotReward, the event stops being active
		/// even before endTime.
		/// </summary>
		public virtual bool isEventActive(double time) {
			unchecked {
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object informers = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "informers", 2011358045, true) );
				if (informers != null) {
					object event_ = informers;
					if (!( global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(event_, "gotReward", 1130961371, true)) )) {
						return global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(event_, "endTime", 790726024, true)) > time;
					}
					else {
						return false;
					}
				}
				else {
					return false;
				}
			}
		}
		
		
		/// <summary>
		/// True only when the event is active, the cell type accepts informer gain, the held
		/// informers are below the option's count and no base is spawned. The cell definition is
		/// looked up only while the event is active, and a missing definition throws.
		/// </summary>
		public virtual bool canGetInformersOnCell(string cellId, double time) {
			unchecked {
				bool isCellSuitable = false;
				if (this.isEventActive(time)) {
					object def = (this.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId})) as object);
					if (( def == null )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/InformersModule.hx:50: characters 69-109)");
					}
					isCellSuitable = this.isCellSuitableForInformerGain(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true)));
				}
				else {
					isCellSuitable = false;
				}
				if (( isCellSuitable && !( this.isMaxInformers() ) )) {
					return !( this.isBaseSpawned() );
				}
				else {
					return false;
				}
			}
		}
		
		
		/// <summary>
		/// Accepted cell types are zone, mine, story and heroPartsCell; any other value, null
		/// included, gives false.
		/// </summary>
		public virtual bool isCellSuitableForInformerGain(string cellType) {
			unchecked {
				return ( ( ( ( cellType == "zone" ) || ( cellType == "mine" ) ) || ( cellType == "story" ) ) || ( cellType == "heroPartsCell" ) );
			}
		}
		
		
		/// <summary>
		/// The final battle needs a spawned base (a non-null baseCellId) and a still active event.
		/// </summary>
		public virtual bool canStartFinalBattle(double time) {
			unchecked {
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object informers = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "informers", 2011358045, true) );
				if (( ( (informers == null) ? ((string) (null)) : global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(informers, "baseCellId", 1555221774, true)) ) != default(string) )) {
					return this.isEventActive(time);
				}
				else {
					return false;
				}
			}
		}
		
		
		/// <summary>
		/// Scales reward.resources by the current option's rewardMultiplier. When
		/// shouldSetConsumables is set, it also appends one {id, random, count} entry per
		/// consumablesReward item to reward.consumables. The reward object is changed in place and
		/// returned; with no event record or no matching option it comes back unchanged.
		/// </summary>
		public virtual object addInformersReward(object reward, bool shouldSetConsumables) {
			unchecked {
				object def = this.getInformersOptionDef();
				if (( def == null )) {
					return reward;
				}
				// A missing resources field is left absent, not created.
				object resources = global::haxe.lang.Runtime.getField(reward, "resources", 967890917, true);
				if (( resources != null )) {
					global::haxe.lang.Runtime.setField(reward, "resources", 967890917, global::evtedor.ResourceTools.mul(resources, global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(def, "rewardMultiplier", 2099529680, true))));
				}
				if (!( shouldSetConsumables )) {
					return reward;
				}
				global::haxe.root.Array currentConsumables = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(reward, "consumables", 1021241968, true)) );
				// Reuses an existing consumables array, so earlier entries stay and the new ones
				// follow them.
				global::haxe.root.Array resultConsumables = ( (currentConsumables != null) ? (currentConsumables) : (new global::haxe.root.Array()) );
				global::haxe.root.Array consumablesDefReward = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "consumablesReward", 1190981119, true)) );
				if (( consumablesDefReward != null )) {
					{
						int index = 0;
						while (( index < consumablesDefReward.length )) {
							object consumableReward = consumablesDefReward.__get(index);
							 ++ index;
							// random and count are truncated to int, so a count of 2.5 becomes 2.
							object data = ((object) (new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(consumableReward, "id", 23515, true))}, new int[]{932127235, 1248019663}, new double[]{((int) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(consumableReward, "random", 932127235, true))) ), ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(consumableReward, "count", 1248019663, true))) )})) );
							resultConsumables.push(data);
						}
					}
				}
				global::haxe.lang.Runtime.setField(reward, "consumables", 1021241968, ((object) (resultConsumables) ));
				return reward;
			}
		}
		
		
		/// <summary>
		/// Deletes only self.informers.savedDamage, and only when it is present; the rest of the
		/// event record is kept.
		/// </summary>
		public virtual void wipeProgress() {
			unchecked {
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object informers = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "informers", 2011358045, true) );
				if (( ( (informers == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(informers, "savedDamage", 489320022, true) ) != null )) {
					this.storage._delete(new global::haxe.root.Array(new object[]{"self", "informers", "savedDamage"}));
				}
			}
		}
		
		
		/// <summary>
		/// Adds a single informer drop entry to a battle reward when canGetInformersOnCell allows
		/// it. The entry's random value is dropChance scaled to a percentage and truncated, so
		/// dropChance 0.25 gives 25, always with count 1.
		/// </summary>
		public virtual object tryAddInformersToBattleReward(string cellId, double time, object reward) {
			unchecked {
				if (!( this.canGetInformersOnCell(cellId, time) )) {
					return reward;
				}
				// The replacement is local, so the caller sees the new object only through the
				// return value.
				if (( reward == null )) {
					reward = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				}
				global::haxe.root.Array currentConsumables = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(reward, "consumables", 1021241968, true)) );
				global::haxe.root.Array resultConsumables = ( (currentConsumables != null) ? (currentConsumables) : (new global::haxe.root.Array()) );
				object data = ((object) (new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "informersConsumableId"})))}, new int[]{932127235, 1248019663}, new double[]{((int) (( global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "dropChance"}))) * ((double) (100) ) )) ), 1})) );
				resultConsumables.push(data);
				global::haxe.lang.Runtime.setField(reward, "consumables", 1021241968, ((object) (resultConsumables) ));
				return reward;
			}
		}
		
		
		/// <summary>
		/// Grants informers from a finished cell result on a suitable cell. With an active event,
		/// it adds informers if the cap is not reached, no base exists and the drop roll passes;
		/// squads can raise the count through the lucky unit. With no active event, an available
		/// one is started on a passing roll and a first informer with count 1 is added. Because of
		/// short-circuit evaluation, the random roll is drawn only after the other conditions hold.
		/// </summary>
		public virtual object tryAddInformersToResult(double time, object cellDef, object squads, object rewardResult) {
			unchecked {
				if (this.isCellSuitableForInformerGain(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)))) {
					if (this.isEventActive(time)) {
						if (( ( !( this.isMaxInformers() ) && !( this.isBaseSpawned() ) ) && this.checkDropChance() )) {
							rewardResult = this.addInformer(time, rewardResult, squads);
						}
					}
					else {
						if (( this.isEventAvailable(time) && this.checkDropChance() )) {
							// startEvent writes the new record and removes any informers still
							// held, before this informer is added to the result.
							this.startEvent(time);
							rewardResult = this.addInformer(time, rewardResult, default(object));
						}
					}
				}
				return rewardResult;
			}
		}
		
		
		/// <summary>
		/// A victory on the informers base ends the event; a victory anywhere else may spawn the
		/// base once the cap is reached.
		/// </summary>
		public virtual void notifyBattleVictory(object cellDef, double time) {
			unchecked {
				if (this.isInformersBaseCell(cellDef)) {
					this.finishEvent();
				}
				else {
					this.trySpawnInformersBase(time);
				}
			}
		}
		
		
		/// <summary>
		/// Runs only while the event is active and the informer cap is reached. It collects every
		/// open cell whose definition type is informersBase and picks one at random. It records
		/// that cell as baseCellId, clears its battleReward, spawns an NPC base there, restarts the
		/// timer from the base duration and removes all held informer consumables. A missing
		/// openCells, a missing cell definition or no base among the open cells throws.
		/// </summary>
		public virtual void trySpawnInformersBase(double time) {
			unchecked {
				global::evtedor.modules.InformersModule thiz = this;
				if (( !( this.isEventActive(time) ) || !( this.isMaxInformers() ) )) {
					return;
				}
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object globalMap = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) );
				object openCells = ( (globalMap == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) );
				object cells = default(object);
				if (( openCells != null )) {
					cells = openCells;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/InformersModule.hx:132: characters 21-65)");
				}
				global::haxe.root.Array baseCells = new global::haxe.root.Array(new object[]{});
				{
					int index = 0;
					// Cells are walked in orderedKeys order, which fixes the candidate order the
					// random index selects from.
					global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(cells);
					while (( index < cellIds.length )) {
						string id = global::haxe.lang.Runtime.toString(cellIds.__get(index));
						 ++ index;
						object cellDef = default(object);
						object def = (this.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", id})) as object);
						if (( def != null )) {
							cellDef = def;
						}
						else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/InformersModule.hx:135: characters 24-64)");
						}
						if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "informersBase" )) {
							baseCells.push(id);
						}
					}
				}
				if (( baseCells.length < 1 )) {
					throw global::haxe.lang.HaxeException.wrap("Incorrect defs! No informersbase in open cells!");
				}
				int length = baseCells.length;
				// The index is length times the random value, truncated: with 3 candidates and 0.7
				// it picks index 2.
				string idx = global::haxe.lang.Runtime.toString(baseCells.__get(((int) (( ((double) (length) ) * this.random.random() )) )));
				// Setting baseCellId first makes isBaseSpawned true, which stops further informer
				// gains.
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "informers", "baseCellId"}), ((object) ((idx))));
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", idx, "battleReward"}));
				this.map.spawnNpcBase(time, ((double) (0) ), idx, false, ((int) (0) ));
				// Overwrites endTime, so isEventActive now follows the base timer; this needs
				// startHeadQuarterLevel in the record.
				this.setInformersBaseDuration(time);
				string consumableId = global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "informersConsumableId"})));
				object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object boostConsumables = ( (self1 == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self1, "heroBoostConsumables", 758636583, true) );
				object informerCount = ( (boostConsumables == null) ? ((object) (null)) : global::haxe.root.Reflect.field(boostConsumables, consumableId) );
				// All held informers are removed at once, using the count currently stored for the
				// consumable id.
				if (( informerCount != null )) {
					thiz.consumables.removeConsumables(global::haxe.root._DynamicObject.DynamicObject_Impl_.make(consumableId, ((object) (global::haxe.lang.Runtime.toInt(informerCount)) )), global::evtedor.ResourceChangeReason.InformantReset("InformantBaseSpawn"));
				}
			}
		}
		
		
		/// <summary>
		/// Asks the consumables module whether the player has the option's informersCount of the
		/// informer consumable. With no event record or no option definition it returns true, which
		/// blocks informer gains in every caller.
		/// </summary>
		public virtual bool isMaxInformers() {
			unchecked {
				object dataDef = this.getInformersOptionDef();
				if (( dataDef == null )) {
					return true;
				}
				string consumableId = global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "informersConsumableId"})));
				return this.consumables.hasConsumables(global::haxe.root._DynamicObject.DynamicObject_Impl_.make(consumableId, ((object) (((int) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(dataDef, "informersCount", 1149730866, true))) )) )));
			}
		}
		
		
		public virtual void setFirstShown() {
			unchecked {
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "informers", "eventFirstShown"}), ((object) (true) ));
			}
		}
		
		
		public virtual void setBaseFirstShown() {
			unchecked {
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "informers", "baseFirstShown"}), ((object) (true) ));
			}
		}
		
		
		/// <summary>
		/// A base counts as spawned whenever baseCellId is non-null. finishEvent deletes it, and
		/// startEvent replaces the whole record without it.
		/// </summary>
		public virtual bool isBaseSpawned() {
			unchecked {
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object informers = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "informers", 2011358045, true) );
				return ! (( ( (informers == null) ? ((string) (null)) : global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(informers, "baseCellId", 1555221774, true)) ) == default(string) ));
			}
		}
		
		
		/// <summary>
		/// Looks only at the definition's type field.
		/// </summary>
		public virtual bool isInformersBaseCell(object cellDef) {
			unchecked {
				return ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "informersBase" );
			}
		}
		
		
		/// <summary>
		/// Starts a new event at time. The headquarters level (0 when missing) selects the
		/// headquarterDependent entry, whose options are turned into {id, weight} records for
		/// RandomModule.weightedRandom. endTime is time plus the chosen option's duration, and
		/// cooldownEnd is time plus the entry's cooldown: time 1000, duration 3600 and cooldown
		/// 7200 give 4600 and 8200. The new record replaces self.informers entirely, dropping any
		/// old baseCellId or savedDamage. Then every held informer consumable is removed.
		/// </summary>
		public virtual void startEvent(double time) {
			unchecked {
				// Each helper function object is created once and cached in its static
				// __hx_current field for later calls.
				global::evtedor.modules.InformersModule_startEvent_179__Fun weightsFunction = default(global::evtedor.modules.InformersModule_startEvent_179__Fun);
				if (( global::evtedor.modules.InformersModule_startEvent_179__Fun.__hx_current != null )) {
					weightsFunction = global::evtedor.modules.InformersModule_startEvent_179__Fun.__hx_current;
				}
				else {
					weightsFunction = new global::evtedor.modules.InformersModule_startEvent_179__Fun();
					global::evtedor.modules.InformersModule_startEvent_179__Fun.__hx_current = weightsFunction;
				}
				global::haxe.lang.Function setWeightsToRandomOptions = weightsFunction;
				object def = this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent"}));
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object levels = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) );
				object hqLevelValue = ( (levels == null) ? ((object) (null)) : global::haxe.root.Reflect.field(levels, "headquarters") );
				int curHqLevel = ( (hqLevelValue != null) ? global::haxe.lang.Runtime.toInt(hqLevelValue) : 0 );
				// Reads the level entry without a null check; tryAddInformersToResult calls
				// isEventAvailable, which checks that key, before starting.
				object options = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(def, "headquarterDependent", 358999379, true), global::haxe.root.Std.@string(curHqLevel)), "options", 1610494814, true);
				global::haxe.root.Array randomOptions = ((global::haxe.root.Array) (setWeightsToRandomOptions.__hx_invoke1_o(default(double), options)) );
				global::evtedor.modules.RandomModule randomModule = this.random;
				global::haxe.root.Array weightedOptions = randomOptions;
				global::evtedor.modules.InformersModule_startEvent_190__Fun getWeight = default(global::evtedor.modules.InformersModule_startEvent_190__Fun);
				if (( global::evtedor.modules.InformersModule_startEvent_190__Fun.__hx_current != null )) {
					getWeight = global::evtedor.modules.InformersModule_startEvent_190__Fun.__hx_current;
				}
				else {
					getWeight = new global::evtedor.modules.InformersModule_startEvent_190__Fun();
					global::evtedor.modules.InformersModule_startEvent_190__Fun.__hx_current = getWeight;
				}
				// The draw returns one of the {id, weight} records; only its id is kept and used
				// to read the option's duration.
				string optionId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField((randomModule.weightedRandom(weightedOptions, getWeight) as object), "id", 23515, true));
				object informersEvent = default(object);
				double endTime = ( time + global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(options, optionId), "duration", 344854356, true)) );
				double cooldownEnd = ( time + global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(def, "headquarterDependent", 358999379, true), global::haxe.root.Std.@string(curHqLevel)), "cooldown", 2040679339, true)) );
				string luckyUnitId = this.getRandomLuckyUnitId();
				// Stores optionId, luckyUnit, gotReward false, two further false flags, endTime,
				// cooldownEnd and the start headquarters level. getInformersOptionDef and
				// setInformersBaseDuration later read that level.
				informersEvent = ((object) (new global::haxe.lang.DynamicObject(new int[]{96394738, 510565040, 1130961371, 1574732603, 1658987660}, new object[]{false, optionId, false, false, luckyUnitId}, new int[]{790726024, 1004195056, 1648174970}, new double[]{endTime, cooldownEnd, curHqLevel})) );
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "informers"}), ((object) (informersEvent) ));
				object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object boostConsumables = ( (self1 == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self1, "heroBoostConsumables", 758636583, true) );
				object informerCount = ( (boostConsumables == null) ? ((object) (null)) : global::haxe.root.Reflect.field(boostConsumables, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "informersConsumableId", 391731803, true))) );
				if (( informerCount != null )) {
					this.consumables.removeConsumables(global::haxe.root._DynamicObject.DynamicObject_Impl_.make(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "informersConsumableId", 391731803, true)), ((object) (global::haxe.lang.Runtime.toInt(informerCount)) )), global::evtedor.ResourceChangeReason.InformantReset("InformantEventReset"));
				}
			}
		}
		
		
		/// <summary>
		/// Looks up informersEvent.headquarterDependent[startHeadQuarterLevel].options[optionId]
		/// for the current record. The stored level is truncated and turned into a key, so 3.0
		/// becomes "3". Returns null when there is no record or no matching option.
		/// </summary>
		public virtual object getInformersOptionDef() {
			unchecked {
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object informers = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "informers", 2011358045, true) );
				object informersValue = default(object);
				if (( informers != null )) {
					informersValue = informers;
				}
				else {
					informersValue = ((object) (default(object))) ;
				}
				object event_ = informersValue;
				if (( event_ == null )) {
					return null;
				}
				object dataDef = this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "headquarterDependent", global::haxe.root.Std.@string(((int) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(event_, "startHeadQuarterLevel", 1648174970, true))) )), "options", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(event_, "optionId", 510565040, true))}));
				if (( dataDef != null )) {
					return dataDef;
				}
				return null;
			}
		}
		
		
		/// <summary>
		/// Appends {id, count} for the informer consumable to rewardResult.consumables, keeping
		/// existing entries. The count is luckyInformersCount when squads is given and
		/// isLuckyUnitUsed holds, otherwise 1.
		/// </summary>
		public virtual object addInformer(double time, object rewardResult, object squads) {
			unchecked {
				int count = ( ( ( squads != null ) && this.isLuckyUnitUsed(squads) ) ? global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "luckyInformersCount"}))) : 1 );
				global::haxe.root.Array currentConsumables = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(rewardResult, "consumables", 1021241968, true)) );
				global::haxe.root.Array resultConsumables = ( (currentConsumables != null) ? (currentConsumables) : (new global::haxe.root.Array()) );
				object data = ((object) (new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "informersConsumableId"})))}, new int[]{1248019663}, new double[]{count})) );
				resultConsumables.push(data);
				global::haxe.lang.Runtime.setField(rewardResult, "consumables", 1021241968, ((object) (resultConsumables) ));
				return rewardResult;
			}
		}
		
		
		/// <summary>
		/// Filters the units definitions through the predicate closure bound to this module. It
		/// returns one matching id, picked by scaling a random value by the candidate count: 4
		/// candidates and 0.5 give index 2.
		/// </summary>
		public virtual string getRandomLuckyUnitId() {
			unchecked {
				global::evtedor.modules.InformersModule thiz = this;
				global::haxe.lang.Function isSuitableLuckyUnit = new global::evtedor.modules.InformersModule_getRandomLuckyUnitId_230__Fun(thiz);
				object unitsObj = this.defs._get(new global::haxe.root.Array(new object[]{"units"}));
				global::haxe.root.Array ids = new global::haxe.root.Array(new object[]{});
				{
					int index = 0;
					global::haxe.root.Array unitIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(unitsObj);
					while (( index < unitIds.length )) {
						string id = global::haxe.lang.Runtime.toString(unitIds.__get(index));
						 ++ index;
						if (global::haxe.lang.Runtime.toBool(isSuitableLuckyUnit.__hx_invoke1_o(default(double), global::haxe.root.Reflect.field(unitsObj, id)))) {
							ids.push(id);
						}
					}
				}
				int length = ids.length;
				return global::haxe.lang.Runtime.toString(ids.__get(((int) (( ((double) (length) ) * this.random.random() )) )));
			}
		}
		
		
		/// <summary>
		/// Walks the squads iterator of squad ids, looks each one up in self.squads and counts
		/// those whose units entry has a defId equal to the event's luckyUnit. Returns true as soon
		/// as the count reaches minSquadsCountForLuck; an exhausted iterator gives false. A missing
		/// luckyUnit or self.squads throws.
		/// </summary>
		public virtual bool isLuckyUnitUsed(object squads) {
			unchecked {
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object informers = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "informers", 2011358045, true) );
				string luckyUnit = ( (informers == null) ? ((string) (null)) : global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(informers, "luckyUnit", 1658987660, true)) );
				string luckyUnitId = default(string);
				if (( luckyUnit != null )) {
					luckyUnitId = luckyUnit;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/InformersModule.hx:245: characters 25-69)");
				}
				object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object squads1 = ( (self1 == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self1, "squads", 1492251769, true) );
				object defSquads = default(object);
				if (( squads1 != null )) {
					defSquads = squads1;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/InformersModule.hx:246: characters 25-56)");
				}
				int minSquadsLuckyUnitCount = global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "minSquadsCountForLuck"})));
				int luckyUnitCount = 0;
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(squads, "hasNext", 407283053, ((object[]) (null) )))) {
					// Each id is converted to int and then to a string key, so 5 and 5.0 both read
					// key "5".
					object defSquad = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(defSquads, global::haxe.root.Std.@string(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(squads, "next", 1224901875, ((object[]) (null) ))))), "units", 652700015, true);
					if ((defSquad != null) && ( luckyUnitId == global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defSquad, "defId", 1461859584, true)) )) {
						luckyUnitCount++;
					}
					// The threshold is checked after every squad, matching or not: with a minimum
					// of 2 the second match returns, and a minimum of 0 or less returns true on
					// the first squad.
					if (( minSquadsLuckyUnitCount <= luckyUnitCount )) {
						return true;
					}
				}
				return false;
			}
		}
		
		
		/// <summary>
		/// Passes only when the random value is strictly below dropChance: 0.3 against 0.25 fails.
		/// </summary>
		public virtual bool checkDropChance() {
			unchecked {
				double dropChance = global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "dropChance"})));
				return ( this.random.random() < dropChance );
			}
		}
		
		
		/// <summary>
		/// Marking the reward taken makes isEventActive false, and deleting baseCellId clears the
		/// base. The record and its cooldownEnd stay, so isEventAvailable still enforces the
		/// cooldown.
		/// </summary>
		public virtual void finishEvent() {
			unchecked {
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "informers", "gotReward"}), ((object) (true) ));
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "informers", "baseCellId"}));
			}
		}
		
		
		/// <summary>
		/// Resets endTime to time plus informersBaseDuration for the headquarters level stored at
		/// event start: 1000 plus 1800 gives 2800. Throws if the record, its start level or the
		/// duration definition is missing.
		/// </summary>
		public virtual void setInformersBaseDuration(double time) {
			unchecked {
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object event_ = ( (self == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(self, "informers", 2011358045, true) );
				object startLevel = ( (event_ == null) ? ((object) (null)) : ((object) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(event_, "startHeadQuarterLevel", 1648174970, true))) ) );
				int curHqLevel = 0;
				if (( startLevel != null )) {
					curHqLevel = global::haxe.lang.Runtime.toInt(startLevel);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/InformersModule.hx:272: characters 21-77)");
				}
				object durationValue = this.defs._get(new global::haxe.root.Array(new object[]{"informersEvent", "headquarterDependent", global::haxe.root.Std.@string(curHqLevel), "informersBaseDuration"}));
				double informersBaseDuration = 0.0;
				if (durationValue != null) {
					informersBaseDuration = global::haxe.lang.Runtime.toDouble(durationValue);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/InformersModule.hx:273: characters 30-111)");
				}
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "informers", "endTime"}), ((object) ((time + informersBaseDuration)) ));
			}
		}
		
		
		/// <summary>
		/// Assigns a dependency field chosen by field-name hash; any other hash goes to the base
		/// class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1021241968:
					{
						this.consumables = ((global::evtedor.modules.ConsumablesModule) (value) );
						return value;
					}
					
					
					case 1109859047:
					{
						this.restrictions = ((global::evtedor.modules.RestrictionsModule) (value) );
						return value;
					}
					
					
					case 5442204:
					{
						this.map = ((global::evtedor.modules.GlobalMapModule) (value) );
						return value;
					}
					
					
					case 932127235:
					{
						this.random = ((global::evtedor.modules.RandomModule) (value) );
						return value;
					}
					
					
					case 934865761:
					{
						this.player = ((global::evtedor.modules.PlayerModule) (value) );
						return value;
					}
					
					
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (value) );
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
		}
		
		
		/// <summary>
		/// Returns a bound closure for each method, or the value of a dependency field, matched by
		/// name hash; unknown names fall through to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1260042368:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "setInformersBaseDuration", 1260042368)) );
					}
					
					
					case 482994887:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "finishEvent", 482994887)) );
					}
					
					
					case 1882943083:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "checkDropChance", 1882943083)) );
					}
					
					
					case 342188703:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isLuckyUnitUsed", 342188703)) );
					}
					
					
					case 493081806:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getRandomLuckyUnitId", 493081806)) );
					}
					
					
					case 47488919:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "addInformer", 47488919)) );
					}
					
					
					case 1652072553:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getInformersOptionDef", 1652072553)) );
					}
					
					
					case 299606104:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "startEvent", 299606104)) );
					}
					
					
					case 573911942:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isInformersBaseCell", 573911942)) );
					}
					
					
					case 2049073023:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isBaseSpawned", 2049073023)) );
					}
					
					
					case 463496500:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "setBaseFirstShown", 463496500)) );
					}
					
					
					case 1534988483:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "setFirstShown", 1534988483)) );
					}
					
					
					case 101196579:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isMaxInformers", 101196579)) );
					}
					
					
					case 639372014:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "trySpawnInformersBase", 639372014)) );
					}
					
					
					case 1244139761:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "notifyBattleVictory", 1244139761)) );
					}
					
					
					case 708977327:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "tryAddInformersToResult", 708977327)) );
					}
					
					
					case 747172377:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "tryAddInformersToBattleReward", 747172377)) );
					}
					
					
					case 619021652:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "wipeProgress", 619021652)) );
					}
					
					
					case 1059158411:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "addInformersReward", 1059158411)) );
					}
					
					
					case 1713938492:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "canStartFinalBattle", 1713938492)) );
					}
					
					
					case 821199339:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isCellSuitableForInformerGain", 821199339)) );
					}
					
					
					case 1562927576:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "canGetInformersOnCell", 1562927576)) );
					}
					
					
					case 1924652470:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isEventActive", 1924652470)) );
					}
					
					
					case 1248318425:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isEventAvailable", 1248318425)) );
					}
					
					
					case 1021241968:
					{
						return this.consumables;
					}
					
					
					case 1109859047:
					{
						return this.restrictions;
					}
					
					
					case 5442204:
					{
						return this.map;
					}
					
					
					case 932127235:
					{
						return this.random;
					}
					
					
					case 934865761:
					{
						return this.player;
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
		
		
		/// <summary>
		/// Dispatches a dynamic call by name hash and converts each argument from the object array.
		/// Methods without a result break out and return null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1260042368:
					{
						this.setInformersBaseDuration(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 482994887:
					{
						this.finishEvent();
						break;
					}
					
					
					case 1882943083:
					{
						return this.checkDropChance();
					}
					
					
					case 342188703:
					{
						return this.isLuckyUnitUsed(dynargs[0]);
					}
					
					
					case 493081806:
					{
						return this.getRandomLuckyUnitId();
					}
					
					
					case 47488919:
					{
						return this.addInformer(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], dynargs[2]);
					}
					
					
					case 1652072553:
					{
						return this.getInformersOptionDef();
					}
					
					
					case 299606104:
					{
						this.startEvent(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 573911942:
					{
						return this.isInformersBaseCell(dynargs[0]);
					}
					
					
					case 2049073023:
					{
						return this.isBaseSpawned();
					}
					
					
					case 463496500:
					{
						this.setBaseFirstShown();
						break;
					}
					
					
					case 1534988483:
					{
						this.setFirstShown();
						break;
					}
					
					
					case 101196579:
					{
						return this.isMaxInformers();
					}
					
					
					case 639372014:
					{
						this.trySpawnInformersBase(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 1244139761:
					{
						this.notifyBattleVictory(dynargs[0], global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 708977327:
					{
						return this.tryAddInformersToResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], dynargs[2], dynargs[3]);
					}
					
					
					case 747172377:
					{
						return this.tryAddInformersToBattleReward(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), dynargs[2]);
					}
					
					
					case 619021652:
					{
						this.wipeProgress();
						break;
					}
					
					
					case 1059158411:
					{
						return this.addInformersReward(dynargs[0], global::haxe.lang.Runtime.toBool(dynargs[1]));
					}
					
					
					case 1713938492:
					{
						return this.canStartFinalBattle(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					}
					
					
					case 821199339:
					{
						return this.isCellSuitableForInformerGain(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1562927576:
					{
						return this.canGetInformersOnCell(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					}
					
					
					case 1924652470:
					{
						return this.isEventActive(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					}
					
					
					case 1248318425:
					{
						return this.isEventAvailable(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
				}
				
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Reports the seven dependency field names before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("consumables");
				baseArr.push("restrictions");
				baseArr.push("map");
				baseArr.push("random");
				baseArr.push("player");
				baseArr.push("defs");
				baseArr.push("storage");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}
