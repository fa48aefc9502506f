/*
 * Derives the player's current level from saved experience. getCurrentLevel walks storage.data
 * through self, player and exp, then passes the experience total to getLevel from
 * DefBasedLevelProvider. That base was initialised with the levels array given to the constructor.
 * The reflection overrides expose storage and getCurrentLevel by hash and pass all other hashes to
 * the base class.
 */
using System;
using evtedor.core;
using haxe.lang;

namespace evtedor.modules.player
{
	public class PlayerLevelProvider : global::evtedor.modules.player.DefBasedLevelProvider, global::haxe.lang.IHxObject, global::evtedor.modules.player.CurrentLevelProvider
	{
		/// <summary>
		/// storage.data is read again on every getCurrentLevel call and nothing is cached, so
		/// changes to the saved data show up on the next call.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		public PlayerLevelProvider(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
		}
		#line default
		
		public PlayerLevelProvider(global::evtedor.core.DataStorage storage, global::haxe.root.Array levels) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.modules.player.PlayerLevelProvider.__hx_ctor_evtedor_modules_player_PlayerLevelProvider(this, storage, levels);
		}
		#line default
		
		/// <summary>
		/// storage is assigned first, and then the base initialiser receives levels. The cast to
		/// Array&lt;object&gt; throws InvalidCastException if levels is not actually an
		/// Array&lt;object&gt;.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_player_PlayerLevelProvider(global::evtedor.modules.player.PlayerLevelProvider __hx_this, global::evtedor.core.DataStorage storage, global::haxe.root.Array levels)
		{
			__hx_this.storage = storage;
			global::evtedor.modules.player.DefBasedLevelProvider.__hx_ctor_evtedor_modules_player_DefBasedLevelProvider(__hx_this, ((global::haxe.root.Array<object>) (levels)));
		}
		#line default
		public virtual int getCurrentLevel()
		{
			// Each step is null-guarded: a missing self or player makes the rest of the chain
			// null. A missing exp counts as 0, so a save without experience resolves to
			// getLevel(0).
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object player = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
			object exp = ( player != null ) ? global::haxe.lang.Runtime.getField(player, "exp", 5049501, true) : null;
			return this.getLevel(( exp != null ) ? global::haxe.lang.Runtime.toInt(exp) : 0);
		}
		
		
		public  override   object __hx_setField(string @field, int hash, object value, bool handleProperties)
		{
			int __temp_hash229 = ((int) (hash) );
			if (__temp_hash229 == 1151917883) {
				// Writing storage by hash casts the value to DataStorage, so a value of another
				// type throws InvalidCastException instead of being ignored.
				this.storage = ((global::evtedor.core.DataStorage) (value) );
				return value;
			}
			else {
				return base.__hx_setField(@field, hash, value, handleProperties);
			}
		}
		
		
		/// <summary>
		/// The getCurrentLevel hash yields a fresh Closure, and the storage hash yields the
		/// reference itself. Every other hash, including those of inherited members, is resolved by
		/// DefBasedLevelProvider.
		/// </summary>
		public  override   object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 1549357121:
				{
					return new global::haxe.lang.Closure(this, "getCurrentLevel", 1549357121);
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
			// dynargs is not read, because getCurrentLevel takes no arguments.
			int __temp_hash230 = ((int) (hash) );
			if (__temp_hash230 == 1549357121) {
				return this.getCurrentLevel();
			}
			else {
				return base.__hx_invokeField(@field, hash, dynargs);
			}
		}
		
		
		public  override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			// storage is pushed before the base class adds its names, so it comes ahead of the
			// inherited fields in baseArr.
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
	}
}
