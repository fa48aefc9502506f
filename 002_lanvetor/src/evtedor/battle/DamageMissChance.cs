/*
 * Tracks stacked miss-chance effects as one running total, missChance. apply adds a source's
 * percent only the first time its id is seen and always sets that id's expiry to time+duration.
 * unapply subtracts the percent stored on the instance being removed. The expires map and
 * instances list come from StackedEffectBase. The nested DamageMissChanceInstance keeps the id and
 * percent of each source counted in the total.
 */
using System;
using evtedor.battle.effects;

namespace evtedor.battle {

	public class DamageMissChance : global::evtedor.battle.effects.StackedEffectBase {
		
		public DamageMissChance(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public DamageMissChance() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.DamageMissChance.__hx_ctor_evtedor_battle_DamageMissChance(this);
		}
		
		
		/// <summary>
		/// StackedEffectBase setup runs first so expires and instances exist, and then the total
		/// starts at 0.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_DamageMissChance(global::evtedor.battle.DamageMissChance __hx_this) {
			global::evtedor.battle.effects.StackedEffectBase.__hx_ctor_evtedor_battle_effects_StackedEffectBase(__hx_this);
			__hx_this.missChance = 0;
		}
		
		
		/// <summary>
		/// Sum of the percents of every instance that has been applied and not yet unapplied.
		/// </summary>
		public int missChance;
		
		
		/// <summary>
		/// Returns true only when the id has no expiry entry yet. Reapplying an id extends or
		/// shortens its expiry but keeps its first percent. For example, apply(0,3,10,40) gives
		/// missChance 10 and expiry 40; apply(5,3,25,40) leaves missChance at 10, sets expiry 45
		/// and returns false.
		/// </summary>
		public virtual   bool apply(int time, int id, int percent, int duration) {
			bool result = false;
			if ( ! (this.expires.exists(id)) ) {
				this.missChance += percent;
				this.instances.push(((global::evtedor.battle._DamageMissChance.DamageMissChanceInstance) (new global::evtedor.battle._DamageMissChance.DamageMissChanceInstance(id, percent)) ));
				result = true;
			}
			
			// Runs whether or not the id was new, replacing any earlier expiry for that id.
			this.expires.set(id, ( time + duration ));
			return result;
		}
		
		
		/// <summary>
		/// Uses the instance's own percent, so the total returns to its value before that id's
		/// apply. Nothing besides missChance is changed here.
		/// </summary>
		public override  void unapply(object thisInstance) {
			global::evtedor.battle._DamageMissChance.DamageMissChanceInstance _this = ((global::evtedor.battle._DamageMissChance.DamageMissChanceInstance) (thisInstance) );
			this.missChance -= _this.percent;
		}
		
		
		public override  double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 814594576:
				{
					this.missChance = ((int) (value) );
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
				case 814594576:
				{
					this.missChance = ((int) (global::haxe.lang.Runtime.toInt(value)) );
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
				
				
				case 814594576:
				{
					return this.missChance;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override  double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 814594576:
				{
					return ((double) (this.missChance) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// unapply is dispatched through Runtime.slowCallField; apply is called directly with its
		/// four arguments converted to int.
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
		/// Lists missChance ahead of the base class's field names.
		/// </summary>
		public override  void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("missChance");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
	namespace _DamageMissChance {
		
		/// <summary>
		/// Stores the percent that one applied source added to missChance, so unapply can remove
		/// exactly that amount.
		/// </summary>
		public class DamageMissChanceInstance : global::evtedor.battle.effects.StackedEffectInstance {
			
			public DamageMissChanceInstance(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
			}
			
			
			public DamageMissChanceInstance(int id, int percent) : base(global::haxe.lang.EmptyObject.EMPTY) {
				global::evtedor.battle._DamageMissChance.DamageMissChanceInstance.__hx_ctor_evtedor_battle__DamageMissChance_DamageMissChanceInstance(this, id, percent);
			}
			
			
			/// <summary>
			/// The base constructor stores the id, then this one stores the percent.
			/// </summary>
			protected static void __hx_ctor_evtedor_battle__DamageMissChance_DamageMissChanceInstance(global::evtedor.battle._DamageMissChance.DamageMissChanceInstance __hx_this, int id, int percent) {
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
