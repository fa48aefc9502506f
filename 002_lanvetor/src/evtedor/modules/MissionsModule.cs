/*
 * Keeps a player's missions in context.storage under self.missions. currentMissions holds one
 * mission per type key (event, regular, temporary), processedMissions records start-condition
 * progress and completion per mission def id, and nextRegularMissionTime, nextTemporaryMissionTime
 * and nextMission schedule rotation. processMissions first advances active stage-quest counts
 * through the ConditionProcessor. It then runs updateMissions, which prunes missions whose defs
 * vanished and rotates each type, and starts missions whose start conditions are met. startMission
 * builds per-stage quest states with getStageQuest; startStageQuest picks a stage quest,
 * skipStageQuest buys it out, and collectMissionQuestReward pays out and advances or finishes the
 * mission. Stored state is changed through storage._set and storage._delete with path arrays, and
 * quest-state arrays are copied, edited and written back whole.
 */
using System;

namespace evtedor.modules
{
	/// <summary>
	/// Derives from HxObject so the runtime can read, write and invoke its members by name through
	/// the __hx_ overrides at the end. Every mission method reads state through context, so an
	/// instance needs both fields set before any of them runs.
	/// </summary>
	public class MissionsModule : global::haxe.lang.HxObject
	{
		/// <summary>
		/// Marker constructor that assigns nothing, so context and conditions stay null. An
		/// instance made this way needs both fields assigned, for example through __hx_setField,
		/// before any mission method is called.
		/// </summary>
		public MissionsModule(global::haxe.lang.EmptyObject empty)
		{
		}
		
		/// <summary>
		/// Regular constructor; all field setup is done in the static initializer below.
		/// </summary>
		public MissionsModule(global::evtedor.Context context, global::evtedor.modules.ConditionProcessor conditions)
		{
			global::evtedor.modules.MissionsModule.__hx_ctor_evtedor_modules_MissionsModule(this, context, conditions);
		}
		
		
		/// <summary>
		/// Stores the shared context (storage, defs and the other modules) and the
		/// ConditionProcessor. The processor counts both active quest progress and mission
		/// start-condition progress.
		/// </summary>
		protected static   void __hx_ctor_evtedor_modules_MissionsModule(global::evtedor.modules.MissionsModule __hx_this, global::evtedor.Context context, global::evtedor.modules.ConditionProcessor conditions)
		{
			__hx_this.context = context;
			__hx_this.conditions = conditions;
		}
		
		
		/// <summary>
		/// Shared game context. storage.data holds saved player state under self, and defs holds
		/// the missions, missionQuests, missionQuestRewards and commonVariables tables. modules
		/// gives access to the restrictions, random, player, tutorial, globalMap, heroes, chests,
		/// resourceExchange and commandEvents modules used in this class.
		/// </summary>
		public  global::evtedor.Context context;
		
		/// <summary>
		/// Evaluates a condition def and reports progress through a callback object wrapping a
		/// one-element int array. Used for both quest completion and mission start conditions.
		/// </summary>
		public  global::evtedor.modules.ConditionProcessor conditions;
		
		/// <summary>
		/// One maintenance pass over the current missions, run by processMissionStartConditions
		/// before start conditions are checked. Pruning runs first, then the event, regular and
		/// temporary updaters run in that order. Each receives currentMissions read from the same
		/// missions object, with forceUpdate null so that their own timers decide whether they
		/// rotate.
		/// </summary>
		public virtual   void updateMissions(double time)
		{
			global::evtedor.modules.MissionsModule _gthis = this;
			{
				object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
				// Without a missions object there is no mission state to maintain, so nothing is
				// read or written.
				if (( missions != default(object) )) {
					object missions1 = missions;
					// Pruning comes first so the updaters below do not work on a mission whose
					// mission def or quest defs were removed from defs.
					_gthis.checkNonExistingMissions(global::haxe.lang.Runtime.getField(missions1, "currentMissions", 888486912, true));
					// A null forceUpdate counts as false in the regular and temporary updaters;
					// only their stored next-time fields let them rotate here.
					_gthis.updateEventMission(time, global::haxe.lang.Runtime.getField(missions1, "currentMissions", 888486912, true), default(object));
					_gthis.updateRegularMission(time, global::haxe.lang.Runtime.getField(missions1, "currentMissions", 888486912, true), default(object));
					_gthis.updateTemporaryMission(time, global::haxe.lang.Runtime.getField(missions1, "currentMissions", 888486912, true), default(object));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Removes each current mission whose def id is missing from defs.missions, or whose stages
		/// hold a quest whose defId is missing from defs.missionQuests. currentMissions is keyed by
		/// mission type and must not be null. Each removal also drops the mission's
		/// processedMissions record through deleteUnexistantMission.
		/// </summary>
		public virtual   void checkNonExistingMissions(object currentMissions)
		{
			object defs = this.context.defs._get(new global::haxe.root.Array(new object[]{"missions"}));
			// Quest definitions keyed by quest def id; every quest in every stage of a surviving
			// mission is checked against it.
			object queestsDefs = this.context.defs._get(new global::haxe.root.Array(new object[]{"missionQuests"}));
			{
				int _g = 0;
				// The key list is taken once before the loop. Deleting a mission inside the loop
				// only removes that key and does not disturb the iteration over the remaining
				// keys.
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(currentMissions);
				while (( _g < _g1.length )) {
					string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					_g++;
					object cMis = global::haxe.root.Reflect.field(currentMissions, key);
					bool missionNotExist = false;
					// Mission def gone: flag it and skip the quest scan, since the whole mission
					// is removed anyway.
					if (! (global::haxe.root.Reflect.hasField(defs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cMis, "defId", 1461859584, true))))) {
						missionNotExist = true;
					}
					else {
						{
							// questStates holds one object per stage, in the order of the def's
							// queue. Each stage object maps a reputation type (force or loyality,
							// as built by startMission) to a quest state carrying its own defId.
							global::haxe.root.Array _g2 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(cMis, "questStates", 1097330372, true)) );
							int _g11 = 0;
							int _g21 = _g2.length;
							while (( _g11 < _g21 )) {
								object qStage = _g2.__get(_g11);
								_g11++;
								{
									int _g3 = 0;
									// A stage created with neither reputation entry is an empty
									// object, so this inner loop simply runs zero times for it.
									global::haxe.root.Array _g4 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(qStage);
									while (( _g3 < _g4.length )) {
										string key1 = global::haxe.lang.Runtime.toString(_g4.__get(_g3));
										_g3++;
										object q = global::haxe.root.Reflect.field(qStage, key1);
										if (! (global::haxe.root.Reflect.hasField(queestsDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(q, "defId", 1461859584, true))))) {
											// One missing quest def is enough. The inner break
											// leaves this stage, and the check below then leaves
											// the stage loop.
											missionNotExist = true;
											break;
										}
										
									}
									
								}
								if (missionNotExist) {
									break;
								}
								
							}
							
						}
						
					}
					
					// Example: currentMissions.regular has defId m1, which is present in defs, but
					// its stage 0 force quest has defId q9, which is absent from missionQuests.
					// The mission is deleted under key regular, and processedMissions.m1 is
					// deleted as well.
					if (missionNotExist) {
						this.deleteUnexistantMission(key, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cMis, "defId", 1461859584, true)));
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Logs the missing def id, then deletes the mission under its type key and the def's
		/// processedMissions record. The first argument is the type key and the second the def id.
		/// Passing them swapped would delete the wrong paths, since both are used verbatim as path
		/// segments.
		/// </summary>
		public virtual   void deleteUnexistantMission(string missionType, string missionDefId)
		{
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Миссия ", missionDefId), " не существует"), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"deleteUnexistantMission", "evtedor.modules.MissionsModule", "MissionsModule.hx"}, new int[]{1981972957}, new double[]{((double) (64) )}));
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType}));
			// Dropping the processedMissions record also drops saved start-condition progress and
			// the isCompleted flag for that def id.
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "missions", "processedMissions", missionDefId}));
		}
		
		
		/// <summary>
		/// Picks a new def id of the given type by weighted random choice. Candidates are the defs
		/// of that type whose restriction passes, excluding the def currently running under the
		/// type key. Returns the current def id when no other candidate qualifies, and null when
		/// there is neither a candidate nor a running mission. A running mission whose def has
		/// vanished is deleted on the way.
		/// </summary>
		public virtual   string selectRandomMission(string type)
		{
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object currentMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
			object mission = ( (currentMissions == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions, type) );
			string currMissionDefId = ( (mission == default(object)) ? default(string) : global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mission, "defId", 1461859584, true)) );
			// Both variables hold the same value: the running def id, or null when no mission of
			// this type exists.
			string curMissionDefId = ( (currMissionDefId != default(string)) ? (currMissionDefId) : default(string) );
			object defs = this.context.defs._get(new global::haxe.root.Array(new object[]{"missions"}));
			// A running mission whose def was removed is deleted here and forgotten. It is then
			// neither excluded from the candidates nor returned as the fallback.
			if (( curMissionDefId != default(string) ) && ! (global::haxe.root.Reflect.hasField(defs, curMissionDefId)) ){
				this.deleteUnexistantMission(type, curMissionDefId);
				curMissionDefId = default(string);
			}
			
			global::haxe.root.Array defArr = new global::haxe.root.Array(new object[]{});
			{
				int _g = 0;
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(defs);
				while (( _g < _g1.length )) {
					string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					_g++;
					object mDef = global::haxe.root.Reflect.field(defs, key);
					// Candidate rule: same type and not the current def. Example: defs a
					// (regular), b (regular) and c (temporary), with a running as regular. Only b
					// is considered for type regular.
					if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mDef, "type", 1292432058, true)) == type ) && ( key != curMissionDefId )) {
						object restriction = global::haxe.lang.Runtime.getField(mDef, "restriction", 996864012, true);
						// A def without a restriction always qualifies; otherwise the restrictions
						// module decides for this player.
						if (( restriction != default(object) ) ? (this.context.modules.restrictions.areRestrictionsMet(restriction)) : (true) ) {
							defArr.push(key);
						}
						
					}
					
				}
				
			}
			
			// weightedRandom receives the candidate ids and a callback object that captures defs,
			// so the weighting is driven by the mission defs.
			if (( defArr.length != 0 )) {
				return global::haxe.lang.Runtime.toString(this.context.modules.random.weightedRandom(defArr, new global::evtedor.modules.MissionsModule_selectRandomMission_91__Fun(defs)));
			}
			else {
				// Fallback keeps the running def. With no other candidate, regular rotation ends
				// and restarts the same def, because the caller treats any non-null id as a new
				// pick.
				return curMissionDefId;
			}
			
		}
		
		
		/// <summary>
		/// Handles the event slot, but only after the main tutorial is done. It first finishes an
		/// event whose endTime has passed. Then, if the slot is empty, it takes the first event def
		/// in orderedKeys order whose window from startTime to startTime plus duration contains
		/// time, and starts it if its restriction passes.
		/// </summary>
		public virtual   void updateEventMission(double time, object currentMissions, object forceUpdate)
		{
			global::evtedor.modules.MissionsModule _gthis = this;
			if (! (this.context.modules.tutorial.checkMainTutorialDone()) ) {
				return ;
			}
			
			// An event mission must carry endTime. startMission sets that field only when the def
			// has a duration; without it this throws instead of treating the event as endless.
			if (global::haxe.root.Reflect.hasField(currentMissions, "event")) {
				double endTime = 0;
				object __temp_odecpref110 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(currentMissions, "event"), "endTime", 790726024, true);
				if (__temp_odecpref110 != null) {
					endTime = global::haxe.lang.Runtime.toDouble(__temp_odecpref110);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:103: characters 27-56)");
				}
				
				// Strictly later: a time equal to endTime still counts as running.
				if (( time > endTime )) {
					// For events, finishMissionByTime also removes the mission, collecting a
					// reward that was earned but not yet claimed.
					this.finishMissionByTime("event", time);
				}
				
			}
			
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object storedMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
			// Re-reads storage rather than using the currentMissions argument, so an event removed
			// just above is seen as gone. A still-running event ends the call here.
			if (( ( (storedMissions == default(object)) ? default(object) : global::haxe.root.Reflect.field(storedMissions, "event") ) != default(object) )) {
				return ;
			}
			
			object defs = this.context.defs._get(new global::haxe.root.Array(new object[]{"missions"}));
			{
				int _g = 0;
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(defs);
				while (( _g < _g1.length )) {
					string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					_g++;
					object md = global::haxe.root.Reflect.field(defs, key);
					// Only defs of type event are considered for this slot.
					if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(md, "type", 1292432058, true)) != "event" )) {
						continue;
					}
					
					double startTime = 0;
					object __temp_odecpref111 = global::haxe.lang.Runtime.getField(md, "startTime", 99632527, true);
					if (__temp_odecpref111 != null) {
						startTime = global::haxe.lang.Runtime.toDouble(__temp_odecpref111);
					}
					else {
						// Event defs must have startTime; a missing one throws, even for a def
						// whose restriction would fail.
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:117: characters 29-56)");
					}
					
					object duration = global::haxe.lang.Runtime.getField(md, "duration", 344854356, true);
					// Window check: skip if the event has not started yet or is already over; a
					// missing duration counts as 0. Example: startTime 1000 and duration 500 make
					// the def eligible for 1000 ≤ time ≤ 1500. With no duration it is eligible
					// only at time exactly 1000.
					if (( ( startTime > time ) || ( ( startTime + ( ( duration != default(object) ) ? (global::haxe.lang.Runtime.toDouble(duration)) : (((double) (0) )) ) ) < time ) )) {
						continue;
					}
					
					bool checkRestriction = true;
					object restriction = global::haxe.lang.Runtime.getField(md, "restriction", 996864012, true);
					if (restriction != default(object)) {
						checkRestriction = _gthis.context.modules.restrictions.areRestrictionsMet(restriction);
					}
					
					if (checkRestriction) {
						this.startMission(key, time);
					}
					
					// Returns after the first def in its window even when that def's restriction
					// fails, so later event defs are not tried in this call.
					return ;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Rotates the regular slot on the schedule in nextRegularMissionTime. Before that time,
		/// and without forceUpdate, it only starts a queued nextMission once the current regular
		/// mission is finished. At or after that time, or when forced, it picks a new def, finishes
		/// and removes the current mission, and queues or starts the pick. It then moves the timer
		/// to the next period boundary.
		/// </summary>
		public virtual   void updateRegularMission(double time, object currentMissions, object forceUpdate)
		{
			global::evtedor.modules.MissionsModule _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			// A missing missions object, or a missing nextRegularMissionTime, throws; the timer
			// must already be stored before regular rotation can run.
			object __temp_odecpref112 = ( (missions == default(object)) ? default(object) : ((object) (global::haxe.lang.Runtime.getField_f(missions, "nextRegularMissionTime", 1856084816, true)) ) );
			double nextTime = 0;
			if (__temp_odecpref112 != null) {
				nextTime = global::haxe.lang.Runtime.toDouble(__temp_odecpref112);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:132: characters 38-102)");
			}
			
			// forceUpdate counts as true only when it is non-null and truthy. Otherwise a time
			// earlier than nextTime means no rotation in this call.
			if (( ! (( ( ( forceUpdate != default(object) ) ) && global::haxe.lang.Runtime.toBool(forceUpdate) )) && ( time < nextTime ) )) {
				// Between rotations, a finished regular mission is replaced by the def queued in
				// nextMission, if one is queued. The finished mission stays stored until
				// startMission overwrites its type key. The queue entry is deleted after starting,
				// so it is used once.
				if (global::haxe.root.Reflect.hasField(currentMissions, "regular") && global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(currentMissions, "regular"), "finished", 353276786, true))) {
					object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
					object missions1 = ( (self1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self1, "missions", 1621328551, true) );
					string nextRegularMissionDefId = ( (missions1 == default(object)) ? default(string) : global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missions1, "nextMission", 164509593, true)) );
					if (nextRegularMissionDefId != default(string)) {
						_gthis.startMission(nextRegularMissionDefId, time);
						_gthis.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "missions", "nextMission"}));
					}
					
				}
				
				// Nothing else happens before the scheduled time; in particular, the timer itself
				// is not moved.
				return ;
			}
			
			string newMissionDefId = this.selectRandomMission("regular");
			// No candidate and no running mission: the timer is left unchanged, so rotation is
			// attempted again on every later call until a def qualifies.
			if (newMissionDefId == default(string)) {
				return ;
			}
			
			// A mission is present: finish it if it is still running (which releases its quest
			// cell), then remove it, which may collect an earned reward. The new pick is stored in
			// nextMission rather than started directly here.
			if (global::haxe.root.Reflect.hasField(currentMissions, "regular")) {
				if (! (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(currentMissions, "regular"), "finished", 353276786, true))) ) {
					this.finishMissionByTime("regular", time);
				}
				
				this.removeFinishedMission("regular", time);
				// nextMission is overwritten by each rotation, so at most one regular def is
				// queued at a time.
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "nextMission"}), newMissionDefId);
			}
			
			// Slot empty according to the passed currentMissions. A queued nextMission wins over
			// the fresh pick and is cleared once started; otherwise the fresh pick starts.
			if (! (global::haxe.root.Reflect.hasField(currentMissions, "regular")) ) {
				object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object missions1 = ( (self1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self1, "missions", 1621328551, true) );
				string nextRegularMissionDefId = ( (missions1 == default(object)) ? default(string) : global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missions1, "nextMission", 164509593, true)) );
				if (nextRegularMissionDefId != default(string)) {
					_gthis.startMission(nextRegularMissionDefId, time);
					_gthis.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "missions", "nextMission"}));
				}
				else {
					_gthis.startMission(newMissionDefId, time);
				}
				
			}
			
			object self2 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object __temp_odecpref113 = ( (self2 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self2, "tzOffset", 1357535673, true) );
			// A missing tzOffset counts as 0, which places period boundaries at whole multiples of
			// 8.64e+07.
			double tzOffset = ( (__temp_odecpref113 != default(object)) ? (global::haxe.lang.Runtime.toDouble(__temp_odecpref113)) : (((double) (0) )) );
			// The next rotation is the next 8.64e+07-wide period boundary, counted with a shift of
			// tzOffset and rounded to a whole number. Example: time 100,000,000 and tzOffset
			// 10,000,000 give 110,000,000 − 23,600,000 − 10,000,000 = 76,400,000, plus 86,400,000,
			// which is 162,800,000. The timer is also set on forced and empty-slot runs.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "nextRegularMissionTime"}), ((object) ((System.Math.Floor(time + tzOffset - (time + tzOffset) % 8.64e+07 - tzOffset + 0.5) + 8.64e+07)) ));
		}
		
		
		/// <summary>
		/// Replaces the temporary mission when the temporary-missions restriction passes and time
		/// has reached nextTemporaryMissionTime, or when forceUpdate is truthy. It removes the
		/// current temporary mission, collecting an earned reward, and starts a fresh pick. If the
		/// started def has no duration, startMission does not move the timer, so the mission is
		/// replaced again on the next call.
		/// </summary>
		public virtual   void updateTemporaryMission(double time, object currentMissions, object forceUpdate)
		{
			if (! (this.checkTemporaryMissionsEnabled()) ) {
				return ;
			}
			
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			// A missing missions object, or a missing nextTemporaryMissionTime, throws once
			// temporary missions are enabled.
			object __temp_odecpref114 = ( (missions == default(object)) ? default(object) : ((object) (global::haxe.lang.Runtime.getField_f(missions, "nextTemporaryMissionTime", 52826363, true)) ) );
			double nextTime = 0;
			if (__temp_odecpref114 != null) {
				nextTime = global::haxe.lang.Runtime.toDouble(__temp_odecpref114);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:180: characters 40-106)");
			}
			
			if (( ! (( ( ( forceUpdate != default(object) ) ) && global::haxe.lang.Runtime.toBool(forceUpdate) )) && ( time < nextTime ) )) {
				return ;
			}
			
			// selectRandomMission excludes the running temporary def, so a different def is chosen
			// whenever one qualifies. Otherwise the same def restarts with fresh quests.
			string newMissionDefId = this.selectRandomMission("temporary");
			if (newMissionDefId == default(string)) {
				return ;
			}
			
			// The existing mission is removed before the new one is stored; removal pushes a
			// CompleteMission event whether or not its quests were done.
			if (global::haxe.root.Reflect.field(currentMissions, "temporary") != default(object)) {
				this.removeFinishedMission("temporary", time);
			}
			
			if (newMissionDefId != default(string)) {
				this.startMission(newMissionDefId, time);
			}
			
		}
		
		
		/// <summary>
		/// Builds the quest state for one stage and one reputation type. It finds the quest def
		/// named by the stage's quests[reputationType] entry and takes the first level band
		/// containing the player's level. It then draws a reward def level that defines a reward
		/// type, prepares the concrete reward, and returns the state. The state holds defId,
		/// condition, the required count for that reward type, count 0, reward, skipCost,
		/// difficulty (the reward type), endBlock, time and a false flag. Throws when defs offer no
		/// fitting quest level, reward level or count.
		/// </summary>
		public virtual   object getStageQuest(string missionDefId, object missionStageDef, string reputationType, double time)
		{
			// questType is the stage's entry for this reputation type. It carries defId, an
			// optional reward map and an optional reputationReward, the last of which startMission
			// reads.
			object questType = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(missionStageDef, "quests", 1330633297, true), reputationType);
			global::haxe.root.Array availableQuests = new global::haxe.root.Array(new object[]{});
			object questDefs = this.context.defs._get(new global::haxe.root.Array(new object[]{"missionQuests"}));
			object questDef = global::haxe.root.Reflect.field(questDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(questType, "defId", 1461859584, true)));
			int curLvl = this.context.modules.player.getCurrentLevel();
			{
				int _g = 0;
				int _g1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(questDef, "levels", 609205871, true)) ).length;
				while (( _g < _g1 )) {
					object qlvl = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(questDef, "levels", 609205871, true)) ).__get(_g);
					_g++;
					// Inclusive band: minLevel ≤ level ≤ maxLevel. Only the first matching band is
					// taken (break), so availableQuests ends up with at most one entry.
					if (( ( curLvl >= ((int) (global::haxe.lang.Runtime.getField_f(qlvl, "minLevel", 1771733650, true)) ) ) && ( curLvl <= ((int) (global::haxe.lang.Runtime.getField_f(qlvl, "maxLevel", 478177344, true)) ) ) )) {
						object skipCost = global::haxe.lang.Runtime.getField(qlvl, "skipCost", 941206636, true);
						object quest = default(object);
						string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(questType, "defId", 1461859584, true));
						object counts = global::haxe.lang.Runtime.getField(qlvl, "counts", 1282994372, true);
						// The candidate holds the quest def id, the band's counts map (keyed by
						// reward type, giving the required count) and skipCost, which is 0 when
						// the band has none.
						quest = new global::haxe.lang.DynamicObject(new int[]{378472541, 1282994372}, new object[]{defId, counts}, new int[]{941206636}, new double[]{( (skipCost != default(object)) ? (global::haxe.lang.Runtime.toInt(skipCost)) : (((int) (0) )) )});
						availableQuests.push(quest);
						break;
					}
					
				}
				
			}
			
			// No band covers the player's level: the error text names the mission, the quest type
			// and the level.
			if (availableQuests.length == 0) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Для миссии ", missionDefId), " нет подходящих уровней квестов для выбора в типе квестов "), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(questType, "defId", 1461859584, true))), " для уровня игрока "), global::haxe.lang.Runtime.toString(((object) (curLvl) ))), ", проверьте дефы Квестов!"));
			}
			
			// Weighted pick over the candidates, with a callback object that captures questDefs;
			// with a single candidate that candidate is returned.
			object missionQuest = this.context.modules.random.weightedRandom(availableQuests, new global::evtedor.modules.MissionsModule_getStageQuest_220__Fun(questDefs));
			string rewardType = default(string);
			object rewardDefs = this.context.defs._get(new global::haxe.root.Array(new object[]{"missionQuestRewards"}));
			object availableRewards = default(object);
			// Reward mode flag. It is true when questType has no reward map or an empty one, so
			// that any reward def may serve. It is false when the map names one specific reward
			// def.
			bool __temp_iftmp184 = false;
			if (( global::haxe.lang.Runtime.getField(questType, "reward", 186260335, true) != default(object) )) {
				object questTypeReward = global::haxe.lang.Runtime.getField(questType, "reward", 186260335, true);
				object __temp_odecpref115 = default(object);
				if (questTypeReward == default(object)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:236: characters 47-76)");
				}
				
				__temp_odecpref115 = questTypeReward;
				__temp_iftmp184 = (global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(__temp_odecpref115).length == 0);
			}
			else {
				__temp_iftmp184 = true;
			}
			
			if (__temp_iftmp184) {
				global::evtedor.modules.RandomModule x = this.context.modules.random;
				global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(missionQuest, "counts", 1282994372, true));
				int _g1 = _g.length;
				// Uniform pick of a reward type from the quest's counts keys. random() times the
				// key count is truncated to an index. Example: 3 keys and random() 0.7 give index
				// 2.
				rewardType = global::haxe.lang.Runtime.toString(_g.__get(((int) ((x.random() * _g1)) )));
				// Every reward def is a candidate; a copy is iterated, while the final lookup
				// below reads the original rewardDefs.
				availableRewards = global::evtedor.core.CopyObject.copyObjectDynamic(rewardDefs);
			}
			else {
				object questTypeReward = global::haxe.lang.Runtime.getField(questType, "reward", 186260335, true);
				if (questTypeReward == default(object)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:243: characters 27-56)");
				}
				
				// Only the first key of the reward map is used. Its key names the reward def and
				// its value is the reward type. Example: {r5: T} limits candidates to reward def
				// r5 and sets rewardType to T.
				string curQuestReward = global::haxe.lang.Runtime.toString(global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(questTypeReward).__get(0));
				rewardType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(questTypeReward, curQuestReward));
				availableRewards = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				global::haxe.root.Reflect.setField(availableRewards, curQuestReward, global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.root.Reflect.field(rewardDefs, curQuestReward)));
			}
			
			// Collects every (reward def id, level index) pair whose level band contains the
			// player's level and defines rewardType. There is no break, so several bands and
			// several reward defs can all compete in the weighted pick.
			global::haxe.root.Array rewardTypeDefs = new global::haxe.root.Array(new object[]{});
			{
				int _g = 0;
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(availableRewards);
				while (( _g < _g1.length )) {
					string availableRewardDefId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					_g++;
					object availableReward = global::haxe.root.Reflect.field(availableRewards, availableRewardDefId);
					{
						int _g2 = 0;
						int _g3 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(availableReward, "levels", 609205871, true)) ).length;
						while (( _g2 < _g3 )) {
							int i = _g2++;
							object levelDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(availableReward, "levels", 609205871, true)) ).__get(i);
							if (( ( curLvl >= ((int) (global::haxe.lang.Runtime.getField_f(levelDef, "minLevel", 1771733650, true)) ) ) && ( curLvl <= ((int) (global::haxe.lang.Runtime.getField_f(levelDef, "maxLevel", 478177344, true)) ) ) )) {
								object targetRewardTypeDef = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(levelDef, "rewards", 733865508, true), rewardType);
								if (targetRewardTypeDef == default(object)) {
									continue;
								}
								
								// The reward variant is the first field of the reward entry. Only
								// chest, heroPart and resource are accepted; anything else throws
								// before the pair is added.
								switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(targetRewardTypeDef).__get(0)))
								{
									case "chest":
									case "heroPart":
									case "resource":
									{
										break;
									}
									
									default:
									{
										throw global::haxe.lang.HaxeException.wrap("invalid choice");
									}
									
								}
								
								// Stores the reward def id and the index of its level band so the
								// exact entry can be looked up again after the weighted pick.
								rewardTypeDefs.push(new global::haxe.lang.DynamicObject(new int[]{443241770}, new object[]{availableRewardDefId}, new int[]{497972974}, new double[]{((double) (i) )}));
							}
							
						}
						
					}
					
				}
				
			}
			
			// No reward level fits the player's level for this reward type: the error names the
			// mission, the quest and the level.
			if (rewardTypeDefs.length == 0) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Для миссии ", missionDefId), " нет подходящих наград для квеста "), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missionQuest, "questId", 378472541, true))), " для уровня игрока "), global::haxe.lang.Runtime.toString(((object) (curLvl) ))), ", проверьте дефы Миссий и Наград за Квесты!"));
			}
			
			// Weighted pick over the reward level pairs, with a callback object that captures
			// rewardDefs.
			object questReward = this.context.modules.random.weightedRandom(rewardTypeDefs, new global::evtedor.modules.MissionsModule_getStageQuest_296__Fun(rewardDefs));
			// Resolves the pick back to
			// rewardDefs[rewardId].levels[levelIndex].rewards[rewardType], the raw reward entry
			// that prepareMissionQuestReward turns into a concrete reward.
			object reward = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(rewardDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(questReward, "rewardId", 443241770, true))), "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(questReward, "levelIndex", 497972974, true)) )), "rewards", 733865508, true), rewardType);
			// The chosen quest level must give a required count for rewardType. If the map-named
			// reward type is missing from counts, this throws.
			if (! (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(missionQuest, "counts", 1282994372, true), rewardType)) ) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Для миссии ", missionDefId), " для уровня игрока "), global::haxe.lang.Runtime.toString(((object) (curLvl) ))), " нет подходящих условий для квеста "), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missionQuest, "questId", 378472541, true))), ", co сложностью "), rewardType), " проверьте дефы Квестов и Наград за них!"));
			}
			
			string defId1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(questType, "defId", 1461859584, true));
			object condition = global::haxe.lang.Runtime.getField(questDef, "condition", 2083776923, true);
			object count = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(missionQuest, "counts", 1282994372, true), rewardType);
			object skipCost1 = global::haxe.lang.Runtime.getField_f(missionQuest, "skipCost", 941206636, true);
			// Concretises the reward now, for example by drawing a heroPart amount, so the amount
			// is fixed when the mission starts rather than when it is collected.
			object reward1 = this.prepareMissionQuestReward(reward);
			object __temp_odecpref116 = global::haxe.lang.Runtime.getField(missionStageDef, "endBlock", 855246706, true);
			// endBlock is true only when the stage def has a truthy endBlock; a missing value
			// reads as false.
			object _hx_o = new global::haxe.lang.DynamicObject(new int[]{52939504, 186260335, 855246706, 941206636, 1200508475, 1280345467, 1461859584, 2083776923}, new object[]{count, reward1, ( ( ( __temp_odecpref116 != default(object) ) ) && global::haxe.lang.Runtime.toBool(__temp_odecpref116) ), skipCost1, rewardType, false, defId1, condition}, new int[]{1248019663, 1291635725}, new double[]{((double) (0) ), time});
			return ((object) (_hx_o) );
		}
		
		
		/// <summary>
		/// Creates a fresh mission state from defs.missions[missionDefId] and stores it under the
		/// def's type key, replacing any mission already there. Each stage in queue gets quest
		/// states for whichever of force and loyality it lists, each a copy of getStageQuest's
		/// result. The mission starts unfinished at stage index -1, meaning no stage quest is
		/// chosen yet. A def with duration gets endTime, and a temporary def also sets
		/// nextTemporaryMissionTime.
		/// </summary>
		public virtual   void startMission(string missionDefId, double time)
		{
			global::evtedor.modules.MissionsModule _gthis = this;
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("startMission ", missionDefId), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"startMission", "evtedor.modules.MissionsModule", "MissionsModule.hx"}, new int[]{1981972957}, new double[]{((double) (321) )}));
			object missionDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"missions", missionDefId}));
			// An unknown def id throws before anything is stored.
			if (missionDef == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:322: characters 26-73)");
			}
			
			global::haxe.root.Array questStates = new global::haxe.root.Array();
			{
				int _g = 0;
				int _g1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).length;
				while (( _g < _g1 )) {
					int i = _g++;
					object q = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
					// Only the force and loyality reputation types are built; other keys in a
					// stage's quests map are ignored.
					if (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).__get(i), "quests", 1330633297, true), "force") != default(object)) {
						object force = this.getStageQuest(missionDefId, ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).__get(i), "force", time);
						if (force != default(object)) {
							object copyForce = global::evtedor.core.CopyObject.copyObjectDynamic(force);
							// reputationReward comes from the stage def's entry, not from the
							// quest def. It is stored as an int on the copied state, and
							// collectMissionQuestReward later grants it as reputation of the
							// chosen type.
							if (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).__get(i), "quests", 1330633297, true), "force"), "reputationReward", 940830856, true) != default(object)) {
								object __temp_odecpref117 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).__get(i), "quests", 1330633297, true), "force"), "reputationReward", 940830856, true);
								int __temp_rightTarget187 = default(int);
								if (__temp_odecpref117 == null) {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:335: characters 55-131)");
								}
								
								__temp_rightTarget187 = global::haxe.lang.Runtime.toInt(__temp_odecpref117);
								global::haxe.lang.Runtime.setField(copyForce, "reputationReward", 940830856, ((object) (__temp_rightTarget187) ));
							}
							
							global::haxe.root.Reflect.setField(q, "force", copyForce);
						}
						
					}
					
					if (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).__get(i), "quests", 1330633297, true), "loyality") != default(object)) {
						object loyality = this.getStageQuest(missionDefId, ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).__get(i), "loyality", time);
						if (loyality != default(object)) {
							object copyLoyality = global::evtedor.core.CopyObject.copyObjectDynamic(loyality);
							if (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).__get(i), "quests", 1330633297, true), "loyality"), "reputationReward", 940830856, true) != default(object)) {
								object __temp_odecpref118 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).__get(i), "quests", 1330633297, true), "loyality"), "reputationReward", 940830856, true);
								int __temp_rightTarget188 = default(int);
								if (__temp_odecpref118 == null) {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:347: characters 58-137)");
								}
								
								__temp_rightTarget188 = global::haxe.lang.Runtime.toInt(__temp_odecpref118);
								global::haxe.lang.Runtime.setField(copyLoyality, "reputationReward", 940830856, ((object) (__temp_rightTarget188) ));
							}
							
							global::haxe.root.Reflect.setField(q, "loyality", copyLoyality);
						}
						
					}
					
					// A stage listing neither type still pushes an empty object, so questStates
					// indexes stay aligned with queue indexes.
					questStates.push(q);
				}
				
			}
			
			// The new mission is unfinished, carries the def id and its stage quest states, and
			// has stage index -1.
			object newMission = new global::haxe.lang.DynamicObject(new int[]{353276786, 1097330372, 1280345467, 1461859584}, new object[]{false, questStates, false, missionDefId}, new int[]{1754951949}, new double[]{-1});
			object duration = global::haxe.lang.Runtime.getField(missionDef, "duration", 344854356, true);
			if (duration != default(object)) {
				double durationSeconds = global::haxe.lang.Runtime.toDouble(duration);
				double startTime = time;
				// Events end relative to the def's startTime rather than now. Example: startTime
				// 1000, duration 500 and a start at time 1200 give endTime 1500. A regular def
				// with the same duration started at 1200 ends at 1700.
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missionDef, "type", 1292432058, true)) == "event" )) {
					object missionStartTime = global::haxe.lang.Runtime.getField(missionDef, "startTime", 99632527, true);
					if (missionStartTime != default(object)) {
						startTime = global::haxe.lang.Runtime.toDouble(missionStartTime);
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:367: characters 29-56)");
					}
					
				}
				
				global::haxe.lang.Runtime.setField(newMission, "endTime", 790726024, ((object) ((startTime + durationSeconds)) ));
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missionDef, "type", 1292432058, true)) == "temporary" )) {
					double replaceDelay = global::haxe.lang.Runtime.toDouble(_gthis.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "replaceTemporaryMissionDelay"})));
					// A temporary mission's duration must be strictly shorter than
					// replaceTemporaryMissionDelay. Otherwise this throws before the timer or the
					// mission is stored.
					if (( durationSeconds >= replaceDelay )) {
						throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("replaceTemporaryMissionDelay ", global::haxe.lang.Runtime.toString(((object) (replaceDelay) ))), " должен быть ДОЛЬШЕ длительности миссии "), global::haxe.lang.Runtime.toString(((object) (durationSeconds) ))), ", Проверьте дефы!"));
					}
					
					// The next replacement is measured from now, not from endTime. Example: time
					// 0, delay 600 and duration 300 mean the mission ends at 300 and is replaced
					// at 600.
					_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "nextTemporaryMissionTime"}), ((object) ((time + replaceDelay)) ));
				}
				
			}
			
			// Storing under the type key overwrites any mission of that type, finished or not,
			// without collecting its reward.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missionDef, "type", 1292432058, true))}), newMission);
			// seen is reset after the mission is stored; startStageQuest and stage advancement
			// reset it the same way.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missionDef, "type", 1292432058, true)), "seen"}), ((object) (false) ));
		}
		
		
		/// <summary>
		/// Completes the current stage quest of the mission under missionType for a price. It
		/// spends calculateSkipCost(missionType) of the real resource, sets the quest's count to
		/// its requiredCount and releases its map cell. A stage must already be chosen; the reward
		/// still has to be taken with collectMissionQuestReward.
		/// </summary>
		public virtual   void skipStageQuest(string missionType)
		{
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object currentMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
			object mission = ( (currentMissions == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions, missionType) );
			object curMission = default(object);
			if (mission == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:384: characters 28-98)");
			}
			
			curMission = mission;
			// A mission whose def is gone is deleted, and the call returns without charging
			// anything.
			if (this.context.defs._get(new global::haxe.root.Array(new object[]{"missions", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true))})) == default(object)) {
				this.deleteUnexistantMission(missionType, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true)));
				return ;
			}
			
			object curStage = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission, "questStates", 1097330372, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
			string repType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
			object curQuestType1;
			// No reputation type chosen means no active stage quest, which throws.
			if (( repType == default(string) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:391: characters 90-136)");
			}
			else {
				object curQuestType = global::haxe.root.Reflect.field(curStage, repType);
				curQuestType1 = curQuestType;
			}
			
			// The price is computed and spent before the state changes. If spendResources throws,
			// the quest count is left as it was.
			int price = this.calculateSkipCost(missionType);
			global::evtedor.ResourceChangeReason reason = global::evtedor.ResourceChangeReason.SkipMissionQuest(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curQuestType1, "defId", 1461859584, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curQuestType1, "difficulty", 1200508475, true)), ((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
			this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (price) )), reason, ((object) (false) ), default(object));
			// The mission is read again after spending, and questStates is copied, so the changed
			// count is written back whole through _set.
			object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions1 = ( (self1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self1, "missions", 1621328551, true) );
			object currentMissions1 = ( (missions1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions1, "currentMissions", 888486912, true) );
			object mission1 = ( (currentMissions1 == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions1, missionType) );
			object curMission1 = default(object);
			if (mission1 == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:399: characters 45-115)");
			}
			
			curMission1 = mission1;
			global::haxe.root.Array questStates = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission1, "questStates", 1097330372, true)) ))) );
			object curStage1 = questStates.__get(((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
			string repType1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
			object curQuestType2;
			if (( repType1 == default(string) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:400: characters 60-106)");
			}
			else {
				object curQuestType = global::haxe.root.Reflect.field(curStage1, repType1);
				curQuestType2 = curQuestType;
			}
			
			// Progress jumps straight to the requirement, which lets
			// processQuestsCompleteConditions skip this quest and lets collectMissionQuestReward
			// pay it out.
			global::haxe.lang.Runtime.setField_f(curQuestType2, "count", 1248019663, ((double) (((int) (global::haxe.lang.Runtime.getField_f(curQuestType1, "requiredCount", 52939504, true)) )) ));
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "questStates"}), questStates);
			// Releases the quest's map cell, if it has one, now that the quest counts as done.
			this.checkConnectedQuestCell(missionType, true);
		}
		
		
		/// <summary>
		/// Returns the price, at least 1, of skipping the current stage quest of the mission under
		/// missionType. For captureResource conditions it prices the missing amount through
		/// resourceExchange and scales it by skipMissionCostCoef. For other conditions it
		/// multiplies the missing count by the quest's skipCost, or by the first level band's
		/// skipCost when the quest's value is 0 or absent.
		/// </summary>
		public virtual   int calculateSkipCost(string missionType)
		{
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object currentMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
			object mission = ( (currentMissions == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions, missionType) );
			object curMission = default(object);
			if (mission == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:408: characters 28-98)");
			}
			
			curMission = mission;
			object curStage = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission, "questStates", 1097330372, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
			string repType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
			object curQuestType;
			if (( repType == default(string) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:409: characters 90-136)");
			}
			else {
				object curQuestType1 = global::haxe.root.Reflect.field(curStage, repType);
				curQuestType = curQuestType1;
			}
			
			int skipCost = 0;
			// What remains to be done. Example: requiredCount 10 and count 7 give 3.
			int count = ((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "requiredCount", 52939504, true)) ) - ((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "count", 1248019663, true)) );
			object macroDef = global::haxe.root.Reflect.field(this.context.defs._get(new global::haxe.root.Array(new object[]{"missionQuests"})), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curQuestType, "defId", 1461859584, true)));
			int resultSkipCost = 0;
			object condition = global::haxe.lang.Runtime.getField(macroDef, "condition", 2083776923, true);
			// The condition variant is its first field; only captureResource takes the
			// exchange-based path.
			if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(condition).__get(0)) == "captureResource" )) {
				string macroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "captureResource", 1548803956, true));
				double skipMissionCostCoef = global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "skipMissionCostCoef"})));
				// The resource id is the condition's captureResource value. The exchange total is
				// truncated to int, scaled, and rounded half up. Example: total 40 and coef 1.5
				// give (int)(60 + 0.5) = 60; total 41 gives (int)(61.5 + 0.5) = 62.
				resultSkipCost = ( (int) (( (((int) (global::haxe.lang.Runtime.getField_f(this.context.modules.resourceExchange.getResourcesCost(global::haxe.root._DynamicObject.DynamicObject_Impl_.make(macroId, ((object) (count) )), "default"), "total", 338842564, true)) ) * skipMissionCostCoef) + 0.5) )) ;
			}
			else {
				object __temp_odecpref120 = global::haxe.lang.Runtime.getField(curQuestType, "skipCost", 941206636, true);
				skipCost = global::haxe.lang.Runtime.toInt(global::evtedor.core.CopyObject.copyObjectDynamic(((object) (((__temp_odecpref120 != default(object)) ? (global::haxe.lang.Runtime.toInt(__temp_odecpref120)) : (((int) (0) )))) )));
				// The fallback reads levels[0] of the quest def whatever the player's level, and
				// throws if that band has no skipCost.
				if (( skipCost == 0 )) {
					object __temp_odecpref121 = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(macroDef, "levels", 609205871, true)) ).__get(0), "skipCost", 941206636, true);
					int __temp_rightTarget189 = default(int);
					if (__temp_odecpref121 == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:429: characters 47-81)");
					}
					
					__temp_rightTarget189 = global::haxe.lang.Runtime.toInt(__temp_odecpref121);
					skipCost = global::haxe.lang.Runtime.toInt(global::evtedor.core.CopyObject.copyObjectDynamic(((object) (__temp_rightTarget189) )));
				}
				
				// Example: skipCost 5 with 3 still missing gives 15.
				resultSkipCost = ((int) ((skipCost * count)) );
			}
			
			// Floor of 1: a quest already at or past its requirement, which computes to 0 or less,
			// still costs 1.
			return ((int) (System.Math.Max(((double) (resultSkipCost) ), ((double) (1) ))) );
		}
		
		
		/// <summary>
		/// Chooses which reputation-type quest the player pursues in the current stage. On the
		/// first call the stage index moves from -1 to 0. Later calls keep the index that
		/// collectMissionQuestReward advanced. It stores the reputation type, lets
		/// checkCurrentQuestCondition bind a map cell for mission captureCell quests, and resets
		/// seen.
		/// </summary>
		public virtual   void startStageQuest(string missionType, string reputationType, double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object currentMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
			object mission = ( (currentMissions == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions, missionType) );
			object curMission = default(object);
			if (mission == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:440: characters 30-100)");
			}
			
			curMission = mission;
			// A mission whose def is gone is deleted, and the call returns without choosing a
			// stage.
			if (this.context.defs._get(new global::haxe.root.Array(new object[]{"missions", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true))})) == default(object)) {
				this.deleteUnexistantMission(missionType, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true)));
				return ;
			}
			
			// Only the initial -1 is replaced. Later stages already have their index, set by
			// collectMissionQuestReward.
			if (( ((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ) == -1 )) {
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "currentStageIndex"}), ((object) (0) ));
			}
			
			// Stored before checkCurrentQuestCondition runs, because that method reads the
			// reputation type back from storage to find the quest.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "currentStageReputationType"}), reputationType);
			this.checkCurrentQuestCondition(missionType, time);
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "seen"}), ((object) (false) ));
		}
		
		
		/// <summary>
		/// For a current quest whose def condition is captureCell with type mission, asks globalMap
		/// to spawn a mission NPC. Cells held by the other current missions are excluded. The quest
		/// state's condition is then replaced with a captureCell holding the returned cell id.
		/// Quests with any other condition keep the condition copied from the def.
		/// </summary>
		public virtual   void checkCurrentQuestCondition(string missionType, double time)
		{
			global::evtedor.modules.MissionsModule _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object currentMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
			object curMissions = default(object);
			if (currentMissions == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:456: characters 31-88)");
			}
			
			curMissions = currentMissions;
			object curMission = global::haxe.root.Reflect.field(curMissions, missionType);
			object curStage = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission, "questStates", 1097330372, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
			string repType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
			object curQuestType;
			if (( repType == default(string) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:458: characters 90-136)");
			}
			else {
				object curQuestType1 = global::haxe.root.Reflect.field(curStage, repType);
				curQuestType = curQuestType1;
			}
			
			object curQuestDef = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.context.defs._get(new global::haxe.root.Array(new object[]{"missionQuests"})), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curQuestType, "defId", 1461859584, true))), "condition", 2083776923, true);
			if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(curQuestDef).__get(0)) == "captureCell" )) {
				string mapCondition = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(curQuestDef, "captureCell", 1354881352, true), "type", 1292432058, true));
				if (( ( mapCondition != default(string) ) && ( mapCondition == "mission" ) )) {
					// Cells bound to the other current missions are passed as exclusions so that
					// two missions are not given the same cell.
					global::haxe.root.Array excludedIds = _gthis.getOtherMissionsUsedCellIds(missionType);
					object __temp_odecpref122 = default(object);
					object __temp_odecpref123 = default(object);
					string _hx_local_22 = _gthis.context.modules.globalMap.spawnMissionNpc(time, excludedIds);
					// The new condition has captureCell with only the cell id in place of the
					// def's type form; checkConnectedQuestCell later reads that id back.
					__temp_odecpref123 = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{_hx_local_22}, new int[]{}, new double[]{});
					__temp_odecpref122 = new global::haxe.lang.DynamicObject(new int[]{1354881352}, new object[]{__temp_odecpref123}, new int[]{}, new double[]{});
					object cell = __temp_odecpref122;
					object self1 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
					object missions1 = ( (self1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self1, "missions", 1621328551, true) );
					object currentMissions1 = ( (missions1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions1, "currentMissions", 888486912, true) );
					object mission1 = ( (currentMissions1 == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions1, missionType) );
					object curMission1 = default(object);
					if (mission1 == default(object)) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:479: characters 65-135)");
					}
					
					curMission1 = mission1;
					// Re-reads the mission after the spawn call and copies questStates, so the new
					// condition is written back as a whole array.
					global::haxe.root.Array questStates = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission1, "questStates", 1097330372, true)) ))) );
					object curStage1 = questStates.__get(((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
					string repType1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
					object curQuestType2;
					if (( repType1 == default(string) )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:480: characters 80-126)");
					}
					else {
						object curQuestType1 = global::haxe.root.Reflect.field(curStage1, repType1);
						curQuestType2 = curQuestType1;
					}
					
					global::haxe.lang.Runtime.setField(curQuestType2, "condition", 2083776923, cell);
					// After this write, the quest state's condition differs from its def, and
					// processQuestsCompleteConditions feeds this id-bearing form to the processor.
					_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "questStates"}), questStates);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Lists the map cell ids bound to the active quests of every current mission except
		/// missionType. It calls checkConnectedQuestCell with remove false, so nothing is written.
		/// Missions without an active mission-cell quest add nothing, and duplicate ids are kept.
		/// </summary>
		public virtual   global::haxe.root.Array getOtherMissionsUsedCellIds(string missionType)
		{
			global::haxe.root.Array busyCellsId = new global::haxe.root.Array();
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object currentMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
			object curMissions = default(object);
			if (currentMissions == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:492: characters 31-88)");
			}
			
			curMissions = currentMissions;
			{
				int _g = 0;
				// Throws above when there are no current missions at all. With only missionType
				// present, the result is an empty array.
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(curMissions);
				while (( _g < _g1.length )) {
					string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					_g++;
					if (( key != missionType )) {
						string cellId = this.checkConnectedQuestCell(key, false);
						if (cellId != default(string)) {
							busyCellsId.push(cellId);
						}
						
					}
					
				}
				
			}
			
			return busyCellsId;
		}
		
		
		/// <summary>
		/// Turns a reward def entry into the concrete reward stored on a quest state. chest and
		/// resource keep their values, heroPart draws an amount from min to max inclusive, and any
		/// other first field throws.
		/// </summary>
		public virtual   object prepareMissionQuestReward(object rewardDef)
		{
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(rewardDef).__get(0)))
			{
				case "chest":
				{
					string chest = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewardDef, "chest", 1169598145, true));
					return new global::haxe.lang.DynamicObject(new int[]{1169598145}, new object[]{chest}, new int[]{}, new double[]{});
				}
				
				case "heroPart":
				{
					object heroPart = global::haxe.lang.Runtime.getField(rewardDef, "heroPart", 1472908557, true);
					int min = ((int) (global::haxe.lang.Runtime.getField_f(heroPart, "min", 5443986, true)) );
					int max = ((int) (global::haxe.lang.Runtime.getField_f(heroPart, "max", 5442212, true)) );
					object heroPart1 = default(object);
					string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroPart, "defId", 1461859584, true));
					// Example: min 2, max 5 and random() 0.6 give 2 + (int)(0.6 × 4) = 4. With
					// random() below 1 the result stays within 2 to 5.
					int amount = ((int) ((min + ((int) ((this.context.modules.random.random() * (max - min + 1))) ))) );
					heroPart1 = new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{defId}, new int[]{1426264536}, new double[]{((double) (amount) )});
					return new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{heroPart1}, new int[]{}, new double[]{});
				}
				
				case "resource":
				{
					object resource = global::haxe.lang.Runtime.getField(rewardDef, "resource", 312499406, true);
					return new global::haxe.lang.DynamicObject(new int[]{312499406}, new object[]{resource}, new int[]{}, new double[]{});
				}
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Grants the reward of the current stage quest of the mission under missionType and
		/// returns a summary of what was given. The quest must have reached requiredCount unless
		/// forceCollect is truthy, and its reward must not have been taken already. After granting,
		/// rewardReceived is set. On the last stage the mission is marked finished and completed;
		/// otherwise the stage index advances and the reputation choice is cleared.
		/// </summary>
		public virtual   object collectMissionQuestReward(string missionType, double time, object forceCollect)
		{
			global::evtedor.modules.MissionsModule _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions0 = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object currentMissions0 = ( (missions0 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions0, "currentMissions", 888486912, true) );
			object mission = ( (currentMissions0 == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions0, missionType) );
			object curMission = default(object);
			if (mission == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:518: characters 28-98)");
			}
			
			curMission = mission;
			// Unlike the other entry points, a missing def here both deletes the mission and
			// throws.
			if (this.context.defs._get(new global::haxe.root.Array(new object[]{"missions", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true))})) == default(object)) {
				this.deleteUnexistantMission(missionType, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true)));
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Несуществующая миссия ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true))));
			}
			
			string repType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
			object curStage;
			if (( repType == default(string) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:524: characters 35-81)");
			}
			else {
				object curStage1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission, "questStates", 1097330372, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
				curStage = curStage1;
			}
			
			string repType1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
			object curQuestType;
			if (( repType1 == default(string) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:525: characters 83-129)");
			}
			else {
				object curQuestType1 = global::haxe.root.Reflect.field(curStage, repType1);
				curQuestType = curQuestType1;
			}
			
			int curRequiredQuestCount = ((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "requiredCount", 52939504, true)) );
			// Example: count 7, requiredCount 10 and no forceCollect throw; forceCollect true pays
			// out anyway.
			if (( ! (( ( ( forceCollect != default(object) ) ) && global::haxe.lang.Runtime.toBool(forceCollect) )) && ( ((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "count", 1248019663, true)) ) < curRequiredQuestCount ) )) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Не выполнено условие квеста ", global::haxe.root.Std.@string(curMission)), ".currentQuestDefId (имеется: "), global::haxe.lang.Runtime.toString(((object) (((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "count", 1248019663, true)) )) ))), ", нужно "), global::haxe.lang.Runtime.toString(((object) (curRequiredQuestCount) ))), ")"));
			}
			
			object __temp_odecpref124 = global::haxe.lang.Runtime.getField(curQuestType, "rewardReceived", 1586013104, true);
			// A reward already taken throws, so a stage cannot pay out twice.
			if (( __temp_odecpref124 != default(object) ) && global::haxe.lang.Runtime.toBool(__temp_odecpref124)) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Награда за квеста ", global::haxe.root.Std.@string(curMission)), ".currentQuestDefId уже получена"));
			}
			
			// Source tag passed to the chest, hero and resource calls: type, then _id_, then def
			// id, as in regular_id_m1.
			string resultString = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(missionType, "_id_"), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true)));
			object result = default(object);
			object reward = global::haxe.lang.Runtime.getField(curQuestType, "reward", 186260335, true);
			// Dispatch on the reward's first field, matching the variants that
			// prepareMissionQuestReward produces.
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(reward).__get(0)))
			{
				case "chest":
				{
					string idChest = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(reward, "chest", 1169598145, true));
					// Adds exactly one chest of that id, tagged with the source string.
					this.context.modules.chests.addChests(idChest, time, 1, new global::haxe.lang.DynamicObject(new int[]{864337996}, new object[]{resultString}, new int[]{}, new double[]{}));
					result = new global::haxe.lang.DynamicObject(new int[]{1169598145}, new object[]{idChest}, new int[]{}, new double[]{});
					break;
				}
				
				case "heroPart":
				{
					object heroPart = global::haxe.lang.Runtime.getField(reward, "heroPart", 1472908557, true);
					object heroPartResult = this.context.modules.heroes.addHeroParts(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroPart, "defId", 1461859584, true)), ((int) (global::haxe.lang.Runtime.getField_f(heroPart, "amount", 1426264536, true)) ), new global::haxe.lang.DynamicObject(new int[]{864337996}, new object[]{resultString}, new int[]{}, new double[]{}), time);
					// The summary holds the heroes module's converted result rather than the raw
					// amount, so it reflects what addHeroParts actually produced.
					object convertedHeroParts = this.context.modules.heroes.convertAddHeroPartsResult(((object) (((int) (global::haxe.lang.Runtime.getField_f(heroPartResult, "heroId", 138734197, true)) )) ), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroPart, "defId", 1461859584, true)), heroPartResult);
					result = new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{convertedHeroParts}, new int[]{}, new double[]{});
					break;
				}
				
				case "resource":
				{
					object resource = global::haxe.lang.Runtime.getField(reward, "resource", 312499406, true);
					// Adds the resource, and the summary echoes the type and amount that were
					// added.
					this.context.modules.player.addOneResource(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resource, "type", 1292432058, true)), ((int) (global::haxe.lang.Runtime.getField_f(resource, "amount", 1426264536, true)) ), global::evtedor.ResourceChangeReason.QuestReward(resultString));
					object result1 = default(object);
					string _temp_type_1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resource, "type", 1292432058, true));
					int _temp_amount_1 = ((int) (global::haxe.lang.Runtime.getField_f(resource, "amount", 1426264536, true)) );
					result1 = new global::haxe.lang.DynamicObject(new int[]{1292432058}, new object[]{_temp_type_1}, new int[]{1426264536}, new double[]{((double) (_temp_amount_1) )});
					result = new global::haxe.lang.DynamicObject(new int[]{312499406}, new object[]{result1}, new int[]{}, new double[]{});
					break;
				}
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
			object questReputationReward = global::haxe.lang.Runtime.getField(curQuestType, "reputationReward", 940830856, true);
			// Reputation is granted in the stage's chosen reputation type, using the amount copied
			// from the stage def by startMission.
			if (questReputationReward != default(object)) {
				_gthis.context.modules.player.addReputation(global::haxe.root._DynamicObject.DynamicObject_Impl_.make(repType, ((object) (global::haxe.lang.Runtime.toInt(questReputationReward)) )), global::evtedor.ResourceChangeReason.QuestReward(resultString));
			}
			
			object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions1 = ( (self1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self1, "missions", 1621328551, true) );
			object currentMissions1 = ( (missions1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions1, "currentMissions", 888486912, true) );
			object mission1 = ( (currentMissions1 == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions1, missionType) );
			object curMission1 = default(object);
			if (mission1 == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:553: characters 45-115)");
			}
			
			curMission1 = mission1;
			// rewardReceived is written into a copy of questStates and saved before the stage
			// moves, so the flag persists even on the last stage.
			global::haxe.root.Array questStates = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission1, "questStates", 1097330372, true)) ))) );
			object curStage2 = questStates.__get(((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
			string repType2 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
			object curQuestType2;
			if (( repType2 == default(string) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:554: characters 60-106)");
			}
			else {
				object curQuestType3 = global::haxe.root.Reflect.field(curStage2, repType2);
				curQuestType2 = curQuestType3;
			}
			
			global::haxe.lang.Runtime.setField(curQuestType2, "rewardReceived", 1586013104, ((object) (true) ));
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "questStates"}), questStates);
			object missionDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"missions", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true))}));
			if (missionDef == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:557: characters 26-79)");
			}
			
			// Last-stage test: the index equals the queue length minus 1. Example: with 3 stages,
			// index 2 completes the mission and index 1 advances to 2.
			if (( ((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ) == ( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "queue", 1575652753, true)) ).length - 1 ) )) {
				object self2 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object missions = ( (self2 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self2, "missions", 1621328551, true) );
				object processedMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "processedMissions", 1344090453, true) );
				object pMissions = default(object);
				// processedMissions must exist when a mission completes; a missing object throws
				// after the reward has already been granted.
				if (processedMissions == default(object)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:560: characters 37-96)");
				}
				
				pMissions = processedMissions;
				if (global::haxe.root.Reflect.hasField(pMissions, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true)))) {
					// An existing record keeps its start-condition progress and only gains
					// isCompleted true.
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "processedMissions", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true)), "isCompleted"}), ((object) (true) ));
				}
				else {
					// No record yet: one is created with isCompleted true and empty
					// completedStartConditions, which keeps processMissionStartConditions from
					// starting this def again.
					global::haxe.root.Array __temp_expr191 = new global::haxe.root.Array(new object[]{"self", "missions", "processedMissions", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true))});
					object __temp_odecpref125 = default(object);
					object __temp_expr193 = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
					__temp_odecpref125 = new global::haxe.lang.DynamicObject(new int[]{767121473, 1187635247}, new object[]{true, __temp_expr193}, new int[]{}, new double[]{});
					this.context.storage._set(__temp_expr191, __temp_odecpref125);
				}
				
				// finished stays on the stored mission; the mission itself is removed only later,
				// by rotation or removeFinishedMission.
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "finished"}), ((object) (true) ));
				if (( missionType == "regular" )) {
					object self3 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
					object missions3 = ( (self3 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self3, "missions", 1621328551, true) );
					object currentMissions = ( (missions3 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions3, "currentMissions", 888486912, true) );
					object curMissions = default(object);
					if (currentMissions == default(object)) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:572: characters 44-101)");
					}
					
					curMissions = currentMissions;
					// Regular missions re-enter updateRegularMission right away. Before the
					// scheduled time this starts a queued nextMission; at or after it, it rotates
					// immediately.
					this.updateRegularMission(time, curMissions, default(object));
				}
				
				// FinishMission is pushed only on completion of the last stage, separately from
				// the CompleteMission pushed on removal.
				this.context.modules.commandEvents.events.push(global::evtedor.Event.FinishMission);
			}
			else {
				// Advances to the next stage and clears the reputation choice, so startStageQuest
				// must be called again before the next quest counts or can be collected.
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "currentStageIndex"}), ((object) ((((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ) + 1)) ));
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "currentStageReputationType"}));
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "seen"}), ((object) (false) ));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Marks the mission under missionType finished and releases its quest cell. Events are
		/// also removed at once, collecting an earned reward; other types stay stored until their
		/// rotation removes them.
		/// </summary>
		public virtual   void finishMissionByTime(string missionType, double time)
		{
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType, "finished"}), ((object) (true) ));
			this.checkConnectedQuestCell(missionType, true);
			if (( missionType == "event" )) {
				this.removeFinishedMission("event", time);
			}
			
		}
		
		
		/// <summary>
		/// Returns the map cell id bound to the current quest of the mission under missionType. It
		/// returns null when no stage is chosen, or when the quest is not a mission captureCell
		/// quest with an assigned id. When remove is true and no other current mission uses that
		/// cell, it writes the player's userId into globalMap openCells[id].playerId. The id is
		/// returned whether or not anything was written.
		/// </summary>
		public virtual   string checkConnectedQuestCell(string missionType, bool remove)
		{
			global::evtedor.modules.MissionsModule _gthis = this;
			string result = default(string);
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object currentMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
			object curMissions = default(object);
			if (currentMissions == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:597: characters 31-88)");
			}
			
			curMissions = currentMissions;
			object curMission = global::haxe.root.Reflect.field(curMissions, missionType);
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true)) != default(string)) {
				object curStage = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission, "questStates", 1097330372, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
				string repType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
				object curQuestType;
				if (( repType == default(string) )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:600: characters 94-140)");
				}
				else {
					object curQuestType1 = global::haxe.root.Reflect.field(curStage, repType);
					curQuestType = curQuestType1;
				}
				
				object curQuestDef = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.context.defs._get(new global::haxe.root.Array(new object[]{"missionQuests"})), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curQuestType, "defId", 1461859584, true))), "condition", 2083776923, true);
				// Only quests whose def condition is captureCell of type mission have cells bound
				// to them; every other quest returns null.
				if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(curQuestDef).__get(0)) == "captureCell" )) {
					string mapCondition = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(curQuestDef, "captureCell", 1354881352, true), "type", 1292432058, true));
					if (( ( mapCondition != default(string) ) && ( mapCondition == "mission" ) )) {
						object cell = global::haxe.lang.Runtime.getField(curQuestType, "condition", 2083776923, true);
						// Reads the quest state's own condition, which checkCurrentQuestCondition
						// replaced with an id-bearing captureCell. Before that replacement the id
						// lookup finds nothing and no cell is returned.
						if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(cell).__get(0)) == "captureCell" )) {
							string mapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(cell, "captureCell", 1354881352, true), "id", 23515, true));
							if (( mapId != default(string) )) {
								if (remove) {
									// Calls back into this method for the other missions with
									// remove false, so the recursion stops after one level.
									global::haxe.root.Array questCells = _gthis.getOtherMissionsUsedCellIds(missionType);
									bool foundSameCell = false;
									{
										int _g = 0;
										int _g1 = questCells.length;
										while (( _g < _g1 )) {
											if (( global::haxe.lang.Runtime.toString(questCells.__get(_g++)) == mapId )) {
												foundSameCell = true;
												break;
											}
											
										}
										
									}
									
									// The cell is written only when no other current mission uses
									// it. Example: regular and temporary quests both bound to cell
									// c7 leave c7 untouched while either is active.
									if (! (foundSameCell) ) {
										global::evtedor.core.DataStorage storage = _gthis.context.storage;
										object self1 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
										// The player's userId is required once a cell is written;
										// a missing one throws.
										string __temp_odecpref126 = ( (self1 == default(object)) ? default(string) : global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self1, "userId", 1106197254, true)) );
										string playerId;
										if (__temp_odecpref126 != null) {
											playerId = __temp_odecpref126;
										}
										else {
											throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:628: characters 120-159)");
										}
										
										storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", mapId, "playerId"}), playerId);
									}
									
								}
								
								result = mapId;
							}
							
						}
						
					}
					
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Deletes the mission under missionType and pushes a CompleteMission event with its def
		/// id. It returns the reward summary if a reward was collected on the way, else null. If a
		/// stage quest is active, its cell is released first. When that quest reached requiredCount
		/// without its reward taken, collectMissionQuestReward runs before the delete. The mission
		/// must exist, or this throws.
		/// </summary>
		public virtual   object removeFinishedMission(string missionType, double time)
		{
			object result = default(object);
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object currentMissions = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
			object mission = ( (currentMissions == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions, missionType) );
			object curMission = default(object);
			if (mission == default(object)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:648: characters 28-98)");
			}
			
			curMission = mission;
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true)) != default(string)) {
				this.checkConnectedQuestCell(missionType, true);
				object curStage = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission, "questStates", 1097330372, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(curMission, "currentStageIndex", 1754951949, true)) ));
				string repType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "currentStageReputationType", 857092664, true));
				object curQuestType;
				if (( repType == default(string) )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:653: characters 94-140)");
				}
				else {
					object curQuestType1 = global::haxe.root.Reflect.field(curStage, repType);
					curQuestType = curQuestType1;
				}
				
				object questRewardReceived = global::haxe.lang.Runtime.getField(curQuestType, "rewardReceived", 1586013104, true);
				// Only a fully counted quest is paid out here; partial progress is dropped with
				// the mission.
				if (( ((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "count", 1248019663, true)) ) >= ((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "requiredCount", 52939504, true)) ) )) {
					if (( ( questRewardReceived == default(object) ) || ! (global::haxe.lang.Runtime.toBool(questRewardReceived)) )) {
						result = this.collectMissionQuestReward(missionType, time, default(object));
					}
					
				}
				
			}
			
			// The def id is read before the delete, because the event below needs it.
			string missionDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curMission, "defId", 1461859584, true));
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", missionType}));
			// CompleteMission is pushed for every removal, whether or not the mission's stages
			// were done.
			this.context.modules.commandEvents.events.push(global::evtedor.Event.CompleteMission(missionDefId));
			return result;
		}
		
		
		/// <summary>
		/// Entry point for one update. Quest progress is counted before start conditions, so a
		/// quest that completes is recorded before missions are rotated or started.
		/// processMissionStartConditions runs updateMissions itself.
		/// </summary>
		public virtual   void processMissions(double time)
		{
			this.processQuestsCompleteConditions(time);
			this.processMissionStartConditions(time);
		}
		
		
		/// <summary>
		/// For each current mission with a chosen stage that is not finished, feeds the active
		/// quest's condition to the ConditionProcessor. Any change in the quest's count is stored,
		/// capped at requiredCount. A changed count releases the quest's cell, and while the quest
		/// is still short, checkCurrentQuestCondition runs again. For mission captureCell quests
		/// that spawns a new cell. Nothing happens when currentMissions is missing.
		/// </summary>
		public virtual   void processQuestsCompleteConditions(double time)
		{
			global::evtedor.modules.MissionsModule _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object missions0 = ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) );
			object __temp_odecpref127 = ( (missions0 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions0, "currentMissions", 888486912, true) );
			if (__temp_odecpref127 != null) {
				object curMissions = __temp_odecpref127;
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(curMissions);
					while (( _g < _g1.length )) {
						string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						_g++;
						object cMissionType = global::haxe.root.Reflect.field(curMissions, key);
						// A mission still at stage index -1 has no reputation type and is skipped,
						// as are finished missions.
						if (( ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cMissionType, "currentStageReputationType", 857092664, true)) != default(string) ) && ! (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(cMissionType, "finished", 353276786, true))) )) {
							object curStage = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(cMissionType, "questStates", 1097330372, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(cMissionType, "currentStageIndex", 1754951949, true)) ));
							string repType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cMissionType, "currentStageReputationType", 857092664, true));
							object curQuestType;
							if (( repType == default(string) )) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:677: characters 102-148)");
							}
							else {
								object curQuestType1 = global::haxe.root.Reflect.field(curStage, repType);
								curQuestType = curQuestType1;
							}
							
							// The one-element array lets the callback object change the count in
							// place; its value after processCondition returns is the new progress.
							int[] curCount = new int[]{((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "count", 1248019663, true)) )};
							int requiredCount = ((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "requiredCount", 52939504, true)) );
							// Already at the requirement, for example after a skip: the condition
							// is not evaluated again.
							if (( curCount[0] >= requiredCount )) {
								continue;
							}
							
							_gthis.conditions.processCondition(global::haxe.lang.Runtime.getField(curQuestType, "condition", 2083776923, true), new global::evtedor.modules.MissionsModule_processQuestsCompleteConditions_685__Fun(curCount));
							// Cap at the requirement. Example: requiredCount 10 and a reported 12
							// store 10.
							if (( curCount[0] > requiredCount )) {
								curCount[0] = ((int) (requiredCount) );
							}
							
							// Storage is written only when the count actually changed, so a
							// condition with no progress causes no write and no cell change.
							if (curCount[0] != ((int) (global::haxe.lang.Runtime.getField_f(curQuestType, "count", 1248019663, true)) )) {
								object self1 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
								object missions = ( (self1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self1, "missions", 1621328551, true) );
								object currentMissions1 = ( (missions == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions, "currentMissions", 888486912, true) );
								object mission = ( (currentMissions1 == default(object)) ? default(object) : global::haxe.root.Reflect.field(currentMissions1, key) );
								object curMission;
								if (mission == default(object)) {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:703: characters 61-131)");
								}
								
								curMission = mission;
								global::haxe.root.Array questStates = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curMission, "questStates", 1097330372, true)) ))) );
								object curStage1 = questStates.__get(((int) (global::haxe.lang.Runtime.getField_f(cMissionType, "currentStageIndex", 1754951949, true)) ));
								string repType1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cMissionType, "currentStageReputationType", 857092664, true));
								object curQuestType2;
								if (( repType1 == default(string) )) {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:704: characters 76-122)");
								}
								else {
									object curQuestType1 = global::haxe.root.Reflect.field(curStage1, repType1);
									curQuestType2 = curQuestType1;
								}
								
								global::haxe.lang.Runtime.setField_f(curQuestType2, "count", 1248019663, ((double) (curCount[0]) ));
								_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "currentMissions", key, "questStates"}), questStates);
								// Runs on any change, not just on completion, so the current cell
								// is released after each step of progress.
								_gthis.checkConnectedQuestCell(key, true);
								if (( curCount[0] < requiredCount )) {
									// Still short: a mission captureCell quest is given a freshly
									// spawned cell, excluding cells held by the other missions.
									_gthis.checkCurrentQuestCondition(key, time);
								}
								
							}
							
						}
						
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Temporary missions are enabled by the restriction stored in
		/// commonVariables.enableTemporaryMissionsRestriction, evaluated for this player.
		/// </summary>
		public virtual   bool checkTemporaryMissionsEnabled()
		{
			object restriction = this.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "enableTemporaryMissionsRestriction"}));
			return this.context.modules.restrictions.areRestrictionsMet(restriction);
		}
		
		
		/// <summary>
		/// When self.missions exists, runs updateMissions and then walks every mission def in
		/// orderedKeys order. It skips defs already running under their type, defs marked completed
		/// in processedMissions and defs without startConditions. For the rest it evaluates each
		/// start condition, saves positive progress by condition index in
		/// processedMissions[key].completedStartConditions, and starts the mission once every
		/// condition has an entry and its restriction passes.
		/// </summary>
		public virtual   void processMissionStartConditions(double time)
		{
			global::evtedor.modules.MissionsModule _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			if (( ( (self == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self, "missions", 1621328551, true) ) != default(object) )) {
				_gthis.updateMissions(time);
				object missionDefs = _gthis.context.defs._get(new global::haxe.root.Array(new object[]{"missions"}));
				object self1 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
				object missions1 = ( (self1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self1, "missions", 1621328551, true) );
				object processedMissions = ( (missions1 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions1, "processedMissions", 1344090453, true) );
				object pMissions = default(object);
				if (processedMissions == default(object)) {
					// processedMissions and currentMissions must both exist once missions exists;
					// either one missing throws.
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:728: characters 28-87)");
				}
				
				pMissions = processedMissions;
				object self2 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
				object missions2 = ( (self2 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(self2, "missions", 1621328551, true) );
				object currentMissions = ( (missions2 == default(object)) ? default(object) : global::haxe.lang.Runtime.getField(missions2, "currentMissions", 888486912, true) );
				object cMissions;
				if (currentMissions == default(object)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:729: characters 26-83)");
				}
				
				cMissions = currentMissions;
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(missionDefs);
					while (( _g < _g1.length )) {
						string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						_g++;
						object missionDef = global::haxe.root.Reflect.field(missionDefs, key);
						// Skip rule. A def is skipped if it runs under its own type key, is marked
						// completed, or has no startConditions. A def whose conditions are met but
						// which is not completed is not skipped while another def holds its type
						// slot.
						if (( ( global::haxe.root.Reflect.hasField(cMissions, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missionDef, "type", 1292432058, true))) && ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(cMissions, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(missionDef, "type", 1292432058, true))), "defId", 1461859584, true)) == key ) ) || ( ( global::haxe.root.Reflect.hasField(pMissions, key) && global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(pMissions, key), "isCompleted", 767121473, true)) ) || ( global::haxe.lang.Runtime.getField(missionDef, "startConditions", 1702036858, true) == default(object) ) ) )) {
							continue;
						}
						
						object completedConditions = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
						if (global::haxe.root.Reflect.hasField(pMissions, key)) {
							// Existing progress is copied so the loop can extend it without
							// touching the stored record until it writes.
							completedConditions = global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(pMissions, key), "completedStartConditions", 1187635247, true));
						}
						
						int i = 0;
						{
							int _g2 = 0;
							global::haxe.root.Array _g3 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "startConditions", 1702036858, true)) );
							if (_g3 == default(global::haxe.root.Array)) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:743: characters 22-55)");
							}
							
							while (( _g2 < _g3.length )) {
								object condition = _g3.__get(_g2);
								_g2++;
								// Starts from saved progress so conditions accumulate across
								// calls; a condition with no saved entry starts at 0.
								int[] curCount = new int[]{((int) (0) )};
								if (global::haxe.root.Reflect.hasField(completedConditions, global::haxe.root.Std.@string(((object) (i) )))) {
									object hash = global::haxe.root.Reflect.field(completedConditions, global::haxe.root.Std.@string(((object) (i) )));
									curCount[0] = global::haxe.lang.Runtime.toInt(hash);
								}
								
								_gthis.conditions.processCondition(condition, new global::evtedor.modules.MissionsModule_processMissionStartConditions_749__Fun(curCount));
								// Only positive counts are saved, so a condition stays unmet while
								// its entry is missing. Example: 3 conditions with progress 2, 0
								// and 1 store entries "0" and "2", which is 2 of 3, so the mission
								// is not started.
								if (( curCount[0] > 0 )) {
									global::haxe.root.Reflect.setField(completedConditions, global::haxe.root.Std.@string(((object) (i) )), ((object) (curCount[0]) ));
									// With an existing record, only this index is written.
									// Otherwise the whole record is created with isCompleted false
									// and the progress gathered so far.
									if (global::haxe.root.Reflect.hasField(pMissions, key)) {
										_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "processedMissions", key, "completedStartConditions", global::haxe.root.Std.@string(((object) (i) ))}), ((object) (curCount[0]) ));
									}
									else {
										_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "missions", "processedMissions", key}), new global::haxe.lang.DynamicObject(new int[]{767121473, 1187635247}, new object[]{false, completedConditions}, new int[]{}, new double[]{}));
									}
									
								}
								
								i++;
							}
							
						}
						
						// Met means present as a key, not reaching a threshold: any positive count
						// marks a condition done.
						int processedConditions = global::haxe.root.Reflect.fields(completedConditions).length;
						global::haxe.root.Array curConditions = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(missionDef, "startConditions", 1702036858, true)) );
						if (curConditions == default(global::haxe.root.Array)) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:772: characters 44-77)");
						}
						
						// All conditions have an entry: the def starts once its restriction
						// passes. Starting replaces whatever mission holds the def's type key.
						if (( processedConditions == curConditions.length )) {
							bool checkRestriction = true;
							if (global::haxe.lang.Runtime.getField(missionDef, "restriction", 996864012, true) != default(object)) {
								object __temp_odecpref129 = global::haxe.lang.Runtime.getField(missionDef, "restriction", 996864012, true);
								object restriction = default(object);
								if (__temp_odecpref129 == null) {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MissionsModule.hx:776: characters 73-102)");
								}
								
								restriction = __temp_odecpref129;
								checkRestriction = _gthis.context.modules.restrictions.areRestrictionsMet(restriction);
							}
							
							if (checkRestriction) {
								_gthis.startMission(key, time);
							}
							
						}
						
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic write hook: the two case hashes select conditions and context, and any other
		/// field is passed to the base class.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			unchecked 
			{
				switch (hash)
				{
					case 825785976:
					{
						this.conditions = ((global::evtedor.modules.ConditionProcessor) (value) );
						return value;
					}
					
					
					case 427267567:
					{
						this.context = ((global::evtedor.Context) (value) );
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
		/// Dynamic read hook. A method hash returns a Closure bound to this instance and named
		/// after the method, the two field hashes return conditions and context, and anything else
		/// is passed to the base class.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			unchecked 
			{
				switch (hash)
				{
					case 1879847665:
					{
						return new global::haxe.lang.Closure(this, "checkTemporaryMissionsEnabled", 1879847665);
					}
					
					
					case 1345217629:
					{
						return new global::haxe.lang.Closure(this, "processMissionStartConditions", 1345217629);
					}
					
					
					case 109584081:
					{
						return new global::haxe.lang.Closure(this, "processQuestsCompleteConditions", 109584081);
					}
					
					
					case 1086220342:
					{
						return new global::haxe.lang.Closure(this, "processMissions", 1086220342);
					}
					
					
					case 811884310:
					{
						return new global::haxe.lang.Closure(this, "removeFinishedMission", 811884310);
					}
					
					
					case 403692931:
					{
						return new global::haxe.lang.Closure(this, "checkConnectedQuestCell", 403692931);
					}
					
					
					case 938414749:
					{
						return new global::haxe.lang.Closure(this, "finishMissionByTime", 938414749);
					}
					
					
					case 912265295:
					{
						return new global::haxe.lang.Closure(this, "collectMissionQuestReward", 912265295);
					}
					
					
					case 767440748:
					{
						return new global::haxe.lang.Closure(this, "prepareMissionQuestReward", 767440748);
					}
					
					
					case 1820806488:
					{
						return new global::haxe.lang.Closure(this, "getOtherMissionsUsedCellIds", 1820806488);
					}
					
					
					case 1626940810:
					{
						return new global::haxe.lang.Closure(this, "checkCurrentQuestCondition", 1626940810);
					}
					
					
					case 1702192966:
					{
						return new global::haxe.lang.Closure(this, "startStageQuest", 1702192966);
					}
					
					
					case 528667634:
					{
						return new global::haxe.lang.Closure(this, "calculateSkipCost", 528667634);
					}
					
					
					case 470790051:
					{
						return new global::haxe.lang.Closure(this, "skipStageQuest", 470790051);
					}
					
					
					case 623944714:
					{
						return new global::haxe.lang.Closure(this, "startMission", 623944714);
					}
					
					
					case 229457018:
					{
						return new global::haxe.lang.Closure(this, "getStageQuest", 229457018);
					}
					
					
					case 554510052:
					{
						return new global::haxe.lang.Closure(this, "updateTemporaryMission", 554510052);
					}
					
					
					case 412029241:
					{
						return new global::haxe.lang.Closure(this, "updateRegularMission", 412029241);
					}
					
					
					case 1004991227:
					{
						return new global::haxe.lang.Closure(this, "updateEventMission", 1004991227);
					}
					
					
					case 1054434285:
					{
						return new global::haxe.lang.Closure(this, "selectRandomMission", 1054434285);
					}
					
					
					case 2074237624:
					{
						return new global::haxe.lang.Closure(this, "deleteUnexistantMission", 2074237624);
					}
					
					
					case 6894487:
					{
						return new global::haxe.lang.Closure(this, "checkNonExistingMissions", 6894487);
					}
					
					
					case 365786576:
					{
						return new global::haxe.lang.Closure(this, "updateMissions", 365786576);
					}
					
					
					case 825785976:
					{
						return this.conditions;
					}
					
					
					case 427267567:
					{
						return this.context;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call hook: converts dynargs by position to each method's parameter types.
		/// Methods with results return them directly; void methods break and fall through to the
		/// null return.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			unchecked 
			{
				switch (hash)
				{
					case 1879847665:
					{
						return this.checkTemporaryMissionsEnabled();
					}
					
					
					case 1345217629:
					{
						this.processMissionStartConditions(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 109584081:
					{
						this.processQuestsCompleteConditions(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 1086220342:
					{
						this.processMissions(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 811884310:
					{
						return this.removeFinishedMission(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					}
					
					
					case 403692931:
					{
						return this.checkConnectedQuestCell(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]));
					}
					
					
					case 938414749:
					{
						this.finishMissionByTime(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 912265295:
					{
						return this.collectMissionQuestReward(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), dynargs[2]);
					}
					
					
					case 767440748:
					{
						return this.prepareMissionQuestReward(dynargs[0]);
					}
					
					
					case 1820806488:
					{
						return this.getOtherMissionsUsedCellIds(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1626940810:
					{
						this.checkCurrentQuestCondition(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 1702192966:
					{
						this.startStageQuest(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
						break;
					}
					
					
					case 528667634:
					{
						return this.calculateSkipCost(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 470790051:
					{
						this.skipStageQuest(global::haxe.lang.Runtime.toString(dynargs[0]));
						break;
					}
					
					
					case 623944714:
					{
						this.startMission(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 229457018:
					{
						return this.getStageQuest(global::haxe.lang.Runtime.toString(dynargs[0]), dynargs[1], global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]));
					}
					
					
					case 554510052:
					{
						this.updateTemporaryMission(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], dynargs[2]);
						break;
					}
					
					
					case 412029241:
					{
						this.updateRegularMission(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], dynargs[2]);
						break;
					}
					
					
					case 1004991227:
					{
						this.updateEventMission(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], dynargs[2]);
						break;
					}
					
					
					case 1054434285:
					{
						return this.selectRandomMission(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 2074237624:
					{
						this.deleteUnexistantMission(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
						break;
					}
					
					
					case 6894487:
					{
						this.checkNonExistingMissions(dynargs[0]);
						break;
					}
					
					
					case 365786576:
					{
						this.updateMissions(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
			}
			
			// Reached only after a void method was invoked above.
			return default(object);
		}
		
		
		/// <summary>
		/// Adds this class's two instance fields to the reflection list before the base class
		/// appends its own.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("conditions");
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
		
	}
}
