/*
 * Forwards player-state queries to the player sub-query object, and wraps every one the same way.
 * Each sets writeLock on the context storage, calls the sub-query, clears the flag and returns the
 * value. If the call throws, the flag is still cleared, and the exception is stored in
 * haxe.lang.Exceptions.exception and rethrown.
 */
using System;
using haxe.lang;
namespace lanvetor{
    public class QueryAPI_player {
    	
    	public QueryAPI_player(global::evtedor.client.Queries queries, global::evtedor.modules.player.PlayerQueries subqueries) {
    		this.queries = queries;
    		this.subqueries = subqueries;
    	}
    	
    	protected global::evtedor.client.Queries queries;
    	
    	protected global::evtedor.modules.player.PlayerQueries subqueries;
    	
    	public virtual bool HasName() {
    		bool result = default(bool);
    		try {
    			this.queries.context.@storage.writeLock = true;
    			bool queried = this.subqueries.hasName();
    			this.queries.context.@storage.writeLock = false;
    			result = queried;
    		} catch (Exception e) {
    			// Records the exception in the runtime's static slot first; the bare throw below
    			// then rethrows the same object with its original stack trace.
    			global::haxe.lang.Exceptions.exception = e;
    			this.queries.context.@storage.writeLock = false;
    			throw;
    		}
    		return result;
    	}
    	
    	
    	public virtual bool FreeRenameAvailable() {
    		bool result = default(bool);
    		try {
    			this.queries.context.@storage.writeLock = true;
    			bool queried = this.subqueries.freeRenameAvailable();
    			this.queries.context.@storage.writeLock = false;
    			result = queried;
    		} catch (Exception e) {
    			global::haxe.lang.Exceptions.exception = e;
    			this.queries.context.@storage.writeLock = false;
    			throw;
    		}
    		return result;
    	}
    	
    	
    	public virtual int NextRenameCost() {
    		int result = default(int);
    		try {
    			this.queries.context.@storage.writeLock = true;
    			int queried = this.subqueries.nextRenameCost();
    			this.queries.context.@storage.writeLock = false;
    			result = queried;
    		} catch (Exception e) {
    			global::haxe.lang.Exceptions.exception = e;
    			this.queries.context.@storage.writeLock = false;
    			throw;
    		}
    		return result;
    	}
    	
    	
    	/// <summary>
    	/// The lock is held across the sub-query call with points, so the card count is computed
    	/// while writeLock is set.
    	/// </summary>
    	public virtual int GetExpertiseCards(int points) {
    		int result = default(int);
    		try {
    			this.queries.context.@storage.writeLock = true;
    			int queried = this.subqueries.getExpertiseCards(points);
    			this.queries.context.@storage.writeLock = false;
    			result = queried;
    		} catch (Exception e) {
    			global::haxe.lang.Exceptions.exception = e;
    			this.queries.context.@storage.writeLock = false;
    			throw;
    		}
    		return result;
    	}
    	
    }
}
