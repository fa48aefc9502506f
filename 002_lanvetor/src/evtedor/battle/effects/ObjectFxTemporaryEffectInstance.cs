/*
 * Ties a map object's visual effect state to the lifetime of a temporary effect. onEnter records
 * the end time and tells the event handler that object id has entered state fx, and onExit tells
 * it that the object has left that state. Both calls are skipped when handler is null. The __hx_
 * overrides let the Haxe runtime read and write id, fx and handler by name, and they pass every
 * other name to the base class.
 */
using global::System;

namespace evtedor.battle.effects {
	public class ObjectFxTemporaryEffectInstance : global::evtedor.battle.effects.TemporaryEffectInstance {
		/// <summary>
		/// Leaves id at 0, fx at its default value and handler null. Nothing is reported until
		/// these are assigned and onEnter runs.
		/// </summary>
		public ObjectFxTemporaryEffectInstance(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public ObjectFxTemporaryEffectInstance(int id, global::evtedor.battle.EffectState fx, global::evtedor.battle.IEventHandler handler) {
			global::evtedor.battle.effects.ObjectFxTemporaryEffectInstance.__hx_ctor_evtedor_battle_effects_ObjectFxTemporaryEffectInstance(this, id, fx, handler);
		}
		
		
		/// <summary>
		/// Only stores the three values. The handler hears nothing until onEnter, so creating an
		/// instance has no visible effect yet.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_effects_ObjectFxTemporaryEffectInstance(global::evtedor.battle.effects.ObjectFxTemporaryEffectInstance __hx_this, int id, global::evtedor.battle.EffectState fx, global::evtedor.battle.IEventHandler handler) {
			__hx_this.id = id;
			__hx_this.fx = fx;
			__hx_this.handler = handler;
		}
		
		
		public int id;
		
		public global::evtedor.battle.EffectState fx;
		
		public global::evtedor.battle.IEventHandler handler;
		
		/// <summary>
		/// endTime is written before the null check, so it is recorded even when no handler
		/// listens. onExtend is not overridden in this class.
		/// </summary>
		public override void onEnter(int endTime) {
			this.endTime = endTime;
			if (this.handler != null) {
				this.handler.ObjectEnterEffectState(this.id, this.fx);
			}
			
		}
		
		
		/// <summary>
		/// endTime is left as it was, and only the leave notification is sent.
		/// </summary>
		public override void onExit() {
			if (this.handler != null) {
				this.handler.ObjectLeaveEffectState(this.id, this.fx);
			}
			
		}
		
		
		/// <summary>
		/// Numeric write path. Only id is handled here, and the cast truncates toward zero, so a
		/// value of 3.9 stores 3.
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
		/// fx arrives boxed and is unboxed straight to int before it becomes an EffectState. A
		/// value boxed as another numeric type, such as double, throws InvalidCastException here.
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
		/// Method names return a Closure bound to this instance. Field names return the current
		/// value, and fx is boxed as an EffectState.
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
		/// Pushes this class's field names before the base class's names, so the list starts with
		/// handler, fx and id.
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
