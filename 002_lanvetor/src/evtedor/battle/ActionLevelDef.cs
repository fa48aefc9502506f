/*
 * Holds the per-level values of an action: duration, cooldown, damage and count. ActionDef.init
 * calls this class's init once per level, chaining each level to the one before it. The damage
 * value is scaled by 100, and a count of zero is filled in from the previous level. The __hx_*
 * overrides give the runtime hash-based access to the four int fields and to init.
 */
using System;
using evtedor.battle;

namespace evtedor.battle {

	public class ActionLevelDef : global::haxe.lang.HxObject {
		
		public ActionLevelDef(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ActionLevelDef() {
			global::evtedor.battle.ActionLevelDef.__hx_ctor_evtedor_battle_ActionLevelDef(this);
		}
		
		
		/// <summary>
		/// All four fields start at 0.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_ActionLevelDef(global::evtedor.battle.ActionLevelDef __hx_this) {
			__hx_this.count = 0;
			__hx_this.damage = 0;
			__hx_this.cooldown = 0;
			__hx_this.duration = 0;
		}
		
		
		public int duration;
		
		public int cooldown;
		
		public int damage;
		
		public int count;
		
		
		/// <summary>
		/// Multiplies damage by 100 on every call, so 5 becomes 500; calling init twice would yield
		/// 50000. If prev is non-null with a positive count and this level's count is 0, the count
		/// is inherited: prev.count 3 with this.count 0 gives 3. Because the previous level was
		/// initialized first, an inherited count keeps carrying forward through later zero-count
		/// levels.
		/// </summary>
		public virtual   void init(global::evtedor.battle.ActionLevelDef prev) {
			this.damage *= 100;
			if (( ( prev != default(global::evtedor.battle.ActionLevelDef) ) && ( prev.count > 0 ) )) {
				if (( this.count == 0 )) {
					this.count = prev.count;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Float setter that truncates the value into the matching int field; any other hash goes
		/// to the base class.
		/// </summary>
		public override  double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1248019663:
				{
					this.count = ((int) (value) );
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = ((int) (value) );
					return value;
				}
				
				
				case 2040679339:
				{
					this.cooldown = ((int) (value) );
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override  object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1248019663:
				{
					this.count = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 2040679339:
				{
					this.cooldown = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// init is exposed as a Closure, and the four fields are returned boxed.
		/// </summary>
		public override  object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1169898256:
				{
					return new global::haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 1248019663:
				{
					return this.count;
				}
				
				
				case 501518447:
				{
					return this.damage;
				}
				
				
				case 2040679339:
				{
					return this.cooldown;
				}
				
				
				case 344854356:
				{
					return this.duration;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override  double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1248019663:
				{
					return ((double) (this.count) );
				}
				
				
				case 501518447:
				{
					return ((double) (this.damage) );
				}
				
				
				case 2040679339:
				{
					return ((double) (this.cooldown) );
				}
				
				
				case 344854356:
				{
					return ((double) (this.duration) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// init is the only method dispatched here, and the call returns null.
		/// </summary>
		public override  object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1169898256:
				{
					this.init(((global::evtedor.battle.ActionLevelDef) (dynargs[0]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Lists the four field names ahead of the base class's names.
		/// </summary>
		public override  void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("count");
			baseArr.push("damage");
			baseArr.push("cooldown");
			baseArr.push("duration");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
	
}
