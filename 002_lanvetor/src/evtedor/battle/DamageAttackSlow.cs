/*
 * Tracks stacked attack-slow effects as one running total, shotSpeedupPenalty. apply adds a
 * source's percent the first time its id appears and always sets that id's expiry time. unapply
 * subtracts the percent stored on a given instance. The expires map and instances list come from
 * StackedEffectBase. The nested DamageAttackSlowInstance records the id and percent that each
 * apply added.
 */
using System;
using evtedor.battle.effects;

namespace evtedor.battle {

	public class DamageAttackSlow : global::evtedor.battle.effects.StackedEffectBase {
		
		public DamageAttackSlow(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public DamageAttackSlow() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.DamageAttackSlow.__hx_ctor_evtedor_battle_DamageAttackSlow(this);
		}
		
		
		/// <summary>
		/// Runs the StackedEffectBase setup first, so expires and instances are ready, and then
		/// zeroes the penalty.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_DamageAttackSlow(global::evtedor.battle.DamageAttackSlow __hx_this) {
			global::evtedor.battle.effects.StackedEffectBase.__hx_ctor_evtedor_battle_effects_StackedEffectBase(__hx_this);
			__hx_this.shotSpeedupPenalty = 0;
		}
		
		
		/// <summary>
		/// Sum of the percent values of every instance applied and not yet unapplied.
		/// </summary>
		public int shotSpeedupPenalty;
		
		
		/// <summary>
		/// Returns true only for an id with no expiry entry. A repeat of the same id refreshes its
		/// expiry but ignores the new percent. For example, apply(100,7,20,50) gives penalty 20 and
		/// expiry 150 and returns true; a later apply(120,7,30,50) keeps penalty 20, sets expiry
		/// 170 and returns false.
		/// </summary>
		public virtual   bool apply(int time, int id, int percent, int duration) {
			bool result = false;
			if ( ! (this.expires.exists(id)) ) {
				this.shotSpeedupPenalty += percent;
				this.instances.push(((global::evtedor.battle._DamageAttackSlow.DamageAttackSlowInstance) (new global::evtedor.battle._DamageAttackSlow.DamageAttackSlowInstance(id, percent)) ));
				result = true;
			}
			
			// Runs in both branches and overwrites the old entry. A smaller time+duration
			// therefore moves the expiry earlier.
			this.expires.set(id, ( time + duration ));
			return result;
		}
		
		
		/// <summary>
		/// Subtracts the percent saved on the instance, so it removes exactly what apply added for
		/// that id. Only the running total changes here.
		/// </summary>
		public override  void unapply(object thisInstance) {
			global::evtedor.battle._DamageAttackSlow.DamageAttackSlowInstance _this = ((global::evtedor.battle._DamageAttackSlow.DamageAttackSlowInstance) (thisInstance) );
			this.shotSpeedupPenalty -= _this.percent;
		}
		
		
		public override  double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1128889761:
				{
					this.shotSpeedupPenalty = ((int) (value) );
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
				case 1128889761:
				{
					this.shotSpeedupPenalty = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override  object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 550272117:
				{
					return new global::haxe.lang.Closure(this, "unapply", 550272117);
				}
				
				
				case 607880558:
				{
					return new global::haxe.lang.Closure(this, "apply", 607880558);
				}
				
				
				case 1128889761:
				{
					return this.shotSpeedupPenalty;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override  double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1128889761:
				{
					return ((double) (this.shotSpeedupPenalty) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// unapply is routed by name through Runtime.slowCallField, while apply is called directly
		/// with all four arguments converted to int.
		/// </summary>
		public override  object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 550272117:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 607880558:
				{
					return this.apply(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[3])) ));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Lists shotSpeedupPenalty ahead of the base class's field names.
		/// </summary>
		public override  void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("shotSpeedupPenalty");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
	namespace _DamageAttackSlow {
		
		/// <summary>
		/// Records, for one applied source, the percent that was added to the penalty total, so
		/// unapply can subtract the same amount.
		/// </summary>
		public class DamageAttackSlowInstance : global::evtedor.battle.effects.StackedEffectInstance {
			
			public DamageAttackSlowInstance(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
			}
			
			
			public DamageAttackSlowInstance(int id, int percent) : base(global::haxe.lang.EmptyObject.EMPTY) {
				global::evtedor.battle._DamageAttackSlow.DamageAttackSlowInstance.__hx_ctor_evtedor_battle__DamageAttackSlow_DamageAttackSlowInstance(this, id, percent);
			}
			
			
			/// <summary>
			/// Lets StackedEffectInstance store the id, then keeps the percent.
			/// </summary>
			protected static void __hx_ctor_evtedor_battle__DamageAttackSlow_DamageAttackSlowInstance(global::evtedor.battle._DamageAttackSlow.DamageAttackSlowInstance __hx_this, int id, int percent) {
				global::evtedor.battle.effects.StackedEffectInstance.__hx_ctor_evtedor_battle_effects_StackedEffectInstance(__hx_this, id);
				__hx_this.percent = percent;
			}
			
			
			public int percent;
			
			
			/// <summary>
			/// Float setter that truncates the value into percent; other hashes go to the base
			/// class.
			/// </summary>
			public override  double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
				switch (hash) {
					case 2027596485:
					{
						this.percent = ((int) (value) );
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
					case 2027596485:
					{
						this.percent = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
			
			
			public override  object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
				switch (hash) {
					case 2027596485:
					{
						return this.percent;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
			
			
			public override  double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
				switch (hash) {
					case 2027596485:
					{
						return ((double) (this.percent) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
			
			
			/// <summary>
			/// Lists percent ahead of the base instance's field names.
			/// </summary>
			public override  void __hx_getFields(global::haxe.root.Array baseArr) {
				baseArr.push("percent");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
			
		}
		
	}
	
}
