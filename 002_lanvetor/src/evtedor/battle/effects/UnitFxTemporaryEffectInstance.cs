/*
 * Ties a unit's visual effect state to the lifetime of a temporary effect. On entry it stores the
 * end time and reports UnitEnterEffectState for unit id and state fx. On exit it reports
 * UnitLeaveEffectState, and each report is skipped when handler is null. Apart from these handler
 * calls, it behaves like the object version, and its __hx_ overrides expose id, fx and handler to
 * the Haxe runtime by name.
 */
using global::System;

namespace evtedor.battle.effects {
	public class UnitFxTemporaryEffectInstance : global::evtedor.battle.effects.TemporaryEffectInstance {
		/// <summary>
		/// Creates the instance with no fields set: id 0, fx at its default value and handler null.
		/// </summary>
		public UnitFxTemporaryEffectInstance(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public UnitFxTemporaryEffectInstance(int id, global::evtedor.battle.EffectState fx, global::evtedor.battle.IEventHandler handler) {
			global::evtedor.battle.effects.UnitFxTemporaryEffectInstance.__hx_ctor_evtedor_battle_effects_UnitFxTemporaryEffectInstance(this, id, fx, handler);
		}
		
		
		/// <summary>
		/// Stores the unit id, the state and the handler without notifying anyone. The first report
		/// happens in onEnter.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_effects_UnitFxTemporaryEffectInstance(global::evtedor.battle.effects.UnitFxTemporaryEffectInstance __hx_this, int id, global::evtedor.battle.EffectState fx, global::evtedor.battle.IEventHandler handler) {
			__hx_this.id = id;
			__hx_this.fx = fx;
			__hx_this.handler = handler;
		}
		
		
		public int id;
		
		public global::evtedor.battle.EffectState fx;
		
		public global::evtedor.battle.IEventHandler handler;
		
		/// <summary>
		/// The end time is kept even with no handler, because it is assigned before the null check.
		/// This class does not override onExtend.
		/// </summary>
		public override void onEnter(int endTime) {
			this.endTime = endTime;
			if (this.handler != null) {
				this.handler.UnitEnterEffectState(this.id, this.fx);
			}
			
		}
		
		
		/// <summary>
		/// Sends only the leave report and leaves endTime untouched.
		/// </summary>
		public override void onExit() {
			if (this.handler != null) {
				this.handler.UnitLeaveEffectState(this.id, this.fx);
			}
			
		}
		
		
		/// <summary>
		/// Handles id only. The double-to-int cast drops the fraction, so -2.7 becomes -2.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 23515:
				{
					this.id = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// handler goes through safeCast and id through Runtime.toInt. fx is unboxed directly as
		/// int, so it must arrive boxed as an int.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1171632074:
				{
					this.handler = global::haxe.lang.Runtime.safeCast<global::evtedor.battle.IEventHandler>(value);
					return value;
				}
				
				
				case 22866:
				{
					this.fx = ((global::evtedor.battle.EffectState) (((int) (value) )) );
					return value;
				}
				
				
				case 23515:
				{
					this.id = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Method names give Closures bound to this instance. Field names give their current
		/// values, and unknown names fall back to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1705508829:
				{
					return new global::haxe.lang.Closure(this, "onExit", 1705508829);
				}
				
				
				case 113511289:
				{
					return new global::haxe.lang.Closure(this, "onEnter", 113511289);
				}
				
				
				case 1171632074:
				{
					return this.handler;
				}
				
				
				case 22866:
				{
					return ((global::evtedor.battle.EffectState) (((int) (this.fx) )) );
				}
				
				
				case 23515:
				{
					return this.id;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// id is the only numeric field, returned widened to double.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 23515:
				{
					return ((double) (this.id) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Lists handler, fx and id ahead of the base class's fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("handler");
			baseArr.push("fx");
			baseArr.push("id");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
}
