/*
 * Exposes map layout slot queries as typed methods over a MapLayoutQuerires instance, using one
 * protocol throughout: set queries.context.storage.writeLock, call the subquery, then clear the
 * flag. If the call throws, the method records the exception in haxe.lang.Exceptions.exception,
 * clears the flag and rethrows. After that, raw results are converted: layout objects become
 * MapLayout instances, and the haxe.root.Array of taken slots becomes an int[], with null passed
 * through as null in both cases.
 */
using System;
using evtedor.modules.maplayouts;
using evtedor.client;
using haxe.lang;
namespace lanvetor {
public class QueryAPI_mapLayout{

	/// <summary>
	/// Its context.storage.writeLock flag is held true only while each subquery call runs.
	/// </summary>
	protected Queries queries;
	protected MapLayoutQuerires subqueries;
	/// <summary>
	/// Stores both references as given; no validation happens until the first query.
	/// </summary>
	public QueryAPI_mapLayout(global::evtedor.client.Queries queries, global::evtedor.modules.maplayouts.MapLayoutQuerires subqueries) {
		this.queries = queries;
		this.subqueries = subqueries;
	}



	public virtual bool IsSlotEmpty(int slot){
		bool result = default(bool);
		try {
			// The flag is cleared again on both the normal path and the exception path, so once
			// any call here returns or throws, the flag is false.
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.isSlotEmpty(slot);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetNumOfSlots(){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getNumOfSlots();
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetNumOfSlotsOnHqLevel(int level){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getNumOfSlotsOnHqLevel(level);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetNextLevelOfLayouts(){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getNextLevelOfLayouts();
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetHQLevelForNextLevelOfLayouts(){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getHQLevelForNextLevelOfLayouts();
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool MaxLevelReached(){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.maxLevelReached();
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
	/// Converts the taken slots from a haxe.root.Array to an int[] after the flag has been cleared.
	/// </summary>
	public virtual int[] GetTakenSlots(){
		haxe.root.Array result = default(haxe.root.Array);
		try {
			queries.context.storage.writeLock = true;
			haxe.root.Array result1 = subqueries.getTakenSlots();
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		// A null array yields null, while an empty one yields a zero-length int[], so callers can
		// tell the two apart.
		if (result != null) {
			haxe.root.Array array = result;
			int index = array.length;
			int[] values = new int[index];
			// Post-decrement walks from the end: for length 3 the test sees 3, 2, 1 and fills
			// indices 2, 1, 0, then stops when it sees 0.
			while (((index--) > 0)){
				// Runtime.toInt converts each boxed element to int.
				values[index] = global::haxe.lang.Runtime.toInt(array.__get(index));
			}
			return values;
		}
		return null;
	}



	public virtual lanvetor.evtedor.gameData.MapLayout GetMergetLayoutOfSlot(int slot){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getMergetLayoutOfSlot(slot);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			// Wrapping in MapLayout happens outside the try, so a constructor failure is not
			// stored in haxe.lang.Exceptions.exception.
			return new lanvetor.evtedor.gameData.MapLayout(result);
		}
		return null;
	}



	public virtual bool IsCurrentLayoutEqualToSlot(int slot){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.isCurrentLayoutEqualToSlot(slot);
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
	/// Uses the same null-or-wrap conversion as GetMergetLayoutOfSlot but calls getSlotLayout.
	/// </summary>
	public virtual lanvetor.evtedor.gameData.MapLayout GetSlotLayout(int slot){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.getSlotLayout(slot);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		if (result != null) {
			return new lanvetor.evtedor.gameData.MapLayout(result);
		}
		return null;
	}
}
}
