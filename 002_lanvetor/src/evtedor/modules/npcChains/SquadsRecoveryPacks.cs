/*
 * Manages the recovery-pack consumables record that each NPC chain event keeps under
 * self.npcChains[chainDefId].consumables. Every operation fetches the record with
 * getConsumableRec, changes that value, and writes it back with storeRec. storeRec compares the
 * new recoveryPacks count with the record still in storage and reports a receive or spend stat
 * when a reason is given. add and usePack change the pack count, and useReal counts paid uses.
 * checkCharge, called with the current time, either resets the day through startDay or grants one
 * pack per elapsed cooldown. Day starts use the player's tzOffset and millisecond timestamps.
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
	/// Keeps the per-chain recovery-pack counters and reports changes to them as resource stats.
	/// </summary>
	public class SquadsRecoveryPacks : global::haxe.lang.HxObject
	{
		
		/// <summary>
		/// Constructor that sets no fields; all dependencies stay null until assigned through
		/// __hx_setField.
		/// </summary>
		public SquadsRecoveryPacks(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		/// <summary>
		/// Stores the six dependencies. None of them is checked for null, and each is used by at
		/// least one method.
		/// </summary>
		public SquadsRecoveryPacks(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.modules.TimeZoneModule timeZoneModule, global::evtedor.modules.player.CurrentLevelProvider levelProvider, global::evtedor.modules.npcChains.NpcChainQueries queries, global::evtedor.core.TransactionManager statReporter)
		{
			#line 10 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			global::evtedor.modules.npcChains.SquadsRecoveryPacks.__hx_ctor_evtedor_modules_npcChains_SquadsRecoveryPacks(this, storage, defStorage, timeZoneModule, levelProvider, queries, statReporter);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_npcChains_SquadsRecoveryPacks(global::evtedor.modules.npcChains.SquadsRecoveryPacks __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.modules.TimeZoneModule timeZoneModule, global::evtedor.modules.player.CurrentLevelProvider levelProvider, global::evtedor.modules.npcChains.NpcChainQueries queries, global::evtedor.core.TransactionManager statReporter)
		{
			#line 11 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			__hx_this.storage = storage;
			#line 12 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			__hx_this.defStorage = defStorage;
			#line 13 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			__hx_this.timeZoneModule = timeZoneModule;
			#line 14 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			__hx_this.levelProvider = levelProvider;
			#line 15 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			__hx_this.queries = queries;
			#line 16 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			__hx_this.statReporter = statReporter;
		}
		
		
		/// <summary>
		/// Player data, from which storeRec reads the old record and to which it writes the new
		/// one.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Definitions; checkCharge only asks whether npcChains.events has an entry for the chain.
		/// </summary>
		public global::evtedor.core.DefStorage defStorage;
		
		/// <summary>
		/// Only timeZoneModule.storage is used, to read self.tzOffset. A missing offset counts as
		/// 0.
		/// </summary>
		public global::evtedor.modules.TimeZoneModule timeZoneModule;
		
		/// <summary>
		/// Passed into each resource-change stat that storeRec builds.
		/// </summary>
		public global::evtedor.modules.player.CurrentLevelProvider levelProvider;
		
		/// <summary>
		/// Source of the consumables definition and record, the event, its score, the cell, the
		/// stage index, the quest id and the charge-complete test.
		/// </summary>
		public global::evtedor.modules.npcChains.NpcChainQueries queries;
		
		/// <summary>
		/// Collects client events: storeRec pushes a ScientificRevenueDataChanged change onto its
		/// changes list.
		/// </summary>
		public global::evtedor.core.TransactionManager statReporter;
		
		/// <summary>
		/// Adds amount to recoveryPacks and stores the result. With a non-null reason, storeRec
		/// logs a receive for a positive amount and a spend for a negative one, and logs nothing
		/// when amount is 0.
		/// </summary>
		public virtual void add(string chainDefId, int amount, global::evtedor.ResourceChangeReason reason)
		{
			#line 19 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object rec = this.getConsumableRec(chainDefId);
			#line 20 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object _hx_tmp = rec;
			#line 20 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// The count is truncated to int before adding. For example, 2 packs plus 3 gives 5.
			global::haxe.lang.Runtime.setField_f(_hx_tmp, "recoveryPacks", 955131365, ((double) (( ((int) (global::haxe.lang.Runtime.getField_f(_hx_tmp, "recoveryPacks", 955131365, true)) ) + amount )) ));
			#line 21 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			this.storeRec(chainDefId, rec, reason);
		}
		
		
		/// <summary>
		/// Spends one pack and moves lastSpawnTime back onto the cooldown grid counted from today's
		/// local start, which restarts the charge timer. The spend is reported with a
		/// "TroopRestore" reason that carries the current cell.
		/// </summary>
		public virtual void usePack(string chainDefId, double timeNow)
		{
			#line 25 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object rec = this.getConsumableRec(chainDefId);
			#line 27 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// Throws before any change when fewer than one pack is left, so the count never goes
			// below zero here.
			if (( ((int) (global::haxe.lang.Runtime.getField_f(rec, "recoveryPacks", 955131365, true)) ) < 1 )) {
				#line 28 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				throw global::haxe.lang.HaxeException.wrap("Нет восстанавливалок.");
			}
			#line 31 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object _hx_tmp = rec;
			#line 31 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			int def1 = ((int) (global::haxe.lang.Runtime.getField_f(_hx_tmp, "recoveryPacks", 955131365, true)) );
			#line 31 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			global::haxe.lang.Runtime.setField_f(_hx_tmp, "recoveryPacks", 955131365, ( ((double) (( def1 - 1 )) )));
			#line 33 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object chain = this.queries.getConsumablesDef(chainDefId);
			#line 35 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object self = global::haxe.lang.Runtime.getField(this.timeZoneModule.storage.data, "self", 1280347020, true);
			#line 35 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object tzOffset = ( ( self != default(object) ) ? ( global::haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) ) : ( default(object) ) );
			#line 35 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			double timeZoneOffset = ( ( tzOffset != default(object) ) ? ( global::haxe.lang.Runtime.toDouble(tzOffset) ) : ( 0.0 ) );
			#line 35 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// Local day start, in milliseconds, with one day being 8.64e7 ms. The offset is added,
			// the remainder within the day is removed, and the offset is taken off again. For
			// example, with offset 3,600,000 and now 129,600,000: 133,200,000 − 46,800,000 −
			// 3,600,000 gives 82,800,000. The +0.5 before Floor rounds to the nearest whole
			// millisecond.
			double timeNowDayStart = System.Math.Floor(( ( ( timeNow + timeZoneOffset ) - (( timeNow + timeZoneOffset ) % 8.64e+07) ) - timeZoneOffset ) + 0.5);
			#line 36 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// Steps in cooldown units from the day start to the first boundary at or after
			// timeNow. For example, with day start 0, a cooldown of 3 h and now at 7 h, the walk
			// goes 0, 3, 6, 9 and stops at 9 h.
			while (( timeNowDayStart < timeNow )) {
				#line 37 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				timeNowDayStart = ( timeNowDayStart + global::haxe.lang.Runtime.getField_f(chain, "cooldown", 2040679339, true) );
			}
			#line 38 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object recoveryPacksConsumableSupport = chain;
			#line 38 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// One step back from that boundary gives the last boundary before now. In the example
			// it is 6 h, so checkCharge's next grant comes at 9 h.
			global::haxe.lang.Runtime.setField_f(rec, "lastSpawnTime", 717269682, ( timeNowDayStart - global::haxe.lang.Runtime.getField_f(recoveryPacksConsumableSupport, "cooldown", 2040679339, true) ));
			#line 40 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object eventDef = this.queries.getEvent(chainDefId);
			#line 41 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object eventScore = this.queries.getEventScore(chainDefId);
			#line 42 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string cellId = this.queries.getCurrentCellId(chainDefId);
			#line 43 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			int points = ((int) (global::haxe.lang.Runtime.getField_f(eventScore, "points", 1999508003, true)) );
			#line 44 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string eventDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(eventDef, "eventDefId", 1400716934, true));
			#line 44 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// The stage index is turned into a string by concatenating it with an empty string.
			string currentStage = global::haxe.lang.Runtime.concat(string.Empty, global::haxe.lang.Runtime.toString(((object) (this.queries.getCurrentStageIndex(eventDefId)) )));
			#line 45 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(eventDef, "difficulty", 1200508475, true));
			#line 46 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string questId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(eventDef, "eventDefId", 1400716934, true));
			#line 47 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// Here cellId is filled in, unlike the "TimeRestore" reasons, which pass null for it.
			this.storeRec(chainDefId, rec, global::evtedor.ResourceChangeReason.NpcChain("TroopRestore", cellId, chainDefId, ((object) (points) ), currentStage, difficulty, this.queries.getNpcChainQuestId(questId)));
		}
		
		
		/// <summary>
		/// Counts one paid use for today; startDay sets this counter back to 0.
		/// </summary>
		public virtual void useReal(string chainDefId)
		{
			#line 51 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object rec = this.getConsumableRec(chainDefId);
			#line 52 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object _hx_tmp = rec;
			#line 52 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			int def1 = ((int) (global::haxe.lang.Runtime.getField_f(_hx_tmp, "payedToday", 568375930, true)) );
			#line 52 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			global::haxe.lang.Runtime.setField_f(_hx_tmp, "payedToday", 568375930, ( ((double) (( def1 + 1 )) )));
			#line 54 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// A null reason means storeRec reports nothing. recoveryPacks is unchanged here in any
			// case.
			this.storeRec(chainDefId, rec, default(global::evtedor.ResourceChangeReason));
		}
		
		
		/// <summary>
		/// Brings the record up to timeNow. On a new local day it runs startDay and stops. If the
		/// charge is already complete it does nothing. Otherwise it grants one pack for each
		/// cooldown boundary passed since lastSpawnTime and stores the record.
		/// </summary>
		public virtual void checkCharge(string chainDefId, double timeNow)
		{
			#line 58 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// Chains with no definition under npcChains.events are skipped without error.
			if (( this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "events", chainDefId})) == default(object) )) {
				#line 59 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				return;
			}
			#line 62 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object supportDef = this.queries.getConsumablesDef(chainDefId);
			#line 64 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object recSupport = this.getConsumableRec(chainDefId);
			#line 66 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// The new-day test runs before the npcChains lookup, so startDay is reached even when
			// the rest of this method would return early.
			if (this.isNewDay(global::haxe.lang.Runtime.getField_f(recSupport, "lastSpawnTime", 717269682, true), timeNow)) {
				#line 67 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				this.startDay(chainDefId, timeNow);
				#line 68 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				return;
			}
			#line 71 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// The charge test comes from queries, and its rule is not visible here. It is checked
			// once here and again before each grant in the loop.
			if (this.queries.chargeCompleded(recSupport, supportDef)) {
				#line 72 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				return;
			}
			#line 75 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 75 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object npcChains = ( ( self != default(object) ) ? ( global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) ) : ( default(object) ) );
			#line 75 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object chainEvents = default(object);
			#line 75 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			if (( npcChains != default(object) )) {
				#line 75 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				chainEvents = npcChains;
			}
			else {
				#line 75 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx:60: characters 72-106)");
			}
			#line 77 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// An event that is not in player storage is left untouched, and nothing is stored for
			// it.
			if ( ! (global::haxe.root.Reflect.hasField(chainEvents, chainDefId)) ) {
				#line 78 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				return;
			}
			#line 81 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object chainEvent = global::haxe.root.Reflect.field(chainEvents, chainDefId);
			#line 82 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object chainEventScore = this.queries.getEventScore(chainDefId);
			#line 84 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// The first pending grant is one cooldown after the last one. For example, with
			// lastSpawnTime 6 h, a cooldown of 3 h and now at 13 h, the boundaries 9 h and 12 h
			// are both granted.
			double timeNowDayStart = ( global::haxe.lang.Runtime.getField_f(recSupport, "lastSpawnTime", 717269682, true) + global::haxe.lang.Runtime.getField_f(supportDef, "cooldown", 2040679339, true) );
			#line 85 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			while (( timeNowDayStart < timeNow )) {
				#line 87 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				// When the charge becomes complete partway through the loop, the grants made so
				// far are stored and the method returns. Later boundaries are not counted.
				if (this.queries.chargeCompleded(recSupport, supportDef)) {
					#line 89 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					int points = ((int) (global::haxe.lang.Runtime.getField_f(chainEventScore, "points", 1999508003, true)) );
					#line 90 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					string eventDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chainEvent, "eventDefId", 1400716934, true));
					#line 90 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					string currentStage = global::haxe.lang.Runtime.concat(string.Empty, global::haxe.lang.Runtime.toString(((object) (this.queries.getCurrentStageIndex(eventDefId)) )));
					#line 91 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					string difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chainEvent, "difficulty", 1200508475, true));
					#line 92 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					string questId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chainEvent, "eventDefId", 1400716934, true));
					#line 93 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.storeRec(chainDefId, recSupport, global::evtedor.ResourceChangeReason.NpcChain("TimeRestore", null, chainDefId, ((object) (points) ), currentStage, difficulty, this.queries.getNpcChainQuestId(questId)));
					#line 94 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return;
				}
				#line 97 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				object _hx_tmp = recSupport;
				#line 97 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				// lastSpawnTime moves to the boundary just granted. In the example it ends at 12
				// h, so the next call grants at 15 h.
				global::haxe.lang.Runtime.setField_f(_hx_tmp, "lastSpawnTime", 717269682, timeNowDayStart);
				#line 98 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				timeNowDayStart = ( timeNowDayStart + global::haxe.lang.Runtime.getField_f(supportDef, "cooldown", 2040679339, true) );
				#line 100 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				object _hx_tmp1 = recSupport;
				#line 100 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				int def1 = ((int) (global::haxe.lang.Runtime.getField_f(_hx_tmp1, "remainsToday", 1651828922, true)) );
				#line 100 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				// Every grant lowers remainsToday by one, even when it is already at or below 0.
				// startDay sets it back to dayLimit.
				global::haxe.lang.Runtime.setField_f(_hx_tmp1, "remainsToday", 1651828922, ( ((double) (( def1 - 1 )) )));
				#line 101 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				object _hx_tmp2 = recSupport;
				#line 101 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				int def2 = ((int) (global::haxe.lang.Runtime.getField_f(_hx_tmp2, "recoveryPacks", 955131365, true)) );
				#line 101 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				// One pack per boundary. Together these grants make up the receive that storeRec
				// reports.
				global::haxe.lang.Runtime.setField_f(_hx_tmp2, "recoveryPacks", 955131365, ( ((double) (( def2 + 1 )) )));
			}
			#line 104 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			int points1 = ((int) (global::haxe.lang.Runtime.getField_f(chainEventScore, "points", 1999508003, true)) );
			#line 105 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string eventDefId1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chainEvent, "eventDefId", 1400716934, true));
			#line 105 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string currentStage1 = global::haxe.lang.Runtime.concat(string.Empty, global::haxe.lang.Runtime.toString(((object) (this.queries.getCurrentStageIndex(eventDefId1)) )));
			#line 106 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string difficulty1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chainEvent, "difficulty", 1200508475, true));
			#line 107 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string questId1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chainEvent, "eventDefId", 1400716934, true));
			#line 108 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// Stores the record even when the loop granted nothing. storeRec logs only when the
			// pack count differs from the stored one.
			this.storeRec(chainDefId, recSupport, global::evtedor.ResourceChangeReason.NpcChain("TimeRestore", null, chainDefId, ((object) (points1) ), currentStage1, difficulty1, this.queries.getNpcChainQuestId(questId1)));
		}
		
		
		/// <summary>
		/// True when the local day containing time2 starts strictly after time1. With lastSpawnTime
		/// set by startDay to today's start, that start is not greater than itself, so the same day
		/// gives false. A lastSpawnTime of 0 counts as a new day for any time after the first local
		/// day.
		/// </summary>
		public virtual bool isNewDay(double time1, double time2)
		{
			#line 111 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object self = global::haxe.lang.Runtime.getField(this.timeZoneModule.storage.data, "self", 1280347020, true);
			#line 111 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object tzOffset = ( ( self != default(object) ) ? ( global::haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) ) : ( default(object) ) );
			#line 111 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			double timeZoneOffset = ( ( tzOffset != default(object) ) ? ( global::haxe.lang.Runtime.toDouble(tzOffset) ) : ( 0.0 ) );
			#line 111 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// Same day-start formula as in usePack and startDay, applied here to time2.
			double timeNowDayStart = System.Math.Floor(( ( ( time2 + timeZoneOffset ) - (( time2 + timeZoneOffset ) % 8.64e+07) ) - timeZoneOffset ) + 0.5);
			#line 112 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			return ( timeNowDayStart > time1 );
		}
		
		
		/// <summary>
		/// Opens a new day for the chain. lastSpawnTime becomes today's local start, the pack count
		/// is topped up, remainsToday is set to dayLimit and payedToday is cleared. The record is
		/// then stored with a "TimeRestore" reason.
		/// </summary>
		public virtual void startDay(string chainDefId, double timeNow)
		{
			#line 115 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object chain = this.queries.getConsumablesDef(chainDefId);
			#line 117 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object rec = this.getConsumableRec(chainDefId);
			#line 119 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object self = global::haxe.lang.Runtime.getField(this.timeZoneModule.storage.data, "self", 1280347020, true);
			#line 119 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object tzOffset = ( ( self != default(object) ) ? ( global::haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) ) : ( default(object) ) );
			#line 119 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			double timeZoneOffset = ( ( tzOffset != default(object) ) ? ( global::haxe.lang.Runtime.toDouble(tzOffset) ) : ( 0.0 ) );
			#line 119 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object _hx_tmp = rec;
			#line 119 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// Because lastSpawnTime is exactly the day start, isNewDay is false for the rest of
			// this local day.
			global::haxe.lang.Runtime.setField_f(_hx_tmp, "lastSpawnTime", 717269682, System.Math.Floor(( ( ( timeNow + timeZoneOffset ) - (( timeNow + timeZoneOffset ) % 8.64e+07) ) - timeZoneOffset ) + 0.5));
			#line 120 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object _hx_tmp1 = rec;
			#line 120 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// The pack count becomes whichever is larger, the current count or packsAtStart. Extra
			// packs carry over, and a lower count is topped up. For example, 1 with packsAtStart 3
			// becomes 3 and reports a receive of 2, while 5 stays 5.
			global::haxe.lang.Runtime.setField_f(_hx_tmp1, "recoveryPacks", 955131365, ( ( ((int) (global::haxe.lang.Runtime.getField_f(_hx_tmp1, "recoveryPacks", 955131365, true)) ) > ((int) (global::haxe.lang.Runtime.getField_f(chain, "packsAtStart", 1492451861, true)) ) ) ? (((double) (((int) (global::haxe.lang.Runtime.getField_f(_hx_tmp1, "recoveryPacks", 955131365, true)) )) )) : (((double) (((int) (global::haxe.lang.Runtime.getField_f(chain, "packsAtStart", 1492451861, true)) )) )) ));
			#line 121 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			global::haxe.lang.Runtime.setField_f(rec, "remainsToday", 1651828922, ((double) (((int) (global::haxe.lang.Runtime.getField_f(chain, "dayLimit", 45337407, true)) )) ));
			#line 122 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			global::haxe.lang.Runtime.setField_f(rec, "payedToday", 568375930, 0.0);
			#line 123 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object npcChainEvent = this.queries.getEvent(chainDefId);
			#line 124 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			int points = ((int) (global::haxe.lang.Runtime.getField_f(this.queries.getEventScore(chainDefId), "points", 1999508003, true)) );
			#line 125 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string eventDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(npcChainEvent, "eventDefId", 1400716934, true));
			#line 125 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string currentStage = global::haxe.lang.Runtime.concat(string.Empty, global::haxe.lang.Runtime.toString(((object) (this.queries.getCurrentStageIndex(eventDefId)) )));
			#line 126 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(npcChainEvent, "difficulty", 1200508475, true));
			#line 127 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			string questId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(npcChainEvent, "eventDefId", 1400716934, true));
			#line 128 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// The reason carries no cell; points, stage, difficulty and quest id come from the
			// event and its score.
			this.storeRec(chainDefId, rec, global::evtedor.ResourceChangeReason.NpcChain("TimeRestore", null, chainDefId, ((object) (points) ), currentStage, difficulty, this.queries.getNpcChainQuestId(questId)));
		}
		
		
		/// <summary>
		/// Writes rec as the chain's consumables. Before that, it reports the change in
		/// recoveryPacks against the record still in storage. This only happens when that stored
		/// record exists, the counts differ and reason is not null. Callers must therefore change a
		/// separate value and call this before anything else writes the record.
		/// </summary>
		public virtual void storeRec(string chainDefId, object rec, global::evtedor.ResourceChangeReason reason)
		{
			#line 131 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			global::evtedor.modules.npcChains.SquadsRecoveryPacks _gthis = this;
			#line 133 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 133 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object chainEvents = ( ( self != default(object) ) ? ( global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) ) : ( default(object) ) );
			#line 134 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object npcChainEvent = ( ( chainEvents == null ) ? ( default(object) ) : (global::haxe.root.Reflect.field(chainEvents, chainDefId)) );
			#line 136 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// When the event or its consumables is not stored yet, nothing is reported, and the
			// record is still written below.
			object testRecRes = ( ( npcChainEvent == null ) ? ( default(object) ) : (global::haxe.lang.Runtime.getField(npcChainEvent, "consumables", 1021241968, true)) );
			#line 137 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			if (testRecRes != null) {
				#line 138 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				object consumable = testRecRes;
				#line 140 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
				if (( ((int) (global::haxe.lang.Runtime.getField_f(consumable, "recoveryPacks", 955131365, true)) ) != ((int) (global::haxe.lang.Runtime.getField_f(rec, "recoveryPacks", 955131365, true)) ) )) {
					#line 141 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					if (( reason != default(global::evtedor.ResourceChangeReason) )) {
						#line 143 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
						object stat = global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_._new(_gthis.storage, _gthis.levelProvider, reason);
						#line 146 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
						// The change size is the absolute difference. For example, from 3 stored
						// to 5 new gives 2, and from 3 to 2 gives 1.
						int @value = ((int) (System.Math.Abs(((double) (( ((int) (global::haxe.lang.Runtime.getField_f(rec, "recoveryPacks", 955131365, true)) ) - ((int) (global::haxe.lang.Runtime.getField_f(consumable, "recoveryPacks", 955131365, true)) ) )) )) ));
						#line 148 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
						// A rise is logged as receiveItem and a fall as spendItem, both under
						// "squadsRecovery" and "consumable".
						if (( ((int) (global::haxe.lang.Runtime.getField_f(rec, "recoveryPacks", 955131365, true)) ) > ((int) (global::haxe.lang.Runtime.getField_f(consumable, "recoveryPacks", 955131365, true)) ) )) {
							#line 149 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
							global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveItem(stat, "squadsRecovery", "consumable", @value);
						}
						else {
							#line 152 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
							global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendItem(stat, "squadsRecovery", "consumable", @value);
						}
						#line 155 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
						global::evtedor.core.TransactionManager reporter = _gthis.statReporter;
						#line 155 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
						// The client event is pushed only when StatUtils.checkParams accepts the
						// stat's params. The resource stat object is built either way.
						if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true))) {
							#line 157 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
							global::haxe.root.Array data1 = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
							#line 158 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
							if (( data1.length >= 0 )) {
								#line 159 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
								// The converted stat data goes onto the TransactionManager's
								// change list as a ScientificRevenueDataChanged client event.
								reporter.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(data1)));
							}
						}
					}
				}
			}
			#line 165 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			// Runs on every path, including when no stat was made, so the stored consumables
			// always match rec afterwards.
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", chainDefId, "consumables"}), rec);
		}
		
		
		/// <summary>
		/// Returns the result of copyObjectDynamic applied to the record from queries. Callers
		/// change that result before storeRec, and storeRec's before/after comparison needs the
		/// stored record to stay as it was until then.
		/// </summary>
		public virtual object getConsumableRec(string chainDefId)
		{
			#line 168 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			object copy = global::evtedor.core.CopyObject.copyObjectDynamic(this.queries.getConsumableRec(chainDefId));
			#line 169 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			return copy;
		}
		
		
		/// <summary>
		/// Dynamic field writes: a matching hash assigns one of the six dependency fields, and any
		/// other field goes to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties)
		{
			switch (hash) {
				case 380091925:
				{
					#line 16 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.statReporter = ((global::evtedor.core.TransactionManager) (value) );
					#line 16 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return value;
				}
				
				
				case 366842214:
				{
					#line 15 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.queries = ((global::evtedor.modules.npcChains.NpcChainQueries) (value) );
					#line 15 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return value;
				}
				
				
				case 476440277:
				{
					#line 14 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.levelProvider = ((global::evtedor.modules.player.CurrentLevelProvider) (value) );
					#line 14 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return value;
				}
				
				
				case 715552357:
				{
					#line 13 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.timeZoneModule = ((global::evtedor.modules.TimeZoneModule) (value) );
					#line 13 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return value;
				}
				
				
				case 845725686:
				{
					#line 12 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.defStorage = ((global::evtedor.core.DefStorage) (value) );
					#line 12 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return value;
				}
				
				
				case 1151917883:
				{
					#line 11 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					#line 11 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return value;
				}
				
				
				default:
				{
					#line 10 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic field reads. The six dependencies return their values, and method names return
		/// closures bound to this instance; the base class handles the rest.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 380091925:
				{
					#line 16 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return this.statReporter;
				}
				
				
				case 366842214:
				{
					#line 15 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return this.queries;
				}
				
				
				case 476440277:
				{
					#line 14 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return this.levelProvider;
				}
				
				
				case 715552357:
				{
					#line 13 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return this.timeZoneModule;
				}
				
				
				case 845725686:
				{
					#line 12 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return this.defStorage;
				}
				
				
				case 1151917883:
				{
					#line 11 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return this.storage;
				}
				
				
				case 1279942135:
				{
					#line 167 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getConsumableRec", 1279942135)) );
				}
				
				
				case 1370447855:
				{
					#line 130 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "storeRec", 1370447855)) );
				}
				
				
				case 1116726042:
				{
					#line 114 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "startDay", 1116726042)) );
				}
				
				
				case 1241527654:
				{
					#line 110 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isNewDay", 1241527654)) );
				}
				
				
				case 428305756:
				{
					#line 57 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "checkCharge", 428305756)) );
				}
				
				
				case 1515377477:
				{
					#line 50 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "useReal", 1515377477)) );
				}
				
				
				case 1492999872:
				{
					#line 24 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "usePack", 1492999872)) );
				}
				
				
				case 4846113:
				{
					#line 18 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "add", 4846113)) );
				}
				
				
				default:
				{
					#line 10 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic calls: dynargs are converted by position to each parameter type. Methods that
		/// return nothing break out and end up returning null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (hash) {
				case 1279942135:
				{
					#line 167 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return this.getConsumableRec(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1370447855:
				{
					#line 130 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.storeRec(global::haxe.lang.Runtime.toString(dynargs[0]), dynargs[1], ((global::evtedor.ResourceChangeReason) (dynargs[2]) ));
					#line 130 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					break;
				}
				
				
				case 1116726042:
				{
					#line 114 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.startDay(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					#line 114 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					break;
				}
				
				
				case 1241527654:
				{
					#line 110 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return this.isNewDay(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 428305756:
				{
					#line 57 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.checkCharge(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					#line 57 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					break;
				}
				
				
				case 1515377477:
				{
					#line 50 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.useReal(global::haxe.lang.Runtime.toString(dynargs[0]));
					#line 50 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					break;
				}
				
				
				case 1492999872:
				{
					#line 24 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.usePack(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					#line 24 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					break;
				}
				
				
				case 4846113:
				{
					#line 18 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					this.add(global::haxe.lang.Runtime.toString(dynargs[0]), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((global::evtedor.ResourceChangeReason) (dynargs[2]) ));
					#line 18 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					break;
				}
				
				
				default:
				{
					#line 10 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			#line 10 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			return default(object);
		}
		
		
		/// <summary>
		/// Lists the six instance field names for reflection, then adds the base class's names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			#line 16 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			baseArr.push("statReporter");
			#line 15 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			baseArr.push("queries");
			#line 14 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			baseArr.push("levelProvider");
			#line 13 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			baseArr.push("timeZoneModule");
			#line 12 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			baseArr.push("defStorage");
			#line 11 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			baseArr.push("storage");
			#line 10 "src/evtedor/modules/npcChains/SquadsRecoveryPacks.hx"
			base.__hx_getFields(baseArr);
		}
		
	}
}
