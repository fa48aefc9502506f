/*
 * Forwards research level lookups by definition id for units, mines and actions to the research
 * sub-query object. Each lookup runs inside the same writeLock guard on the shared context storage
 * used by the other query wrappers. The flag is set before the call and cleared after it, and it
 * is also cleared before any exception is recorded and rethrown, so a failed lookup does not leave
 * the flag set.
 */
using System;
using haxe.lang;
namespace lanvetor{
    public class QueryAPI_research {
    	
    	public QueryAPI_research(global::evtedor.client.Queries queries, global::evtedor.modules.research.ResearchQueries subqueries) {
    		this.queries = queries;
    		this.subqueries = subqueries;
    	}
    	
    	protected global::evtedor.client.Queries queries;
    	
    	protected global::evtedor.modules.research.ResearchQueries subqueries;
    	
    	public virtual int GetUnitLevel(string defId) {
    		int result = default(int);
    		try {
    			this.queries.context.@storage.writeLock = true;
    			int queried = this.subqueries.getUnitLevel(defId);
    			this.queries.context.@storage.writeLock = false;
    			result = queried;
    		} catch (Exception e) {
    			global::haxe.lang.Exceptions.exception = e;
    			// Without this clear, a throwing lookup would leave writeLock true for every later
    			// user of the shared storage.
    			this.queries.context.@storage.writeLock = false;
    			throw;
    		}
    		return result;
    	}
    	
    	
    	public virtual int GetMineLevel(string defId) {
    		int result = default(int);
    		try {
    			this.queries.context.@storage.writeLock = true;
    			int queried = this.subqueries.getMineLevel(defId);
    			this.queries.context.@storage.writeLock = false;
    			result = queried;
    		} catch (Exception e) {
    			global::haxe.lang.Exceptions.exception = e;
    			this.queries.context.@storage.writeLock = false;
    			throw;
    		}
    		return result;
    	}
    	
    	
    	public virtual int GetActionLevel(string defId) {
    		int result = default(int);
    		try {
    			this.queries.context.@storage.writeLock = true;
    			int queried = this.subqueries.getActionLevel(defId);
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
