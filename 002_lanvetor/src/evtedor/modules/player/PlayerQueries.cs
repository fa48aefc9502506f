/*
 * Answers questions about the player from two sources: saved data in storage.data (name and
 * renamesCount) and definitions in defStorage (rename costs and expertise card settings). Every
 * query re-reads storage.data through self and player with null guards, so a missing record reads
 * as no name or zero renames. The two rename queries share one rule: counts below 2 are free, and
 * later renames are priced from renameSettings.costs. getExpertiseCards needs the expertiseCard
 * definition and throws a wrapped HaxeException when it or its expertisePoints is absent. The
 * reflection overrides expose both storage fields and the four queries by hash.
 */
using System;
using evtedor.core;

namespace evtedor.modules.player
{
	public class PlayerQueries : global::haxe.lang.HxObject
	{
		public global::evtedor.core.DataStorage storage;
		
		public global::evtedor.core.DefStorage defStorage;
		
		public PlayerQueries(global::haxe.lang.EmptyObject empty)
		{
		}
		#line default
		
		public PlayerQueries(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage)
		{
			global::evtedor.modules.player.PlayerQueries.__hx_ctor_evtedor_modules_player_PlayerQueries(this, storage, defStorage);
		}
		#line default
		
		protected static void __hx_ctor_evtedor_modules_player_PlayerQueries(global::evtedor.modules.player.PlayerQueries __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage)
		{
			__hx_this.storage = storage;
			__hx_this.defStorage = defStorage;
		}
		#line default
		public virtual bool hasName()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object player = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
			// Returns false when self, player or name is missing, because the chain then yields a
			// null string. Any non-null name returns true.
			return !((( player != null ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(player, "name", 1224700491, true)) : null) == default(string));
		}
		
		
		public virtual bool freeRenameAvailable()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object player = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
			object renamesCount = ( player != null ) ? global::haxe.lang.Runtime.getField(player, "renamesCount", 1199903066, true) : null;
			// A missing count is treated as 0, so counts 0 and 1 give true and 2 or more give
			// false. This uses the same threshold as nextRenameCost.
			return (( renamesCount != null ) ? global::haxe.lang.Runtime.toInt(renamesCount) : 0) < 2;
		}
		
		
		/// <summary>
		/// Counts below 2 return 0 before any cost definition is read. Above that, the index into
		/// costs is renamesCount minus 2, capped at the last entry. Example: with costs [100, 200,
		/// 400], count 3 gives min(1, 2) = 1, so the cost is 200. Count 10 gives min(8, 2) = 2, so
		/// the cost is 400, and the last cost repeats for every further rename.
		/// </summary>
		public virtual int nextRenameCost()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object player = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
			object renamesCount = ( player != null ) ? global::haxe.lang.Runtime.getField(player, "renamesCount", 1199903066, true) : null;
			if ((( renamesCount != null ) ? global::haxe.lang.Runtime.toInt(renamesCount) : 0) < 2) {
				return 0;
			}
			else {
				// The player chain is walked a second time instead of reusing the first count.
				// Both reads agree as long as storage.data does not change in between.
				object self2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object player2 = ( self2 != null ) ? global::haxe.lang.Runtime.getField(self2, "player", 934865761, true) : null;
				object renamesCount2 = ( player2 != null ) ? global::haxe.lang.Runtime.getField(player2, "renamesCount", 1199903066, true) : null;
				// The value at renameSettings.costs is cast to Array, so a definition of any other
				// type throws InvalidCastException.
				global::haxe.root.Array costs = ((global::haxe.root.Array) (this.defStorage._get(new global::haxe.root.Array(new object[]{"renameSettings", "costs"}))) );
				// Math.Min works on doubles here, and the result is cast back to int before it is
				// used as the index.
				return global::haxe.lang.Runtime.toInt(costs.__get(((int) (global::System.Math.Min(((double) (((( renamesCount2 != null ) ? global::haxe.lang.Runtime.toInt(renamesCount2) : 0) - 2)) ), ((double) ((costs.length - 1)) ))) )));
			}
		}
		
		
		public virtual int getExpertiseCards(int points)
		{
			int cards = default(int);
			object exp = this.defStorage._get(new global::haxe.root.Array(new object[]{"heroBoostConsumables", "expertiseCard"}));
			if (exp != null) {
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/player/PlayerQueries.hx:31: characters 29-101)");
			}
			
			object expPoints = global::haxe.lang.Runtime.getField(exp, "expertisePoints", 1282674068, true);
			int expCount = default(int);
			if (expPoints != null) {
				expCount = global::haxe.lang.Runtime.toInt(expPoints);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/player/PlayerQueries.hx:32: characters 35-71)");
			}
			
			// Integer division drops the remainder: 250 points with expertisePoints 100 gives 2
			// cards. Negative points truncate toward zero, and an expertisePoints of 0 throws
			// DivideByZeroException.
			cards = ((int) (points / expCount) );
			return cards;
		}
		
		
		public  override   object __hx_setField(string @field, int hash, object value, bool handleProperties)
		{
			// Each matched hash casts the value to the field's declared type. A hash that matches
			// neither field goes to HxObject.
			switch (hash) {
				case 845725686:
				{
					this.defStorage = ((global::evtedor.core.DefStorage) (value) );
					return value;
				}
				
				
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		public  override   object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 525051272:
				{
					return new global::haxe.lang.Closure(this, "getExpertiseCards", 525051272);
				}
				
				
				case 1901331390:
				{
					return new global::haxe.lang.Closure(this, "nextRenameCost", 1901331390);
				}
				
				
				case 848116511:
				{
					return new global::haxe.lang.Closure(this, "freeRenameAvailable", 848116511);
				}
				
				
				case 407081669:
				{
					return new global::haxe.lang.Closure(this, "hasName", 407081669);
				}
				
				
				case 845725686:
				{
					return this.defStorage;
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		public  override   object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (hash) {
				case 525051272:
				{
					// getExpertiseCards is the only query that takes an argument. dynargs[0] goes
					// through Runtime.toInt, so an empty dynargs array throws
					// IndexOutOfRangeException.
					return this.getExpertiseCards(((int) (((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) )) ));
				}
				
				
				case 1901331390:
				{
					return this.nextRenameCost();
				}
				
				
				case 848116511:
				{
					return this.freeRenameAvailable();
				}
				
				
				case 407081669:
				{
					return this.hasName();
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
		}
		
		
		public  override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			// defStorage is pushed first, then storage, and the base class adds its names after
			// both.
			baseArr.push("defStorage");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
	}
}
