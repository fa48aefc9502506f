/*
 * Exposes the game-logic query layer to C# callers by wrapping each call on one shared Queries
 * object. Every query method follows the same path: it sets the storage write lock, runs the
 * query, clears the lock, and then turns the loosely typed result into a C# type. The loosely
 * typed results are Haxe objects, arrays and dynamic field sets. If a query throws, the exception
 * is stored in the Haxe runtime's exception slot, the lock is cleared, and the exception is
 * rethrown unchanged. Six sub-APIs built in the constructor share the same Queries instance, so
 * their calls and these ones read the same context and storage.
 */
using System;
using System.Collections.Generic;

namespace lanvetor
{
	/// <summary>
	/// Facade over evtedor.client.Queries. All methods are virtual, so a subclass can intercept any
	/// single query while keeping the lock and conversion handling of the others. The class holds
	/// no state of its own beyond the Queries reference and the six sub-API objects, which the
	/// constructor fixes and nothing later reassigns.
	/// </summary>
	public class QueryAPI
	{
		/// <summary>
		/// The one Queries instance behind every call here. Each method reaches through it to
		/// context.storage.writeLock, so that flag is shared with the sub-APIs and with anything
		/// else that holds the same storage.
		/// </summary>
		protected global::evtedor.client.Queries queries;

		/// <summary>
		/// The six sub-API fields are readonly, so each is assigned once in the constructor and
		/// later calls always reach the same object. Each is built from the root Queries plus one
		/// of its sub-objects.
		/// </summary>
		public readonly QueryAPI_mapLayout MapLayout;

		public readonly QueryAPI_npcChain NpcChain;

		public readonly QueryAPI_heroes Heroes;

		public readonly QueryAPI_research Research;

		public readonly QueryAPI_perks Perks;

		public readonly QueryAPI_player Player;

		/// <summary>
		/// Stores the Queries reference first, then builds each sub-API from it. A null argument
		/// throws NullReferenceException at the first access to this.queries.mapLayout, before any
		/// sub-API exists. In that case no QueryAPI instance is returned.
		/// </summary>
		public QueryAPI(global::evtedor.client.Queries queries)
		{
			this.queries = queries;

			// Each sub-API receives both the root Queries and its own part, such as mapLayout.
			// This lets it reach the shared context.storage lock as well as its specific query
			// object.
			MapLayout = new QueryAPI_mapLayout(this.queries, this.queries.mapLayout);

			NpcChain = new QueryAPI_npcChain(this.queries, this.queries.npcChain);

			Heroes = new QueryAPI_heroes(this.queries, this.queries.heroes);

			Research = new QueryAPI_research(this.queries, this.queries.research);

			Perks = new QueryAPI_perks(this.queries, this.queries.perks);

			Player = new QueryAPI_player(this.queries, this.queries.player);
		}

		/// <summary>
		/// Builds an analytics event from a name by delegating to queries.createEvent. The DnaEvent
		/// comes back as is, with no wrapping, because the query already returns that type. This
		/// method shows the lock-and-rethrow pattern that every other query method repeats.
		/// </summary>
		public virtual global::evtedor.modules.analytics.DnaEvent CreateEvent(string name)
		{
			// Stays null unless the try block finishes. On failure the method rethrows, so a
			// caller never sees this default.
			global::evtedor.modules.analytics.DnaEvent result = null;

			try
			{
				// The write lock is raised before the query runs and stays raised for its whole
				// duration. The flag is a plain boolean, so it carries no nesting depth, and any
				// code that runs during the query sees it as true.
				queries.context.storage.writeLock = true;

				// The value is first held in a temporary and is assigned to result only after the
				// lock is cleared. A throw here therefore leaves result untouched.
				global::evtedor.modules.analytics.DnaEvent __tmp = queries.createEvent(name);

				// This clears the lock on the success path. The catch block clears it on the
				// failure path, so after the method returns or throws, the flag is false either
				// way.
				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				// The caught exception is saved in the Haxe runtime's shared static exception slot
				// before rethrowing. Code that reads that slot sees the most recent failure from
				// any wrapper.
				haxe.lang.Exceptions.exception = __e;
				// Without this line, a failed query would leave writeLock set to true after the
				// exception left the method.
				queries.context.storage.writeLock = false;
				// A bare throw rethrows the same exception object with its original stack trace.
				// Callers see the query's own exception type, not a wrapped one.
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Asks the query layer for a map item object built from the given id, definition id,
		/// position and slot id. The raw result is then wrapped in the C# MapItem type. If the
		/// query returns null, the method returns null.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.MapItem CreateFakeMapItemObject(int itemId, string defId, int x, int y, string slotId)
		{
			// Typed as object because the query returns a dynamic value. The conversion to MapItem
			// happens only after the lock has been released.
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.createFakeMapItemObject(itemId, defId, x, y, slotId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			// The wrapper is built only when the query produced an object. A null from the query
			// becomes a null MapItem rather than a wrapper around null.
			if(result != null)
			{
				// The wrapper type is looked up by its full name as a string. Renaming or moving
				// lanvetor.evtedor.gameData.MapItem breaks this line at run time, not at compile time.
				return (lanvetor.evtedor.gameData.MapItem) ChildClassFactory.create<object>("lanvetor.evtedor.gameData.MapItem", result);
			}
			
			return null;
		}

		/// <summary>
		/// Returns whether the definition id is craftable, exactly as the query decides it. Its
		/// default of false is never returned on failure, because the catch block rethrows.
		/// </summary>
		public virtual bool IsCraftable(string defId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isCraftable(defId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Looks up purchase data for a product id. The word Try in the name shows up only as a
		/// null return: the method returns null when the query produces none and throws only if the
		/// query itself throws.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.SrPurchaseInfo TryGetSrPurchaseData(string productId)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.tryGetSrPurchaseData(productId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				// The factory is called with the type name and the raw object, and its object
				// result is cast explicitly. If the factory returns an instance of another type,
				// the cast throws InvalidCastException; if it returns null, the method returns
				// null.
				return (lanvetor.evtedor.gameData.SrPurchaseInfo) ChildClassFactory.create<object>("lanvetor.evtedor.gameData.SrPurchaseInfo", result);
			}
			
			return null;
		}

		/// <summary>
		/// Passes an experience amount straight to the query and returns its int level unchanged.
		/// No range checks are made here, so negative or very large values go to the query layer as
		/// given.
		/// </summary>
		public virtual int GetLevel(int exp)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getLevel(exp);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Same pass-through shape as GetLevel: an int goes in, and the query's int comes out with
		/// no conversion.
		/// </summary>
		public virtual int GetExpertiseCards(int points)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getExpertiseCards(points);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetConsumableCount(string id)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getConsumableCount(id);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// The time argument is passed through unchanged. This class never reads a clock, so every
		/// time-dependent answer depends on the value the caller supplies.
		/// </summary>
		public virtual bool IsAnyLotteryAvailable(double time)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isAnyLotteryAvailable(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the query's string for the cell id. Both branches below return the same value,
		/// so the caller gets exactly what the query produced, null included.
		/// </summary>
		public virtual string GetCurrentLocation(string cellId)
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getCurrentLocation(cellId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		/// <summary>
		/// A string pass-through with no argument. A null from the query reaches the caller as
		/// null.
		/// </summary>
		public virtual string GetTimeZone()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getTimeZone();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		/// <summary>
		/// Both doubles go to the query unchanged. Whatever offset convention the query uses for
		/// time and timeOffset applies here too, since this wrapper adds nothing.
		/// </summary>
		public virtual double GetNextDayStartTime(double time, double timeOffset)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getNextDayStartTime(time, timeOffset);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// The resource type string is forwarded without validation. An unknown type produces
		/// whatever the query returns or throws for it.
		/// </summary>
		public virtual int GetPlayerResourceLimit(string resourceType)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getPlayerResourceLimit(resourceType);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns a double multiplier for a resource type, taken directly from the query with no
		/// rounding or clamping.
		/// </summary>
		public virtual double GetHeroesResourceMultipliersByResType(string resourceType)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getHeroesResourceMultipliersByResType(resourceType);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetPlayerResourceRate(string resourceType)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getPlayerResourceRate(resourceType);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Gets a speed-up cost from the query as a dynamic object whose fields are cost keys. It
		/// then copies that object into a new Dictionary of string to int. A null result returns
		/// null; an object with no fields returns an empty dictionary.
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<string, int> GetSpeedUpCost(double remainTime, double duration, string type)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getSpeedUpCost(remainTime, duration, type);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				// The conversion runs after the lock is released, so the lock does not cover
				// reading the returned object's fields.
				object __obj1 = result;
				System.Collections.Generic.Dictionary<string, int> __tmp1 = new System.Collections.Generic.Dictionary<string, int>();
				int __ctmp2 = 0;
				// Reflect.fields lists the returned object's field names. Each name becomes one
				// dictionary key, so the dictionary has exactly as many entries as the object has
				// fields.
				haxe.root.Array __arr2 = haxe.root.Reflect.fields(__obj1);
				while (( __ctmp2 < __arr2.length ))
				{
					// The index is advanced right after reading the name, so each name is visited
					// once and the loop ends when the index equals the array length.
					string __key2 = haxe.lang.Runtime.toString(__arr2.__get(__ctmp2));
					__ctmp2++;
					// Each field value is converted with the runtime's toInt before it is added.
					// For example, fields a=5 and b=3 become the entries "a"→5 and "b"→3.
					// Dictionary.Add throws if the same key is added twice.
					__tmp1.Add(__key2, ((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__obj1, __key2)) ) ));
				}

				return __tmp1;
			}
			
			return null;
		}

		/// <summary>
		/// Sends a cost dictionary to the query, converted into a dynamic object, and converts the
		/// dynamic object it gets back into a new dictionary. The input dictionary is only read,
		/// never changed. A null result gives null.
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<string, int> GetResourcesCost(System.Collections.Generic.Dictionary<string, int> cost, string type)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;
				global::evtedor.client.Queries _g = queries;
				// The input conversion happens inside the try, after the lock is set. A null cost
				// throws NullReferenceException here, which is caught, clears the lock, and is
				// rethrown.
				System.Collections.Generic.Dictionary<string, int>.Enumerator _g_gen = cost.GetEnumerator();
				// An empty dynamic object is created. The four empty arrays are its starting field
				// storage, and the loop below fills it with one field per dictionary entry.
				object _g_a = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				while (_g_gen.MoveNext())
				{
					// Each entry becomes a field named by its key with its int value. For example,
					// {"x":2,"y":7} becomes an object with fields x=2 and y=7.
					haxe.root.Reflect.setField(_g_a, _g_gen.Current.Key, _g_gen.Current.Value);
				}

				// The query is called through the local _g, which refers to the same queries
				// instance as the field.
				object __tmp = _g.getResourcesCost(_g_a, type);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			// The output conversion is the same field-by-field copy used in GetSpeedUpCost. The
			// returned dictionary is a new object, separate from the cost argument.
			if(result != null)
			{
				object __obj1 = result;
				System.Collections.Generic.Dictionary<string, int> __tmp1 = new System.Collections.Generic.Dictionary<string, int>();
				int __ctmp2 = 0;
				haxe.root.Array __arr2 = haxe.root.Reflect.fields(__obj1);
				while (( __ctmp2 < __arr2.length ))
				{
					string __key2 = haxe.lang.Runtime.toString(__arr2.__get(__ctmp2));
					__ctmp2++;
					__tmp1.Add(__key2, ((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__obj1, __key2)) ) ));
				}

				return __tmp1;
			}
			
			return null;
		}

		/// <summary>
		/// Forwards a squad id and a chain definition id and returns the query's double unchanged.
		/// </summary>
		public virtual double GetSquadHeroRelativeHealth(string squadId, string chainDefId)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getSquadHeroRelativeHealth(squadId, chainDefId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the query's boolean for the chain definition id.
		/// </summary>
		public virtual bool AllNpcChainSquadsAreHealthy(string chainDefId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.allNpcChainSquadsAreHealthy(chainDefId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Runs a clan war recruit calculation and wraps a non-null result in
		/// ReturnType_calculateClanWarUnitRecruit. A null result becomes a null return.
		/// </summary>
		public virtual lanvetor.evtedor.client.queries.ReturnType_calculateClanWarUnitRecruit CalculateClanWarUnitRecruit(int attackId, int squadId, string unitId)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.calculateClanWarUnitRecruit(attackId, squadId, unitId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				// The wrapper is built with a direct constructor, not the name-based factory, so
				// renaming this type is caught at compile time.
				return new lanvetor.evtedor.client.queries.ReturnType_calculateClanWarUnitRecruit(result);
			}
			
			return null;
		}

		/// <summary>
		/// Returns the recruit cost as a dictionary, using the same field-to-entry copy as the
		/// other cost methods. The instant flag is forwarded unchanged.
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<string, int> CalculateUnitRecruitCost(int groundId, string unitDefId, bool instant)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.calculateUnitRecruitCost(groundId, unitDefId, instant);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				object __obj1 = result;
				System.Collections.Generic.Dictionary<string, int> __tmp1 = new System.Collections.Generic.Dictionary<string, int>();
				int __ctmp2 = 0;
				haxe.root.Array __arr2 = haxe.root.Reflect.fields(__obj1);
				while (( __ctmp2 < __arr2.length ))
				{
					string __key2 = haxe.lang.Runtime.toString(__arr2.__get(__ctmp2));
					__ctmp2++;
					__tmp1.Add(__key2, ((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__obj1, __key2)) ) ));
				}

				return __tmp1;
			}
			
			return null;
		}

		/// <summary>
		/// The mission type string goes to the query, and the int cost comes back untouched.
		/// </summary>
		public virtual int CalculateSkipMissionStageCost(string missionType)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.calculateSkipMissionStageCost(missionType);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Takes no arguments and returns the query's int count directly.
		/// </summary>
		public virtual int GetAvailableContracts()
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getAvailableContracts();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Both arguments are forwarded as given. Any comparison of value against storage happens
		/// in the query.
		/// </summary>
		public virtual bool IsStorageFilledFor(string resType, int value)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isStorageFilledFor(resType, value);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// A no-argument boolean query. Its answer depends only on the state held by the shared
		/// Queries object.
		/// </summary>
		public virtual bool IsPrimaryOwnedMap()
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isPrimaryOwnedMap();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Checks the cell id against the query layer. An unknown id gives whatever the query
		/// returns or throws for it.
		/// </summary>
		public virtual bool IsCellLocked(string cellId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isCellLocked(cellId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool IsCellBuyable(string cellId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isCellBuyable(cellId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the query's int mine level with no conversion.
		/// </summary>
		public virtual int GetMineLevel()
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getMineLevel();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Passes the skill id, fusion counter and effect index through and returns the double
		/// power without rounding.
		/// </summary>
		public virtual double CalculateSkillPower(string skillId, int fusionCounter, int effectIndex)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.calculateSkillPower(skillId, fusionCounter, effectIndex);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Same shape as CalculateSkillPower, but takes a level where that method takes a fusion
		/// counter.
		/// </summary>
		public virtual double CalculateSlotSkillPower(string skillId, int level, int effectIndex)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.calculateSlotSkillPower(skillId, level, effectIndex);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// effectIndex defaults to 0 when omitted. The query is called under the same name,
		/// GeHeroSkillMaxLevel, with both arguments.
		/// </summary>
		public virtual int GeHeroSkillMaxLevel(string skillId, int effectIndex = 0)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.GeHeroSkillMaxLevel(skillId, effectIndex);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Computes hero stats for a definition at the given level, fusion counter and expertise
		/// level. A non-null result is wrapped in ReturnType_calculateHeroStats.
		/// </summary>
		public virtual lanvetor.evtedor.client.queries.ReturnType_calculateHeroStats CalculateHeroStats(string defId, int level, int fusionCounter, int expertiseLevel)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.calculateHeroStats(defId, level, fusionCounter, expertiseLevel);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.client.queries.ReturnType_calculateHeroStats(result);
			}
			
			return null;
		}

		/// <summary>
		/// Wraps the hire cost and count result in ReturnType_getUnitsHireCostAndCount, or returns
		/// null when the query returns null.
		/// </summary>
		public virtual lanvetor.evtedor.client.queries.ReturnType_getUnitsHireCostAndCount GetUnitsHireCostAndCount(string unitId, int squadId)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getUnitsHireCostAndCount(unitId, squadId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.client.queries.ReturnType_getUnitsHireCostAndCount(result);
			}
			
			return null;
		}

		/// <summary>
		/// The fusion counter goes in and the slot count comes back as an int, unchanged.
		/// </summary>
		public virtual int GetHeroSlotsCount(int heroFusionCounter)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getHeroSlotsCount(heroFusionCounter);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetOpenSlotsCount(int expertiseLevel)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getOpenSlotsCount(expertiseLevel);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the query's string for the ability id as is, null included.
		/// </summary>
		public virtual string GetBonusForAbility(string id)
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getBonusForAbility(id);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		/// <summary>
		/// Gets a Haxe array of ability records for a bonus id and rank, then wraps each element in
		/// HeroAbilityData. Element order is kept, and an empty array gives an empty C# array
		/// rather than null.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.HeroAbilityData[] GetAbilitiesForBonus(string bonusId, int rank)
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getAbilitiesForBonus(bonusId, rank);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				// The C# array is sized to the Haxe array's length once, before the loop.
				int __len =  __this.length ;
				lanvetor.evtedor.gameData.HeroAbilityData[] __ret = new lanvetor.evtedor.gameData.HeroAbilityData[__len];
				// The postfix decrement compares first and then decrements, so a length of 3 fills
				// indexes 2, 1 and 0 in that order. A length of 0 never enters the loop.
				while (__len-- > 0){
					// Each element is wrapped in a new object at the same index. A null element
					// still goes to the HeroAbilityData constructor.
					__ret[__len] = new lanvetor.evtedor.gameData.HeroAbilityData(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Converts the query's array to a string array, keeping the order of the elements.
		/// </summary>
		public virtual string[] GetHeroAbilityEffects(int heroId)
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getHeroAbilityEffects(heroId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				string[] __ret = new string[__len];
				while (__len-- > 0){
					// Each element goes through the runtime's toString, so elements that are not
					// strings still produce string entries.
					__ret[__len] = haxe.lang.Runtime.toString(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Wraps each element of the hero's set bonus array in HeroAbilityBonusData, using the same
		/// reverse fill as the other array conversions.
		/// </summary>
		public virtual lanvetor.evtedor.defData.HeroAbilityBonusData[] GetHeroAbilitySetBonuses(int heroId)
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getHeroAbilitySetBonuses(heroId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				lanvetor.evtedor.defData.HeroAbilityBonusData[] __ret = new lanvetor.evtedor.defData.HeroAbilityBonusData[__len];
				while (__len-- > 0){
					__ret[__len] = new lanvetor.evtedor.defData.HeroAbilityBonusData(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Copies both C# arrays into Haxe arrays and asks the query for the matching set bonuses.
		/// The two arrays are converted independently and their lengths are never compared, so a
		/// mismatch reaches the query as is.
		/// </summary>
		public virtual lanvetor.evtedor.defData.HeroAbilityBonusData[] GetAbilitySetBonuses(string[] abilities, int[] levels)
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;
				global::evtedor.client.Queries _g = queries;
				// The Haxe array is created over an object array of the same length. Every slot
				// then holds a value, since the loop sets every index from 0 to Length−1.
				haxe.root.Array _g_a = new haxe.root.Array(new object[abilities.Length]);
				int _g1 = 0;
				int _g2 = abilities.Length;
				// A null abilities array throws NullReferenceException at abilities.Length. The
				// exception goes through the catch, clears the lock and is rethrown.
				while (( _g1 < _g2 ))
				{
					int i = _g1++;
					_g_a.__set(i, abilities[i]);
				}

				// Each int from levels is stored as a boxed object in the Haxe array.
				haxe.root.Array _g_a1 = new haxe.root.Array(new object[levels.Length]);
				int _g11 = 0;
				int _g21 = levels.Length;
				while (( _g11 < _g21 ))
				{
					int i = _g11++;
					_g_a1.__set(i, levels[i]);
				}

				// The result comes back as a Haxe array and is converted outside the try, after
				// the lock is cleared.
				haxe.root.Array __tmp = _g.getAbilitySetBonuses(_g_a, _g_a1);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				lanvetor.evtedor.defData.HeroAbilityBonusData[] __ret = new lanvetor.evtedor.defData.HeroAbilityBonusData[__len];
				while (__len-- > 0){
					__ret[__len] = new lanvetor.evtedor.defData.HeroAbilityBonusData(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Returns null when the query returns null, and otherwise the result converted to int.
		/// Callers can tell a missing value apart from 0 by checking HasValue.
		/// </summary>
		public virtual System.Nullable<int> TryGetNextHeroSlotFusionCounter(int heroFusionCounter, int currentSlots)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.tryGetNextHeroSlotFusionCounter(heroFusionCounter, currentSlots);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				// The runtime's toInt converts the dynamic result, and the int is then boxed into
				// the Nullable return.
				return ((int) (haxe.lang.Runtime.toInt(result) ) );
			}
			
			return null;
		}

		/// <summary>
		/// Computes the reward at stake for a cell at the given time and wraps a non-null result in
		/// BattleRewardAtStake.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.BattleRewardAtStake CalculateCellRewardWithBonus(string cellId, double time)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.calculateCellRewardWithBonus(cellId, time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.BattleRewardAtStake(result);
			}
			
			return null;
		}

		/// <summary>
		/// Same wrapping as CalculateCellRewardWithBonus, but keyed by a battle report id with no
		/// time argument.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.BattleRewardAtStake CalculateBattleReportRewardWithBonus(int battleReportId)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.calculateBattleReportRewardWithBonus(battleReportId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.BattleRewardAtStake(result);
			}
			
			return null;
		}

		/// <summary>
		/// Keyed by a district id. A null result returns null rather than an empty reward.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.BattleRewardAtStake CalculateClanWarFirstPeriodRewardWithBonus(int districtId)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.calculateClanWarFirstPeriodRewardWithBonus(districtId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.BattleRewardAtStake(result);
			}
			
			return null;
		}

		/// <summary>
		/// Forwards the zone count and returns the query's int rate.
		/// </summary>
		public virtual int GetZonesTributeRate(int zonesCount)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getZonesTributeRate(zonesCount);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the query's double time for the cell, with no conversion of units.
		/// </summary>
		public virtual double GetLastTributeTime(string cellId)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getLastTributeTime(cellId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Wraps the query's tribute result for the given command time in TributeData. A null
		/// result returns null.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.TributeData GetZoneTribute(double commandTime)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getZoneTribute(commandTime);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.TributeData(result);
			}
			
			return null;
		}

		public virtual int GetResTributeRate(string type)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getResTributeRate(type);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Same as GetZoneTribute, but for a resource type as well as a time.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.TributeData GetMinesTribute(string resType, double commandTime)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getMinesTribute(resType, commandTime);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.TributeData(result);
			}
			
			return null;
		}

		/// <summary>
		/// Converts the consumables dictionary to a dynamic object and the heroes array to a Haxe
		/// array, then asks the query for the hero boost. The result is wrapped in
		/// ReturnType_calculateHeroBoost.
		/// </summary>
		public virtual lanvetor.evtedor.client.queries.ReturnType_calculateHeroBoost CalculateHeroBoost(int heroId, System.Collections.Generic.Dictionary<string, int> consumables, int[] heroes)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;
				global::evtedor.client.Queries _g = queries;
				// A null consumables argument fails here, inside the try, so the lock is still
				// cleared before the rethrow.
				System.Collections.Generic.Dictionary<string, int>.Enumerator _g_gen = consumables.GetEnumerator();
				object _g_a = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				while (_g_gen.MoveNext())
				{
					haxe.root.Reflect.setField(_g_a, _g_gen.Current.Key, _g_gen.Current.Value);
				}

				// The heroes ids are copied index for index. For example, [4, 9] becomes a Haxe
				// array with 4 at index 0 and 9 at index 1.
				haxe.root.Array _g_a1 = new haxe.root.Array(new object[heroes.Length]);
				int _g1 = 0;
				int _g2 = heroes.Length;
				while (( _g1 < _g2 ))
				{
					int i = _g1++;
					_g_a1.__set(i, heroes[i]);
				}

				// heroId is passed as a plain int. Only the two collections need converting.
				object __tmp = _g.calculateHeroBoost(heroId, _g_a, _g_a1);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.client.queries.ReturnType_calculateHeroBoost(result);
			}
			
			return null;
		}

		/// <summary>
		/// Returns the experience for a sacrifice from the donor hero to the acceptor hero,
		/// straight from the query.
		/// </summary>
		public virtual int CalculateHeroSacrificeExp(int donorHeroId, int acceptorHeroId)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.calculateHeroSacrificeExp(donorHeroId, acceptorHeroId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Both arguments are forwarded. Whatever the query returns for a buff type with no active
		/// buff reaches the caller unchanged.
		/// </summary>
		public virtual double GetFirstActiveBuffOfTypeTimeLeft(string buffType, double time)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getFirstActiveBuffOfTypeTimeLeft(buffType, time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the query's boolean for whether a buff of the type is active at the given time.
		/// </summary>
		public virtual bool IsBuffOfTypeActive(string buffType, double time)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isBuffOfTypeActive(buffType, time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Wraps the cost for a unit at a level in CostData, or returns null when the query returns
		/// none.
		/// </summary>
		public virtual lanvetor.evtedor.defData.CostData GetUnitUpgradeCost(string unitId, int level)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getUnitUpgradeCost(unitId, level);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.defData.CostData(result);
			}
			
			return null;
		}

		/// <summary>
		/// Same shape as GetUnitUpgradeCost, keyed by a mine id.
		/// </summary>
		public virtual lanvetor.evtedor.defData.CostData GetMineUpgradeCost(string mineId, int level)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getMineUpgradeCost(mineId, level);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.defData.CostData(result);
			}
			
			return null;
		}

		/// <summary>
		/// Same shape again, keyed by an action id.
		/// </summary>
		public virtual lanvetor.evtedor.defData.CostData GetActionUpgradeCost(string actionId, int level)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getActionUpgradeCost(actionId, level);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.defData.CostData(result);
			}
			
			return null;
		}

		/// <summary>
		/// Returns the first sale for the slot at the given time, wrapped in SaleData. A null
		/// result returns null.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.SaleData GetFirstActiveSaleBySlot(string slot, double time)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getFirstActiveSaleBySlot(slot, time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.SaleData(result);
			}
			
			return null;
		}

		/// <summary>
		/// Takes no time argument. Whatever filtering the query applies, this wrapper adds none.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.SaleData GetFirstSaleBySlot(string slot)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getFirstSaleBySlot(slot);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.SaleData(result);
			}
			
			return null;
		}

		/// <summary>
		/// Wraps the query's sale result for the chest and time in SaleData.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.SaleData GetActiveChestSale(string chestId, double time)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getActiveChestSale(chestId, time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.SaleData(result);
			}
			
			return null;
		}

		/// <summary>
		/// Wraps the sale type result in ProductSaleType. Here a non-null object is wrapped through
		/// a constructor, not returned as an enum value.
		/// </summary>
		public virtual lanvetor.evtedor.defData.ProductSaleType GetActiveIapSaleType(double time)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getActiveIapSaleType(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.defData.ProductSaleType(result);
			}
			
			return null;
		}

		/// <summary>
		/// Converts the query's dynamic object into a Dictionary of int to double. Each field name
		/// is parsed as an integer key, and each field value is converted to a double.
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<int, double> GetHeroesMultipliers()
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getHeroesMultipliers();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				object __obj1 = result;
				System.Collections.Generic.Dictionary<int, double> __tmp1 = new System.Collections.Generic.Dictionary<int, double>();
				int __ctmp2 = 0;
				haxe.root.Array __arr2 = haxe.root.Reflect.fields(__obj1);
				while (( __ctmp2 < __arr2.length ))
				{
					string __key2 = haxe.lang.Runtime.toString(__arr2.__get(__ctmp2));
					__ctmp2++;
					// Std.parseInt reads the field name, and toInt turns its result into the key.
					// For example, a field "12" holding 1.5 becomes the entry 12→1.5. If two names
					// parse to the same integer, Add throws.
					__tmp1.Add(((int) (haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(__key2)) ) ), ((double) (haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(__obj1, __key2)) ) ));
				}

				return __tmp1;
			}
			
			return null;
		}

		/// <summary>
		/// Forwards the definition id, amount and addedHero flag, and wraps the result in
		/// AddHeroPartsClientResult.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.AddHeroPartsClientResult GetFakeAddHeroPartsClientResult(string defId, int amount, bool addedHero)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.GetFakeAddHeroPartsClientResult(defId, amount, addedHero);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.AddHeroPartsClientResult(result);
			}
			
			return null;
		}

		/// <summary>
		/// Wraps each offer in the query's array in OfferData, keeping the order of the elements.
		/// An empty array gives an empty C# array.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.OfferData[] GetActiveGlobalOffers(double time)
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getActiveGlobalOffers(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				lanvetor.evtedor.gameData.OfferData[] __ret = new lanvetor.evtedor.gameData.OfferData[__len];
				while (__len-- > 0){
					__ret[__len] = new lanvetor.evtedor.gameData.OfferData(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Same conversion as GetActiveGlobalOffers, over the local offers query.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.OfferData[] GetActiveLocalOffers(double time)
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getActiveLocalOffers(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				lanvetor.evtedor.gameData.OfferData[] __ret = new lanvetor.evtedor.gameData.OfferData[__len];
				while (__len-- > 0){
					__ret[__len] = new lanvetor.evtedor.gameData.OfferData(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Same conversion over the combined offers query. Each wrapper here is a separate array,
		/// with no merging done in C#.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.OfferData[] GetActiveOffers(double time)
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getActiveOffers(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				lanvetor.evtedor.gameData.OfferData[] __ret = new lanvetor.evtedor.gameData.OfferData[__len];
				while (__len-- > 0){
					__ret[__len] = new lanvetor.evtedor.gameData.OfferData(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Returns the query's boolean for the given time.
		/// </summary>
		public virtual bool IsFreeChestAvailable(double time)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isFreeChestAvailable(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Takes no time argument and returns the query's double unchanged.
		/// </summary>
		public virtual double GetFreeChestTime()
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getFreeChestTime();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the query's chest id string as is, null included.
		/// </summary>
		public virtual string GetFreeChestId()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getFreeChestId();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		public virtual bool CanOpenChest(string chestId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.canOpenChest(chestId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Wraps the reward for the int id in FreeChestsDef, or returns null.
		/// </summary>
		public virtual lanvetor.evtedor.defData.FreeChestsDef GetRegularChestReward(int id)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getRegularChestReward(id);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.defData.FreeChestsDef(result);
			}
			
			return null;
		}

		/// <summary>
		/// Forwards the time and returns the query's double.
		/// </summary>
		public virtual double GetNextGlobalUpdateTime(double time)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getNextGlobalUpdateTime(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Maps a map id to a cell id through the query, returning null when the query does.
		/// </summary>
		public virtual string GetCellIdByMapId(string mapId)
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getCellIdByMapId(mapId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		/// <summary>
		/// Takes no input. Which advice comes back, and whether repeated calls return the same one,
		/// is decided inside the query. A null result gives null.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.AdviceData ChooseAdvice()
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.chooseAdvice();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.gameData.AdviceData(result);
			}
			
			return null;
		}

		/// <summary>
		/// The data string is forwarded unparsed. Any interpretation of it happens in the query.
		/// </summary>
		public virtual bool CheckAdviceCondition(int adviceId, string data)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.checkAdviceCondition(adviceId, data);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool AdviceConditionRequiresPrimaryMap(int adviceId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.adviceConditionRequiresPrimaryMap(adviceId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Wraps the maximum-level result for the hero in ReturnType_getMaxHeroLevel.
		/// </summary>
		public virtual lanvetor.evtedor.client.queries.ReturnType_getMaxHeroLevel GetMaxHeroLevel(int heroId)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getMaxHeroLevel(heroId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.client.queries.ReturnType_getMaxHeroLevel(result);
			}
			
			return null;
		}

		public virtual int GetWinRating(string cellId)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getWinRating(cellId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// The parameter is named adConentId here but adContentId in AdWaitTimeLeft. The spelling
		/// does not affect the call, since arguments bind by position.
		/// </summary>
		public virtual bool IsAdAvailable(string adConentId, double time)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isAdAvailable(adConentId, time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool IsFyberBoatRewardGenerated()
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isFyberBoatRewardGenerated();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool IsFyberBoatRewardReadyToClaim()
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isFyberBoatRewardReadyToClaim();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// A no-argument query that returns the speed-up timespan as a double, unchanged.
		/// </summary>
		public virtual double GetTimespanOfAdSpeedup()
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getTimespanOfAdSpeedup();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool CanReceiveBattleRewardBonus(string adConentId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.canReceiveBattleRewardBonus(adConentId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the remaining wait for the ad content at the given time as a double from the
		/// query.
		/// </summary>
		public virtual double AdWaitTimeLeft(string adContentId, double time)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.adWaitTimeLeft(adContentId, time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the query's cell id string for the cell type, null included.
		/// </summary>
		public virtual string GetLastCapturedCell(string cellType)
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getLastCapturedCell(cellType);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		public virtual string GetFirstPlayerEnemyBaseCellId()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getFirstPlayerEnemyBaseCellId();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		/// <summary>
		/// Wraps each element of the query's prize pack array in PrizeReward. An empty pack gives
		/// an empty array and a null pack gives null.
		/// </summary>
		public virtual lanvetor.evtedor.prizeReward.PrizeReward[] GetPreprocessedPrizePack()
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getPreprocessedPrizePack();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				lanvetor.evtedor.prizeReward.PrizeReward[] __ret = new lanvetor.evtedor.prizeReward.PrizeReward[__len];
				while (__len-- > 0){
					__ret[__len] = new lanvetor.evtedor.prizeReward.PrizeReward(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Wraps each reward for the chest in ChestReward, keeping the query's order.
		/// </summary>
		public virtual lanvetor.evtedor.defData.ChestReward[] GetAllChestRewards(string chestId)
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getAllChestRewards(chestId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				lanvetor.evtedor.defData.ChestReward[] __ret = new lanvetor.evtedor.defData.ChestReward[__len];
				while (__len-- > 0){
					__ret[__len] = new lanvetor.evtedor.defData.ChestReward(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Returns the query's int level directly.
		/// </summary>
		public virtual int GetClanDonateLevel()
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getClanDonateLevel();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetMaxClanDonateLevel()
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getMaxClanDonateLevel();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// This method and the four definition-id getters after it all return the query's string
		/// unchanged.
		/// </summary>
		public virtual string GetClanConsumableDefId()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getClanConsumableDefId();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		public virtual string GetExpertiseCardDefId()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getExpertiseCardDefId();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		public virtual string GetLotteryTokenDefId()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getLotteryTokenDefId();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		public virtual string GetClanHhConsumableDefId()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getClanHhConsumableDefId();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		public virtual string GetAbilityDiceDefId()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getAbilityDiceDefId();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		/// <summary>
		/// Converts a donate experience amount to a level through the query. This is separate from
		/// GetLevel and GetClanLevel, which call other queries.
		/// </summary>
		public virtual int ClanDonateExpToLevel(int exp)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.clanDonateExpToLevel(exp);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Wraps the current level definition in ClanDonateLevelDef. A null result, for example
		/// when the query has none, returns null.
		/// </summary>
		public virtual lanvetor.evtedor.defData.ClanDonateLevelDef GetClanDonateLevelDef()
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getClanDonateLevelDef();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.defData.ClanDonateLevelDef(result);
			}
			
			return null;
		}

		/// <summary>
		/// Same wrapping for the next level definition. Callers can check for null to tell whether
		/// the query returned one.
		/// </summary>
		public virtual lanvetor.evtedor.defData.ClanDonateLevelDef GetClanDonateNextLevelDef()
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getClanDonateNextLevelDef();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.defData.ClanDonateLevelDef(result);
			}
			
			return null;
		}

		/// <summary>
		/// Converts the resources dictionary to a dynamic object and returns the query's int
		/// experience for it. The dictionary is only enumerated, never changed.
		/// </summary>
		public virtual int ClanDonateResourcesToExp(System.Collections.Generic.Dictionary<string, int> resources)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;
				global::evtedor.client.Queries _g = queries;
				// A null resources argument throws here after the lock is set. The catch clears
				// the lock and rethrows the NullReferenceException.
				System.Collections.Generic.Dictionary<string, int>.Enumerator _g_gen = resources.GetEnumerator();
				object _g_a = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				while (_g_gen.MoveNext())
				{
					haxe.root.Reflect.setField(_g_a, _g_gen.Current.Key, _g_gen.Current.Value);
				}

				// The int comes back with no further conversion, unlike the cost methods, which
				// convert a dynamic object back into a dictionary.
				int __tmp = _g.clanDonateResourcesToExp(_g_a);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool IsClanPerkPackAvailable(string treeId, string packId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isClanPerkPackAvailable(treeId, packId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Converts the query's array into an int array, passing each element through toInt. A null
		/// array gives null.
		/// </summary>
		public virtual int[] GetAvailableFreeDailyRewards()
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getAvailableFreeDailyRewards();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				int[] __ret = new int[__len];
				while (__len-- > 0){
					// For example, a Haxe array holding 1, 3 and 5 becomes new int[]{1, 3, 5},
					// filled from the last index down.
					__ret[__len] = ((int) (haxe.lang.Runtime.toInt(__this.__get(__len)) ) );
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// Wraps the grade definition for the tree, pack and grade index in ClanPerkGradeDef. The
		/// index goes to the query without any bounds check here.
		/// </summary>
		public virtual lanvetor.evtedor.defData.ClanPerkGradeDef GetClanPerkGrade(string treeId, string packId, int gradeIndex)
		{
			object result = null;

			try
			{
				queries.context.storage.writeLock = true;

				object __tmp = queries.getClanPerkGrade(treeId, packId, gradeIndex);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return new lanvetor.evtedor.defData.ClanPerkGradeDef(result);
			}
			
			return null;
		}

		public virtual int GetClanLevel(int exp)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getClanLevel(exp);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetAttacksCountPerWar()
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getAttacksCountPerWar();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Both percentages are forwarded as ints, and the points come back unchanged.
		/// </summary>
		public virtual int CalcPointsForCarrierDamage(int initialHqHpPercent, int resultingHqHpPercent)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.calcPointsForCarrierDamage(initialHqHpPercent, resultingHqHpPercent);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual double GetTimeForNextDailyStreakCountDay(double curTime)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getTimeForNextDailyStreakCountDay(curTime);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetDaysForNextDailyReward()
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getDaysForNextDailyReward();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the query's serialized state string. The lock is held while the string is
		/// produced.
		/// </summary>
		public virtual string GetSerializedState()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getSerializedState();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		/// <summary>
		/// Returns the query's debug string as is.
		/// </summary>
		public virtual string GetDebugBattleActions()
		{
			string result = null;

			try
			{
				queries.context.storage.writeLock = true;

				string __tmp = queries.getDebugBattleActions();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				return result;
			}
			
			return null;
		}

		public virtual bool IsSubscriptionRewardAvailable(double time)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isSubscriptionRewardAvailable(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool IsTutorDone(string tutorId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isTutorDone(tutorId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Converts the query's array of mutator entries for the unit and time into a string array,
		/// using toString on each element.
		/// </summary>
		public virtual string[] GetActiveUnitMutator(double time, string unitId)
		{
			haxe.root.Array result = null;

			try
			{
				queries.context.storage.writeLock = true;

				haxe.root.Array __tmp = queries.getActiveUnitMutator(time, unitId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			if(result != null)
			{
				haxe.root.Array __this = result;
				int __len =  __this.length ;
				string[] __ret = new string[__len];
				while (__len-- > 0){
					__ret[__len] = haxe.lang.Runtime.toString(__this.__get(__len));
				}

				return __ret;
			}
			
			return null;
		}

		/// <summary>
		/// All four time values go to the query unchanged. The period number it returns is passed
		/// back as an int.
		/// </summary>
		public virtual int GetPeriodNumber(double time, double userOffset, double eventOffset, double period)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getPeriodNumber(time, userOffset, eventOffset, period);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// The counterpart of GetPeriodNumber: it takes a period number with the same offsets and
		/// period, and returns the query's start time.
		/// </summary>
		public virtual double GetPeriodStartTime(int periodNum, double userOffset, double eventOffset, double period)
		{
			double result = default(double);

			try
			{
				queries.context.storage.writeLock = true;

				double __tmp = queries.getPeriodStartTime(periodNum, userOffset, eventOffset, period);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetMarketTypeLimit(string marketType)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getMarketTypeLimit(marketType);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetUnitResearchLevel(string defId)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getUnitResearchLevel(defId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetActionResearchLevel(string defId)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getActionResearchLevel(defId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetMineResearchLevel(string defId)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getMineResearchLevel(defId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the limit for a definition type. It pairs with GetMapItemsCount, which returns
		/// the current count for the same type string.
		/// </summary>
		public virtual int GetMapItemLimit(string defType)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getMapItemLimit(defType);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual int GetMapItemsCount(string defType)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getMapItemsCount(defType);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool CheckBaseSkinAvailable(string baseSkinId)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.checkBaseSkinAvailable(baseSkinId);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// The spendReal flag is forwarded unchanged, and the query returns the boolean answer for
		/// that cell and time.
		/// </summary>
		public virtual bool CanStartCellBattle(double time, string cellId, bool spendReal)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.canStartCellBattle(time, cellId, spendReal);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool CanStartHeroCraftTutorial()
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.canStartHeroCraftTutorial();

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool IsInformersEventActive(double time)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isInformersEventActive(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool IsInformersEventAvailable(double time)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.isInformersEventAvailable(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool CanGetInformersOnCell(string cellId, double time)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.canGetInformersOnCell(cellId, time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		public virtual bool CanSpawnInformersBase(double time)
		{
			bool result = default(bool);

			try
			{
				queries.context.storage.writeLock = true;

				bool __tmp = queries.canSpawnInformersBase(time);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Forwards the base index and base count, and returns the query's int points.
		/// </summary>
		public virtual int GetClanHeadhuntingBasePoints(int baseIndex, int basesCount)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getClanHeadhuntingBasePoints(baseIndex, basesCount);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}

		/// <summary>
		/// Returns the reset count between the two times as computed by the query. Like every
		/// method here, it clears the lock before returning or rethrowing.
		/// </summary>
		public virtual int GetCurrentClanHeadhuntingMilestoneResetsCount(double startTime, double currentTime)
		{
			int result = default(int);

			try
			{
				queries.context.storage.writeLock = true;

				int __tmp = queries.getCurrentClanHeadhuntingMilestoneResetsCount(startTime, currentTime);

				queries.context.storage.writeLock = false;

				result = __tmp;
			}
			catch(System.Exception __e) {
				haxe.lang.Exceptions.exception = __e;
				queries.context.storage.writeLock = false;
				throw ;
			}

			return result;
		}
	}
}
