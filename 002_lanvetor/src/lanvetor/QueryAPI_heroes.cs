/*
 * Exposes hero queries as typed C# methods by forwarding each call to a HeroesQueries instance
 * while the writeLock flag on queries.context.storage is set to true. Every method follows the
 * same sequence: set the flag, call the matching subquery, clear the flag, then convert the raw
 * result. If the call throws, the method stores the exception in haxe.lang.Exceptions.exception,
 * clears the flag and rethrows. Object results are wrapped in typed classes, with null passed
 * through as null, and an int array argument is copied into a haxe.root.Array before the call.
 */
using System;
using evtedor.modules.heroes;
using evtedor.client;
using haxe.lang;
using lanvetor.evtedor.modules.heroes.heroesQueries;
using lanvetor.evtedor.defData;
namespace lanvetor {
public class QueryAPI_heroes{

	/// <summary>
	/// Supplies context.storage, whose writeLock flag every method sets before delegating and
	/// clears afterwards; nothing else on it is touched here.
	/// </summary>
	protected Queries queries;
	/// <summary>
	/// Does the actual hero queries; each public method forwards its arguments to one matching
	/// method here without changing them.
	/// </summary>
	protected HeroesQueries subqueries;
	/// <summary>
	/// Neither argument is checked for null, so a missing dependency shows up only when a method
	/// first dereferences it.
	/// </summary>
	public QueryAPI_heroes(global::evtedor.client.Queries queries, global::evtedor.modules.heroes.HeroesQueries subqueries) {
		this.queries = queries;
		this.subqueries = subqueries;
	}



	public virtual int GetMaxHeroLevel(int fuse){
		int result = default(int);
		try {
			// The flag stays true for the whole subquery call and is cleared before the result is
			// assigned, so it is already false when the method returns.
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getMaxHeroLevel(fuse);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			// The caught exception is published to the shared haxe.lang.Exceptions.exception slot
			// first, then the flag is cleared so a failing query does not leave storage marked.
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			// A bare throw keeps the original stack trace, so the default value of result is never
			// returned on failure.
			throw;
		}
		return result;
	}



	/// <summary>
	/// The ids are copied after the flag is set, so a failure while copying also goes through the
	/// catch block.
	/// </summary>
	public virtual lanvetor.evtedor.defData.HeroBoostData CalculateDonorsRareBoostData(int[] heroes){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			// A null heroes array throws NullReferenceException here, inside the try, so it is
			// recorded and the flag cleared; an empty array passes an empty haxe array to the
			// subquery.
			int count = heroes.Length;
			haxe.root.Array heroesArray = new haxe.root.Array(new object[count]);
			int index = 0;
			while ((index < count)){
				// Each int is boxed into the object-backed array in order, e.g. [4, 9] becomes a
				// two-element array holding 4 then 9.
				heroesArray.__set(index, (object) heroes[index]);
				index++;
			}
			object result1 = subqueries.calculateDonorsRareBoostData(heroesArray);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		// Conversion to HeroBoostData runs after the flag is cleared and outside the try, so a
		// failing constructor is not recorded in haxe.lang.Exceptions.exception; a null result
		// yields null.
		if (result != null) {
			return new lanvetor.evtedor.defData.HeroBoostData(result);
		}
		return null;
	}



	public virtual int GetLastHeroIdByDefId(string defId){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getLastHeroIdByDefId(defId);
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
	/// checkExistance defaults to false and is forwarded as given.
	/// </summary>
	public virtual bool CheckRareHero(string defId, bool checkExistance = false){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.checkRareHero(defId, checkExistance);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual bool CheckHeroAvailability(int heroId){
		bool result = default(bool);
		try {
			queries.context.storage.writeLock = true;
			bool result1 = subqueries.checkHeroAvailability(heroId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetHeroSlotsCount(int heroFusionCounter){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getHeroSlotsCount(heroFusionCounter);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual lanvetor.evtedor.modules.heroes.heroesQueries.ReturnType_calculateHeroStats CalculateHeroStats(string defId, int level, int fusionCount, int expertiseLevel){
		object result = default(object);
		try {
			queries.context.storage.writeLock = true;
			object result1 = subqueries.calculateHeroStats(defId, level, fusionCount, expertiseLevel);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		// A non-null object is wrapped in ReturnType_calculateHeroStats; null stays null.
		if (result != null) {
			return new lanvetor.evtedor.modules.heroes.heroesQueries.ReturnType_calculateHeroStats(result);
		}
		return null;
	}



	public virtual int GetExpertiseLevel(int points){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getExpertiseLevel(points);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetHeroOfSquad(int squadId){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getHeroOfSquad(squadId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual double GetSquadHeroRelativeHealth(string squadId, string chainEventId){
		double result = default(double);
		try {
			queries.context.storage.writeLock = true;
			double result1 = subqueries.getSquadHeroRelativeHealth(squadId, chainEventId);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetExpertiseCards(int points){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getExpertiseCards(points);
			queries.context.storage.writeLock = false;
			result = result1;
		} catch (System.Exception e) {
			haxe.lang.Exceptions.exception = e;
			queries.context.storage.writeLock = false;
			throw;
		}
		return result;
	}



	public virtual int GetHeroForExpertiseCardTutorial(){
		int result = default(int);
		try {
			queries.context.storage.writeLock = true;
			int result1 = subqueries.getHeroForExpertiseCardTutorial();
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
