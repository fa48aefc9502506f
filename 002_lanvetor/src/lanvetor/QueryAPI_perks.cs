/*
 * Calls the perks sub-query to ask whether a storage definition is perkable. It sets the writeLock
 * flag on the shared context storage for the duration of the call, and clears the flag whether the
 * call returns or throws.
 */
using System;
using haxe.lang;
namespace lanvetor{
    public class QueryAPI_perks {
    	
    	public QueryAPI_perks(global::evtedor.client.Queries queries, global::evtedor.modules.perks.PerksQueries subqueries) {
    		this.queries = queries;
    		this.subqueries = subqueries;
    	}
    	
    	protected global::evtedor.client.Queries queries;
    	
    	protected global::evtedor.modules.perks.PerksQueries subqueries;
    	
    	public virtual bool IsStoragePerkable(string defId) {
    		bool result = default(bool);
    		try {
    			// The flag is cleared afterwards, not restored to its earlier value, so a call
    			// made while it was already set leaves it false.
    			this.queries.context.@storage.writeLock = true;
    			bool queried = this.subqueries.isStoragePerkable(defId);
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
