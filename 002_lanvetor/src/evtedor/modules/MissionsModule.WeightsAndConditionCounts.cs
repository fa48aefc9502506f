/*
 * Wraps lookup tables and one-element count cells in callable objects for the missions module.
 * Three of them turn an item into an integer weight: each resolves a key (the item itself, its
 * questId or its rewardId) to an entry of a captured definitions table and reads that entry's
 * weight field. The other two apply one ConditionResult per call to a count cell they share with
 * whoever built them, so the builder reads the running total once the calls finish.
 */
namespace evtedor.modules {
	/// <summary>
	/// Weight reader for mission keys; allMissionsDefs is captured at construction and read on
	/// every call.
	/// </summary>
	public class MissionsModule_selectRandomMission_91__Fun : haxe.lang.Function {
		
		public MissionsModule_selectRandomMission_91__Fun(object allMissionsDefs) {
			unchecked {
				#line 91 "Modules/MissionsModule.hx"
				base.__hx_ctor(1, 1);
				#line 91 "Modules/MissionsModule.hx"
				this.allMissionsDefs = allMissionsDefs;
			}
			#line default
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 91 "Modules/MissionsModule.hx"
				// The argument arrives either as a number in __fn_float1, with __fn_dyn1 set to
				// the undefined marker, or as an object in __fn_dyn1; both become a string key.
				string w = ( (  ( (object) (__fn_dyn1) == (object) (global::haxe.lang.Runtime.undefined) )  ) ? ( global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) ) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
				#line 91 "Modules/MissionsModule.hx"
				// Example: with allMissionsDefs holding key "m1" whose entry has weight 5, an
				// argument "m1" returns 5.0; the weight is cut to int before widening back to
				// double.
				return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.allMissionsDefs, w), "weight", (int) 27685240, true))) );
			}
			#line default
		}
		
		
		/// <summary>
		/// Table keyed by mission key whose entries carry a weight field.
		/// </summary>
		public object allMissionsDefs;
		
	}
}
namespace evtedor.modules {
	/// <summary>
	/// Weight reader for quest records: the key is the record's questId, not the record itself.
	/// </summary>
	public class MissionsModule_getStageQuest_220__Fun : haxe.lang.Function {
		
		public MissionsModule_getStageQuest_220__Fun(object allQuests) {
			unchecked {
				#line 220 "Modules/MissionsModule.hx"
				base.__hx_ctor(1, 1);
				#line 220 "Modules/MissionsModule.hx"
				this.allQuests = allQuests;
			}
			#line default
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 220 "Modules/MissionsModule.hx"
				object v = ( (  ( (object) (__fn_dyn1) == (object) (global::haxe.lang.Runtime.undefined) )  ) ? ( __fn_float1 ) : ( __fn_dyn1 ) );
				#line 220 "Modules/MissionsModule.hx"
				// The questId is turned into a string before the lookup, so a numeric id matches a
				// table key with the same digits.
				return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.allQuests, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(v, "questId", (int) 378472541, true))), "weight", (int) 27685240, true))) );
			}
			#line default
		}
		
		
		public object allQuests;
		
	}
}
namespace evtedor.modules {
	/// <summary>
	/// Same lookup as the quest reader, keyed by rewardId in the captured allRewards table.
	/// </summary>
	public class MissionsModule_getStageQuest_296__Fun : haxe.lang.Function {
		
		public MissionsModule_getStageQuest_296__Fun(object allRewards) {
			unchecked {
				#line 296 "Modules/MissionsModule.hx"
				base.__hx_ctor(1, 1);
				#line 296 "Modules/MissionsModule.hx"
				this.allRewards = allRewards;
			}
			#line default
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 296 "Modules/MissionsModule.hx"
				object v = ( (  ( (object) (__fn_dyn1) == (object) (global::haxe.lang.Runtime.undefined) )  ) ? ( __fn_float1 ) : ( __fn_dyn1 ) );
				#line 296 "Modules/MissionsModule.hx"
				// Example: a record with rewardId 7 reads allRewards["7"].weight, and a weight of
				// 3 returns 3.0.
				return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.allRewards, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(v, "rewardId", (int) 443241770, true))), "weight", (int) 27685240, true))) );
			}
			#line default
		}
		
		
		public object allRewards;
		
	}
}
namespace evtedor.modules {
	/// <summary>
	/// Applies condition results to a count held in a one-element array, so the new value is seen
	/// through the caller's reference to the same array.
	/// </summary>
	public class MissionsModule_processQuestsCompleteConditions_685__Fun : haxe.lang.Function {
		
		public MissionsModule_processQuestsCompleteConditions_685__Fun(int[] currentCount) {
			unchecked {
				#line 685 "Modules/MissionsModule.hx"
				base.__hx_ctor(1, 0);
				#line 685 "Modules/MissionsModule.hx"
				this.currentCount = currentCount;
			}
			#line default
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 685 "Modules/MissionsModule.hx"
				// The ConditionResult comes from whichever argument slot is not the undefined
				// marker.
				ConditionResult change = ( (  ( (object) (__fn_dyn1) == (object) (global::haxe.lang.Runtime.undefined) )  ) ? ( ((ConditionResult) (object) (__fn_float1) ) ) : ( ((ConditionResult) (__fn_dyn1) ) ) );
				#line 685 "Modules/MissionsModule.hx"
				// Case order follows _hx_index: 0 leaves the count as it is, 1 replaces it, 2 adds
				// to it.
				switch (((int) (change._hx_index) )) {
					case 0:
					{
						break;
					}
					
					
					case 1:
					{
						ConditionResult_Absolute absolute = ((ConditionResult_Absolute) (change) );
						#line 686 "Modules/MissionsModule.hx"
						// An absolute result discards any deltas applied before it: count 3, then
						// Delta 2 gives 5, then Absolute 1 gives 1.
						this.currentCount[0] = absolute.v;
						break;
					}
					
					
					case 2:
					{
						ConditionResult_Delta delta = ((ConditionResult_Delta) (change) );
						#line 687 "Modules/MissionsModule.hx"
						// Runs inside unchecked, so an addition past int range wraps instead of
						// throwing.
						this.currentCount[0] += delta.v;
						break;
					}
					
					
				}
				#line 684 "Modules/MissionsModule.hx"
				// True is returned whatever the result kind, including index 0.
				return true;
			}
			#line default
		}
		
		
		/// <summary>
		/// Element 0 holds the running count; the array must have at least one element.
		/// </summary>
		public int[] currentCount;
		
	}
}
namespace evtedor.modules {
	/// <summary>
	/// Same absolute/delta rules as the quest-complete handler, applied to completedConditions[0].
	/// </summary>
	public class MissionsModule_processMissionStartConditions_749__Fun : haxe.lang.Function {
		
		public MissionsModule_processMissionStartConditions_749__Fun(int[] completedConditions) {
			unchecked {
				#line 749 "Modules/MissionsModule.hx"
				base.__hx_ctor(1, 0);
				#line 749 "Modules/MissionsModule.hx"
				this.completedConditions = completedConditions;
			}
			#line default
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 749 "Modules/MissionsModule.hx"
				ConditionResult change = ( (  ( (object) (__fn_dyn1) == (object) (global::haxe.lang.Runtime.undefined) )  ) ? ( ((ConditionResult) (object) (__fn_float1) ) ) : ( ((ConditionResult) (__fn_dyn1) ) ) );
				#line 749 "Modules/MissionsModule.hx"
				switch (((int) (change._hx_index) )) {
					case 0:
					{
						break;
					}
					
					
					case 1:
					{
						ConditionResult_Absolute absolute = ((ConditionResult_Absolute) (change) );
						#line 750 "Modules/MissionsModule.hx"
						// Overwrites the total, so results must be fed in the order they were
						// produced.
						this.completedConditions[0] = absolute.v;
						break;
					}
					
					
					case 2:
					{
						ConditionResult_Delta delta = ((ConditionResult_Delta) (change) );
						#line 751 "Modules/MissionsModule.hx"
						this.completedConditions[0] += delta.v;
						break;
					}
					
					
				}
				#line 748 "Modules/MissionsModule.hx"
				// Returns true for every case.
				return true;
			}
			#line default
		}
		
		
		/// <summary>
		/// Shared one-element cell; element 0 holds the tally of completed conditions.
		/// </summary>
		public int[] completedConditions;
		
	}
}
