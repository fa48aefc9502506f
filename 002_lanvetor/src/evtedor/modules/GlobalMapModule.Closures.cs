/*
 * Folds per-cell mine data into shared totals for the global map module: resource tribute that can
 * be collected, the tribute rate, and a weight read from a reward entry. Each class is a function
 * object whose invoke method runs once per callback call. When invoked with a cell key, an unused
 * second argument and a cell definition, it skips cells whose rate lacks the requested resource.
 * Results go into one-element int arrays passed in by the creator, so totals build up across calls
 * and the creator reads them once iteration ends. Only the collect variant writes to storage,
 * updating each cell's tribute timestamp.
 */
using haxe.root;
using haxe.io;
using haxe.ds;
using System;

namespace evtedor.modules {
	using haxe.ds;
	/// <summary>
	/// One-argument function that returns the integer "weight" field of its argument as a double,
	/// for callers that expect a numeric score per entry.
	/// </summary>
	public class GlobalMapModule_chooseTemporaryBuffCellRewardConsumable_291__Fun : haxe.lang.Function {
		public    GlobalMapModule_chooseTemporaryBuffCellRewardConsumable_291__Fun() : base(1, 1) {
		}
		
		public override  double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Each argument arrives as a double plus an object, and when the object is the
			// runtime's undefined marker the value is the boxed double instead.
			object weight1 = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( (object) (__fn_float1) ) : ((object) (__fn_dyn1) ) ) ;
			// A fractional weight is truncated by the int cast, so 2.7 scores 2.
			return ((double) (((int) (haxe.lang.Runtime.getField_f(weight1, "weight", ((int) (27685240) ), true)) )) );
		}
		
		
		public static GlobalMapModule_chooseTemporaryBuffCellRewardConsumable_291__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Adds one mine cell's tribute to a running total without letting the total exceed
	/// remainCapacity, and tallies what was cut off. The three int arrays are shared counters owned
	/// by the creator, and each call adds to element 0.
	/// </summary>
	public class GlobalMapModule_getMinesTribute_776__Fun : haxe.lang.Function {
		public    GlobalMapModule_getMinesTribute_776__Fun(int[] totalTribute, int[] totalOverfill, string resType, int remainCapacity, double perkBonus, double commandTime, int[] cellCount, GlobalMapModule _gthis) : base(3, 0) {
			this.totalTribute = totalTribute;
			this.totalOverfill = totalOverfill;
			this.resType = resType;
			this.remainCapacity = remainCapacity;
			this.perkBonus = perkBonus;
			this.commandTime = commandTime;
			this.cellCount = cellCount;
			this._gthis = _gthis;
		}
		
		public override  object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			// The second argument, the key, is read but not used, and the cell key is converted to
			// a string whatever its runtime type.
			object data2 = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? ( (object) (__fn_float3) ) : ((object) (__fn_dyn3) ) ) ;
			object key2 = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? ( (object) (__fn_float2) ) : ((object) (__fn_dyn2) ) ) ;
			string cellKey = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
			object cellDef = CastTools.as_GlobalMapCellMineDef(data2) ;
			if (((cellDef == null) || ( ! (haxe.root.Reflect.hasField(haxe.lang.Runtime.getField(cellDef, "rate", ((int) (1269060320) ), true), this.resType)) ) )) {
				return null;
			}
			
			double lastTributeTime = this._gthis.getLastTributeTime(cellKey);
			int tribute = this._gthis.getMineCellTribute(cellKey, cellDef, lastTributeTime, this.resType, this.commandTime);
			int bonusTribute = this._gthis.getMineCellHeroBonusTribute(tribute, cellKey, cellDef, lastTributeTime, this.resType, this.commandTime);
			// Bonus is the hero bonus plus the base tribute times perkBonus, truncated: tribute
			// 15, perkBonus 0.2 and hero bonus 2 give 2 + 3 = 5.
			bonusTribute = ( bonusTribute + ((int) (( ((double) (tribute) ) * this.perkBonus )) ) );
			// Base tribute is checked first: with total 90, capacity 100 and tribute 15, overfill
			// is 5, so tribute becomes 10, 5 goes to totalOverfill and the bonus is dropped.
			int overfill = ( ( this.totalTribute[0] + tribute ) - this.remainCapacity );
			if ((overfill > 0)) {
				tribute -= overfill;
				int[] overfillRef = this.totalOverfill;
				overfillRef[0] = ((int) ((overfillRef[0] + overfill)) );
			}
			else {
				// Base tribute fits, so the bonus is added and capacity is checked again: total
				// 80, tribute 15 and bonus 10 give 25, overfill 5, so 20 is kept and 5 is tallied.
				tribute += bonusTribute;
				overfill = ( ( this.totalTribute[0] + tribute ) - this.remainCapacity );
				if ((overfill > 0)) {
					tribute -= overfill;
					int[] bonusOverfillRef = this.totalOverfill;
					bonusOverfillRef[0] = ((int) ((bonusOverfillRef[0] + overfill)) );
				}
				
			}
			
			int[] tributeRef = this.totalTribute;
			tributeRef[0] = ((int) ((tributeRef[0] + tribute)) );
			int[] cellCountRef = this.cellCount;
			// Counts every cell whose rate has the resource, even one whose tribute was cut to
			// zero.
			cellCountRef[0]++;
			return null;
		}
		
		
		/// <summary>
		/// Running tribute sum, element 0, shared with the creator; remainCapacity is compared
		/// against it.
		/// </summary>
		public    int[] totalTribute;
		
		/// <summary>
		/// Running sum of tribute cut off for capacity, counting both base and bonus excess.
		/// </summary>
		public    int[] totalOverfill;
		
		public    string resType;
		
		public    int remainCapacity;
		
		/// <summary>
		/// Extra fraction of base tribute added to the bonus part.
		/// </summary>
		public    double perkBonus;
		
		public    double commandTime;
		
		public    int[] cellCount;
		
		public    GlobalMapModule _gthis;
		
	}
	
	
	/// <summary>
	/// Same capacity trimming as the tribute total above, but it also collects the cell: it
	/// rewrites the cell's last tribute time and deletes its accumulated bonus in storage, and it
	/// does not tally the overfill.
	/// </summary>
	public class GlobalMapModule_collectMinesTribute_823__Fun : haxe.lang.Function {
		public    GlobalMapModule_collectMinesTribute_823__Fun(int[] totalTribute, string resType, int remainCapacity, double perkBonus, double commandTime, GlobalMapModule _gthis) : base(3, 0) {
			this.totalTribute = totalTribute;
			this.resType = resType;
			this.remainCapacity = remainCapacity;
			this.perkBonus = perkBonus;
			this.commandTime = commandTime;
			this._gthis = _gthis;
		}
		
		public override  object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			object data2 = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? ( (object) (__fn_float3) ) : ((object) (__fn_dyn3) ) ) ;
			object key2 = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? ( (object) (__fn_float2) ) : ((object) (__fn_dyn2) ) ) ;
			string cellKey = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
			object cellDef = CastTools.as_GlobalMapCellMineDef(data2) ;
			if (((cellDef == null) || ( ! (haxe.root.Reflect.hasField(haxe.lang.Runtime.getField(cellDef, "rate", ((int) (1269060320) ), true), this.resType)) ) )) {
				return null;
			}
			
			// Rate for the resource is read before the check below can modify tribute1; it is used
			// only to turn overfill into a time shift.
			object rate3 = haxe.root.Reflect.field(haxe.lang.Runtime.getField(cellDef, "rate", ((int) (1269060320) ), true), this.resType);
			double lastTributeTime = this._gthis.getLastTributeTime(cellKey);
			int tribute1 = this._gthis.getMineCellTribute(cellKey, cellDef, lastTributeTime, this.resType, this.commandTime);
			int bonusTribute = this._gthis.getMineCellHeroBonusTribute(tribute1, cellKey, cellDef, lastTributeTime, this.resType, this.commandTime);
			bonusTribute = ( bonusTribute + ((int) (( ((double) (tribute1) ) * this.perkBonus )) ) );
			// Only an overfill from the base tribute keeps a positive value here. In the else
			// branch it stays zero or below, so the timestamp write adds no shift.
			int overfill = ( ( this.totalTribute[0] + tribute1 ) - this.remainCapacity );
			if ((overfill > 0)) {
				tribute1 -= overfill;
			}
			else {
				tribute1 += bonusTribute;
				int bonusOverfill = ( ( this.totalTribute[0] + tribute1 ) - this.remainCapacity );
				if ((bonusOverfill > 0)) {
					// Bonus excess is trimmed but moves no timestamp, and the bonus store is
					// deleted below.
					tribute1 -= bonusOverfill;
				}
				
			}
			
			int[] tributeRef = this.totalTribute;
			tributeRef[0] = ((int) ((tributeRef[0] + tribute1)) );
			// Last tribute time becomes commandTime minus the truncated overfill times 3600000
			// divided by the rate. Overfill 5 at rate 1800 moves it back 10000, so base tribute
			// that did not fit stays due on the next collection.
			this._gthis.context.storage._set(( (haxe.root.Array) (new haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellKey, "lastTributeTime"})) ), ((double) ((this.commandTime - ( (overfill > 0) ? (( (int) ((overfill * ( ((double) (3600000) ) / haxe.lang.Runtime.toDouble(rate3) ))) )) : (( (int) (0) ) )) )) ));
			// Accumulated bonus is cleared whether or not any bonus was added.
			this._gthis.context.storage._delete(( (haxe.root.Array) (new haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellKey, "accumulatedBonus"})) ));
			return null;
		}
		
		
		public    int[] totalTribute;
		
		public    string resType;
		
		public    int remainCapacity;
		
		public    double perkBonus;
		
		public    double commandTime;
		
		public    GlobalMapModule _gthis;
		
	}
	
	
	/// <summary>
	/// Adds one mine cell's rate for the given resource type, scaled by hero skill effects and
	/// perkBonus, to rate1[0]. openCells is the open-cell store, read for each cell's playerMapId.
	/// </summary>
	public class GlobalMapModule_getResTributeRate_893__Fun : haxe.lang.Function {
		public    GlobalMapModule_getResTributeRate_893__Fun(string type, int[] rate1, double perkBonus, object openCells, GlobalMapModule _gthis) : base(3, 0) {
			this.type = type;
			this.rate1 = rate1;
			this.perkBonus = perkBonus;
			this.openCells = openCells;
			this._gthis = _gthis;
		}
		
		public override  object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			object def2 = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? ( (object) (__fn_float3) ) : ((object) (__fn_dyn3) ) ) ;
			object key2 = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? ( (object) (__fn_float2) ) : ((object) (__fn_dyn2) ) ) ;
			string cellKey = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
			object cellDef = CastTools.as_GlobalMapCellMineDef(def2) ;
			if (((cellDef == null) || ( ! (haxe.root.Reflect.hasField(haxe.lang.Runtime.getField(cellDef, "rate", ((int) (1269060320) ), true), this.type)) ) )) {
				return null;
			}
			
			// Throws when storage has no self.heroes, even if no hero would match the cell.
			object selfData = haxe.lang.Runtime.getField(this._gthis.context.storage.data, "self", ((int) (1280347020) ), true);
			object heroesOrNull = ( (selfData != null) ? (haxe.lang.Runtime.getField(selfData, "heroes", ((int) (138740456) ), true)) : (null) ) ;
			object heroes = null;
			if ((heroesOrNull != null)) {
				heroes = heroesOrNull;
			}
			else {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:897: characters 34-73)");
			}
			
			// Coefficient restarts at 1 for each cell, and every matching hero adds to it.
			double perkCoeficient = ( (double) (1) );
			int heroIndex = 0;
			haxe.root.Array heroKeys = haxe.root._DynamicObject.DynamicObject_Impl_.@orderedKeys(((object) (heroes) ));
			while (( heroIndex < heroKeys.length )) {
				object heroKey = heroKeys.__get(heroIndex);
				 ++ heroIndex;
				object hero1 = haxe.root.Reflect.field(((object) (heroes) ), haxe.lang.Runtime.toString(heroKey));
				// A hero counts for this cell only when its mapId equals the cell's playerMapId,
				// compared as strings.
				if (((haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero1, "mapId", ((int) (52439447) ), true)) == haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.root.Reflect.field(this.openCells, cellKey), "playerMapId", ((int) (167693942) ), true)) ))) {
					string heroSkillId = haxe.lang.Runtime.toString(this._gthis.context.defs._get(( (haxe.root.Array) (new haxe.root.Array(new object[]{"heroes", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero1, "defId", ((int) (1461859584) ), true)), "skillId"})) )));
					if ((heroSkillId != null)) {
						int skillEffectIndex = 0;
						// A hero whose def has a skillId but whose skill has no effects list
						// throws.
						haxe.root.Array completeSkillEffects = ( (haxe.root.Array) (this._gthis.context.defs._get(( (haxe.root.Array) (new haxe.root.Array(new object[]{"heroSkills", heroSkillId, "effects"})) ))) );
						haxe.root.Array skillEffects = null;
						if ((completeSkillEffects != null)) {
							skillEffects = completeSkillEffects;
						}
						else {
							throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:904: characters 44-96)");
						}
						
						for (; ( skillEffectIndex < skillEffects.length ); ) {
							object se1 = skillEffects.__get(skillEffectIndex);
							 ++ skillEffectIndex;
							// Only the first field name returned for the effect object is checked,
							// so an effect counts only when resGenIncrease comes first.
							if ((haxe.lang.Runtime.toString(haxe.root.Reflect.fields(se1).__get(0)) == "resGenIncrease")) {
								object @params = haxe.lang.Runtime.getField(se1, "resGenIncrease", ((int) (664142578) ), true);
								int fusion = ((int) (haxe.lang.Runtime.getField_f(hero1, "fusionCounter", ((int) (245947224) ), true)) );
								// fusionCounter indexes fuseMultiplier and is clamped to the last
								// entry: counter 3 with [0, 0.1, 0.2] adds 0.2.
								perkCoeficient += ( ( fusion >= ((haxe.root.Array) (haxe.lang.Runtime.getField(@params, "fuseMultiplier", ((int) (1251020418) ), true)) ).length ) ? (haxe.lang.Runtime.toDouble(((haxe.root.Array) (haxe.lang.Runtime.getField(@params, "fuseMultiplier", ((int) (1251020418) ), true)) ).__get(( ((haxe.root.Array) (haxe.lang.Runtime.getField(@params, "fuseMultiplier", ((int) (1251020418) ), true)) ).length - 1 )))) : (haxe.lang.Runtime.toDouble(((haxe.root.Array) (haxe.lang.Runtime.getField(@params, "fuseMultiplier", ((int) (1251020418) ), true)) ).__get(fusion))) );
							}
							
						}
						
					}
					
					haxe.root.Array slotsHero1 = ( (haxe.root.Array) (haxe.lang.Runtime.getField(hero1, "skillSlots", ((int) (1302228324) ), true)) );
					if ((slotsHero1 != null)) {
						haxe.root.Array slots = slotsHero1;
						int slotIndex = 0;
						while (( slotIndex < slots.length )) {
							object slot = slots.__get(slotIndex);
							 ++ slotIndex;
							int skillEffectIndex1 = 0;
							// Each slotted skill must have an effects list in the defs, or this
							// throws.
							haxe.root.Array completeSkillEffects1 = ( (haxe.root.Array) (this._gthis.context.defs._get(( (haxe.root.Array) (new haxe.root.Array(new object[]{"heroSkills", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(slot, "skillId", ((int) (857480140) ), true)), "effects"})) ))) );
							haxe.root.Array skillEffects1 = null;
							if ((completeSkillEffects1 != null)) {
								skillEffects1 = completeSkillEffects1;
							}
							else {
								throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:913: characters 48-114)");
							}
							
							for (; ( skillEffectIndex1 < skillEffects1.length ); ) {
								object se2 = skillEffects1.__get(skillEffectIndex1);
								 ++ skillEffectIndex1;
								if ((haxe.lang.Runtime.toString(haxe.root.Reflect.fields(se2).__get(0)) == "resGenIncrease")) {
									object params1 = haxe.lang.Runtime.getField(se2, "resGenIncrease", ((int) (664142578) ), true);
									int level = ((int) (haxe.lang.Runtime.getField_f(slot, "level", ((int) (1919096196) ), true)) );
									// Slot level indexes slotLevelMultipliers with the same clamp:
									// level 1 with [0, 0.05] adds 0.05.
									perkCoeficient += ( ( level >= ((haxe.root.Array) (haxe.lang.Runtime.getField(params1, "slotLevelMultipliers", ((int) (815327436) ), true)) ).length ) ? (haxe.lang.Runtime.toDouble(((haxe.root.Array) (haxe.lang.Runtime.getField(params1, "slotLevelMultipliers", ((int) (815327436) ), true)) ).__get(( ((haxe.root.Array) (haxe.lang.Runtime.getField(params1, "slotLevelMultipliers", ((int) (815327436) ), true)) ).length - 1 )))) : (haxe.lang.Runtime.toDouble(((haxe.root.Array) (haxe.lang.Runtime.getField(params1, "slotLevelMultipliers", ((int) (815327436) ), true)) ).__get(level))) );
								}
								
							}
							
						}
						
					}
					
				}
				
			}
			
			perkCoeficient += this.perkBonus;
			int[] rateRef = this.rate1;
			// Rate times coefficient, truncated per cell: rate 100 with 1 + 0.2 + 0.05 + 0.1 gives
			// 135.
			rateRef[0] = ((int) ((rateRef[0] + ((int) (( haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(haxe.lang.Runtime.getField(cellDef, "rate", ((int) (1269060320) ), true), this.type)) * perkCoeficient ))) )) );
			return null;
		}
		
		
		public    string type;
		
		public    int[] rate1;
		
		public    double perkBonus;
		
		/// <summary>
		/// Open-cell data indexed by cell key, read only to compare the playerMapId of the cell.
		/// </summary>
		public    object openCells;
		
		public    GlobalMapModule _gthis;
		
	}
	
}
