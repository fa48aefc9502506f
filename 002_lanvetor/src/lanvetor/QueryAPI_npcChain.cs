/*
 * Exposes NPC chain event queries as typed methods over an NpcChainQueries instance. Each method
 * sets queries.context.storage.writeLock to true, forwards its arguments unchanged to the matching
 * subquery and clears the flag. If the call throws, the method stores the exception in
 * haxe.lang.Exceptions.exception, clears the flag and rethrows. Once the flag is cleared, raw
 * results are converted: objects are wrapped in typed classes such as ChainEvent or NpcChainStage,
 * haxe.root.Array results become string[], and reflected objects with numeric field names become
 * Dictionary with int keys. Null results come back as null; strings, numbers and booleans are
 * returned as received.
 */
using System;
using System.Collections.Generic;
using evtedor.client;
using evtedor.modules.npcChains;
using haxe.lang;
using lanvetor.evtedor.modules.npcChains.npcChainQueries;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
namespace lanvetor {
public class QueryAPI_npcChain{

	/// <summary>
	/// Provides context.storage, whose writeLock flag brackets every subquery call in this class.
	/// </summary>
	protected Queries queries;
	/// <summary>
	/// Holds the chain logic; no method here computes a result itself, it only forwards arguments
	/// and converts results.
	/// </summary>
	protected NpcChainQueries subqueries;
	/// <summary>
	/// Both references are stored without checks and are shared by every method.
	/// </summary>
	public QueryAPI_npcChain(global::evtedor.client.Queries queries, global::evtedor.modules.npcChains.NpcChainQueries subqueries) {
		this.queries = queries;
		this.subqueries = subqueries;
	}



	/// <summary>
	/// Both branches of the null check below return result, so the cell id is passed through
	/// unchanged, null included.
	/// </summary>
	public virtual string GetCurrentCellId(string defId){
		string result = default(string);
		try {
			// The flag is set before the subquery and cleared right after it, so it is true only
			// while the subquery runs.
			queries.context.storage.writeLock = true;
			string result1 = subqueries.getCurrentCellId(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			// Recording the exception before clearing the flag and rethrowing keeps the original
			// stack trace and leaves storage unmarked after a failure.
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return result;
		}
		return null;
	}



	public virtual bool IsCellAStartpoint(string defId, string targetCellId){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.isCellAStartpoint(defId, targetCellId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	/// <summary>
	/// Takes heroId as an int, while IsHeroLocked takes a string; each is forwarded in its own
	/// type. A non-null status object is wrapped in ChainHeroStatus.
	/// </summary>
	public virtual lanvetor.evtedor.modules.npcChains.npcChainQueries.ChainHeroStatus GetHeroStatus(int heroId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getHeroStatus(heroId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return new lanvetor.evtedor.modules.npcChains.npcChainQueries.ChainHeroStatus(result);
		}
		return null;
	}



	/// <summary>
	/// Returns the subquery's double as is; on failure the exception propagates instead of a
	/// default 0.
	/// </summary>
	public virtual double GetChainEndTime(string eventId){
		double result = default(double);
		try {
			queries.context.storage.writeLock = true;
			double result1 = subqueries.getChainEndTime(eventId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetTotalCellsCountInNpcChain(string defId){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getTotalCellsCountInNpcChain(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool IsCellComplete(string defId, string cell){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.isCellComplete(defId, cell);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool IsCellAvailable(string defId, string cell){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.isCellAvailable(defId, cell);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool IsEventStarted(string defId){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.isEventStarted(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool IsEventLocked(string defId){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.isEventLocked(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool AllSquadsIsReady(string defId){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.allSquadsIsReady(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual string GetNpcChainQuestId(string chainEventId){
		string result = default(string);
		try {
			queries.context.storage.writeLock = true;
			string result1 = subqueries.getNpcChainQuestId(chainEventId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return result;
		}
		return null;
	}



	/// <summary>
	/// Returns a string rather than a bool; the value is passed through unchanged, and a null from
	/// the subquery comes back as null.
	/// </summary>
	public virtual string CanStartEvent(string defId){
		string result = default(string);
		try {
			queries.context.storage.writeLock = true;
			string result1 = subqueries.canStartEvent(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return result;
		}
		return null;
	}



	/// <summary>
	/// Takes the hero id as a string, unlike GetHeroStatus.
	/// </summary>
	public virtual bool IsHeroLocked(string heroId){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.isHeroLocked(heroId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool CanEnterEvent(string defId){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.canEnterEvent(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetRequiredLevel(string defId){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getRequiredLevel(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetCompletedCellsCountInNpcChain(string defId){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getCompletedCellsCountInNpcChain(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool AllCellsCompleted(string defId){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.allCellsCompleted(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetCurrentStageIndex(string eventDefId){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getCurrentStageIndex(eventDefId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	/// <summary>
	/// Follows the wrap-or-null pattern with NpcChainStage; GetCurrentDifficulty does the same with
	/// NpcChainDifficulty.
	/// </summary>
	public virtual lanvetor.evtedor.defData.NpcChainStage GetCurrentStage(string eventDefId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getCurrentStage(eventDefId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return new lanvetor.evtedor.defData.NpcChainStage(result);
		}
		return null;
	}



	public virtual lanvetor.evtedor.defData.NpcChainDifficulty GetCurrentDifficulty(string eventDefId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getCurrentDifficulty(eventDefId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return new lanvetor.evtedor.defData.NpcChainDifficulty(result);
		}
		return null;
	}



	/// <summary>
	/// Copies the haxe.root.Array of unit names into a new string[] once the flag is cleared;
	/// GetAvailableActions, GetForbiddenActions and GetEventKeys use the same copy.
	/// </summary>
	public virtual string[] GetAvailableUnits(string defId){
		haxe.root.Array result = default(haxe.root.Array);
		try {
			queries.context.storage.writeLock = true;
			haxe.root.Array result1 = subqueries.getAvailableUnits(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		// Null stays null; an empty array becomes a zero-length string[].
		if (result != null) {
			haxe.root.Array array = result;
			int index = array.length;
			string[] values = new string[index];
			// Walks backwards with post-decrement: for length 2 the test sees 2 then 1, writing
			// indices 1 and 0, and exits when it sees 0.
			while (((index--) > 0)){
				// Runtime.toString converts each element to a string.
				values[index] = global::haxe.lang.Runtime.toString(array.__get(index));
			}
			return values;
		}
		return null;
	}



	public virtual string[] GetAvailableActions(string defId){
		haxe.root.Array result = default(haxe.root.Array);
		try {
			queries.context.storage.writeLock = true;
			haxe.root.Array result1 = subqueries.getAvailableActions(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			haxe.root.Array array = result;
			int index = array.length;
			string[] values = new string[index];
			while (((index--) > 0)){
				values[index] = global::haxe.lang.Runtime.toString(array.__get(index));
			}
			return values;
		}
		return null;
	}



	public virtual string[] GetForbiddenActions(string defId){
		haxe.root.Array result = default(haxe.root.Array);
		try {
			queries.context.storage.writeLock = true;
			haxe.root.Array result1 = subqueries.getForbiddenActions(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			haxe.root.Array array = result;
			int index = array.length;
			string[] values = new string[index];
			while (((index--) > 0)){
				values[index] = global::haxe.lang.Runtime.toString(array.__get(index));
			}
			return values;
		}
		return null;
	}



	public virtual bool CanUseUnit(string defId, string army){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.canUseUnit(defId, army);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool CanUseAction(string defId, string action){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.canUseAction(defId, action);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	/// <summary>
	/// Builds a Dictionary&lt;int, string&gt; from the returned object: each field name is parsed
	/// as an int key, and the field's value is converted to a string.
	/// </summary>
	public virtual System.Collections.Generic.Dictionary<int, string> CheckHeroes(string defId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.checkHeroes(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			object source = result;
			System.Collections.Generic.Dictionary<int, string> map = new System.Collections.Generic.Dictionary<int, string>();
			int index = 0;
			// Reflect.fields lists the object's field names, and the dictionary is filled in that
			// order.
			haxe.root.Array fields = haxe.root.Reflect.fields(source);
			while ((index < fields.length)){
				string key = global::haxe.lang.Runtime.toString(fields.__get(index));
				 ++index;
				// Std.parseInt turns a name such as "12" into key 12. If two names parse to the
				// same int, Dictionary.Add throws ArgumentException, and because this runs outside
				// the try, that exception is not stored in haxe.lang.Exceptions.exception.
				map.Add(global::haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(key)), global::haxe.lang.Runtime.toString(haxe.root.Reflect.field(source, key)));
			}
			return map;
		}
		return null;
	}



	/// <summary>
	/// Converts like GetEvent, wrapping a non-null result in ChainEvent; any difference between the
	/// two methods lies in the subquery each calls.
	/// </summary>
	public virtual lanvetor.evtedor.gameData.ChainEvent TryGetEvent(string defId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.tryGetEvent(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return new lanvetor.evtedor.gameData.ChainEvent(result);
		}
		return null;
	}



	public virtual lanvetor.evtedor.gameData.ChainEvent GetEvent(string defId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getEvent(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return new lanvetor.evtedor.gameData.ChainEvent(result);
		}
		return null;
	}



	/// <summary>
	/// A score object is wrapped in NpcChainScore; null stays null.
	/// </summary>
	public virtual lanvetor.evtedor.gameData.NpcChainScore GetEventScore(string defId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getEventScore(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return new lanvetor.evtedor.gameData.NpcChainScore(result);
		}
		return null;
	}



	/// <summary>
	/// Takes no arguments and returns every event key as a string[] using the same backward copy as
	/// GetAvailableUnits.
	/// </summary>
	public virtual string[] GetEventKeys(){
		haxe.root.Array result = default(haxe.root.Array);
		try {
			queries.context.storage.writeLock = true;
			haxe.root.Array result1 = subqueries.getEventKeys();
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			haxe.root.Array array = result;
			int index = array.length;
			string[] values = new string[index];
			while (((index--) > 0)){
				values[index] = global::haxe.lang.Runtime.toString(array.__get(index));
			}
			return values;
		}
		return null;
	}



	public virtual bool HasEvent(string defId){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.hasEvent(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	/// <summary>
	/// Uses the same field-to-key conversion as CheckHeroes, but wraps each value in NpcChainCell
	/// instead of converting it to a string.
	/// </summary>
	public virtual System.Collections.Generic.Dictionary<int, lanvetor.evtedor.defData.NpcChainCell> GetChainDef(string defId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getChainDef(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			object source = result;
			System.Collections.Generic.Dictionary<int, lanvetor.evtedor.defData.NpcChainCell> map = new System.Collections.Generic.Dictionary<int, lanvetor.evtedor.defData.NpcChainCell>();
			int index = 0;
			haxe.root.Array fields = haxe.root.Reflect.fields(source);
			while ((index < fields.length)){
				string key = global::haxe.lang.Runtime.toString(fields.__get(index));
				 ++index;
				// Each value is read with Reflect.field under its original field name before
				// wrapping; a duplicate parsed key makes Add throw outside the try.
				map.Add(global::haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(key)), new lanvetor.evtedor.defData.NpcChainCell(haxe.root.Reflect.field(source, key)));
			}
			return map;
		}
		return null;
	}



	/// <summary>
	/// The restriction object is wrapped in NpcChainRestrictionRecord, or null is returned.
	/// </summary>
	public virtual lanvetor.evtedor.defData.NpcChainRestrictionRecord GetEventBattleRestriction(string defId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getEventBattleRestriction(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return new lanvetor.evtedor.defData.NpcChainRestrictionRecord(result);
		}
		return null;
	}



	/// <summary>
	/// The current time comes from the caller and is forwarded; nothing here reads a clock.
	/// </summary>
	public virtual double GetNextSpawnTime(string defId, double timeNow){
		double result = default(double);
		try {
			queries.context.storage.writeLock = true;
			double result1 = subqueries.getNextSpawnTime(defId, timeNow);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	/// <summary>
	/// The consumables object is wrapped in NpcChainsConsumableRecordDef, or null is returned.
	/// </summary>
	public virtual lanvetor.evtedor.defData.NpcChainsConsumableRecordDef GetConsumablesDef(string defId){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getConsumablesDef(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return new lanvetor.evtedor.defData.NpcChainsConsumableRecordDef(result);
		}
		return null;
	}



	/// <summary>
	/// Pack count, pack capacity and recover cost are all ints forwarded directly from the subquery
	/// for the given defId.
	/// </summary>
	public virtual int GetRecoveryPacksNumber(string defId){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getRecoveryPacksNumber(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetRecoveryPacksCapacity(string defId){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getRecoveryPacksCapacity(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetReallRecoverCost(string defId){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getReallRecoverCost(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	/// <summary>
	/// Forwards the given time; the result is whatever the subquery computes, with no rounding or
	/// conversion here.
	/// </summary>
	public virtual double GetNextDayStart(double time){
		double result = default(double);
		try {
			queries.context.storage.writeLock = true;
			double result1 = subqueries.getNextDayStart(time);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual double GetEventDuration(string defId){
		double result = default(double);
		try {
			queries.context.storage.writeLock = true;
			double result1 = subqueries.getEventDuration(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual double GetEventEndTime(string defId){
		double result = default(double);
		try {
			queries.context.storage.writeLock = true;
			double result1 = subqueries.getEventEndTime(defId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	/// <summary>
	/// utcTime is forwarded unchanged, as in GetNextDayStart.
	/// </summary>
	public virtual double GetExplicitChainStartTime(double utcTime){
		double result = default(double);
		try {
			queries.context.storage.writeLock = true;
			double result1 = subqueries.getExplicitChainStartTime(utcTime);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}
}
}
