/*
 * Supplies a fixed player level: the int given to the constructor is kept in level and returned
 * unchanged by getCurrentLevel, with no stored player data read. The other overrides let the Haxe
 * runtime read, write and invoke members by name hash. Hashes for level and getCurrentLevel are
 * handled here, and every other hash goes to the HxObject base.
 */
using System;

namespace evtedor.modules.player
{
	public class DummyPlayerLevelProvider : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, global::evtedor.modules.player.CurrentLevelProvider
	{
		public int level;
		
		/// <summary>
		/// This constructor runs no initialiser, so level stays at the int default of 0 until
		/// something writes it.
		/// </summary>
		public DummyPlayerLevelProvider(global::haxe.lang.EmptyObject empty)
		{
		}
		#line default
		
		public DummyPlayerLevelProvider(int level)
		{
			global::evtedor.modules.player.DummyPlayerLevelProvider.__hx_ctor_evtedor_modules_player_DummyPlayerLevelProvider(this, level);
		}
		#line default
		
		/// <summary>
		/// There is no range check: any int, including negative values, is stored exactly as given.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_player_DummyPlayerLevelProvider(global::evtedor.modules.player.DummyPlayerLevelProvider __hx_this, int level)
		{
			__hx_this.level = level;
		}
		#line default
		public virtual int getCurrentLevel()
		{
			return this.level;
		}
		
		
		/// <summary>
		/// On the numeric write path, the int cast truncates toward zero, so writing 3.9 stores 3.
		/// The caller still gets back the original 3.9.
		/// </summary>
		public  override   double __hx_setField_f(string @field, int hash, double value, bool handleProperties)
		{
			int __temp_hash231 = ((int) (hash) );
			if (__temp_hash231 == 1919096196) {
				this.level = ((int) (value) );
				return value;
			}
			else {
				return base.__hx_setField_f(@field, hash, value, handleProperties);
			}
		}
		
		
		/// <summary>
		/// The object write path converts with Runtime.toInt and returns the value it was given,
		/// not the converted int.
		/// </summary>
		public  override   object __hx_setField(string @field, int hash, object value, bool handleProperties)
		{
			int __temp_hash232 = ((int) (hash) );
			if (__temp_hash232 == 1919096196) {
				this.level = global::haxe.lang.Runtime.toInt(value);
				return value;
			}
			else {
				return base.__hx_setField(@field, hash, value, handleProperties);
			}
		}
		
		
		/// <summary>
		/// Looking up getCurrentLevel by hash returns a new Closure bound to this instance on every
		/// call, not the level value.
		/// </summary>
		public  override   object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 1549357121:
				{
					return new global::haxe.lang.Closure(this, "getCurrentLevel", 1549357121);
				}
				
				
				case 1919096196:
				{
					return this.level;
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// The numeric read widens level to double, so a level of 7 comes back as 7.0.
		/// </summary>
		public  override   double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties)
		{
			int __temp_hash233 = ((int) (hash) );
			if (__temp_hash233 == 1919096196) {
				return ((double) (this.level) );
			}
			else {
				return base.__hx_getField_f(@field, hash, throwErrors, handleProperties);
			}
		}
		
		
		/// <summary>
		/// dynargs is not read, because getCurrentLevel takes no arguments.
		/// </summary>
		public  override   object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			int __temp_hash234 = ((int) (hash) );
			if (__temp_hash234 == 1549357121) {
				return this.getCurrentLevel();
			}
			else {
				return base.__hx_invokeField(@field, hash, dynargs);
			}
		}
		
		
		/// <summary>
		/// Only level is listed; method names are not added. The base class then appends its own
		/// field names after it.
		/// </summary>
		public  override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("level");
			base.__hx_getFields(baseArr);
		}
		
	}
}
