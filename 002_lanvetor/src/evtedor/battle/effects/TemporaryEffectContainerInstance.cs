/*
 * Bundles several TemporaryEffectInstance children into one effect. onEnter, onExtend and onExit
 * are forwarded to every child in array order, and each child gets the same end time.
 * Building.createEffect uses this to wrap a single object freeze effect.
 */
using global::System;

namespace evtedor.battle.effects {
	public class TemporaryEffectContainerInstance : global::evtedor.battle.effects.TemporaryEffectInstance {
		public TemporaryEffectContainerInstance(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		/// <summary>
		/// The array reference is stored as passed, so later changes to it by the caller change
		/// which children receive calls.
		/// </summary>
		public TemporaryEffectContainerInstance(global::haxe.root.Array<object> children) {
			global::evtedor.battle.effects.TemporaryEffectContainerInstance.__hx_ctor_evtedor_battle_effects_TemporaryEffectContainerInstance(this, children);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_effects_TemporaryEffectContainerInstance(global::evtedor.battle.effects.TemporaryEffectContainerInstance __hx_this, global::haxe.root.Array<object> children) {
			__hx_this.children = children;
		}
		
		
		public global::haxe.root.Array<object> children;
		
		/// <summary>
		/// Sets this container's endTime first, then enters each child. With an empty array only
		/// endTime changes. An element that is not a TemporaryEffectInstance makes the cast throw
		/// partway through, after earlier children have already entered.
		/// </summary>
		public override void onEnter(int endTime) {
			this.endTime = endTime;
			int index = 0;
			global::haxe.root.Array<object> items = this.children;
			// length is read again on each pass, so a child appended during the loop is visited
			// too. index is advanced before the call.
			while (index < items.length) {
				global::evtedor.battle.effects.TemporaryEffectInstance child = ((global::evtedor.battle.effects.TemporaryEffectInstance) (items[index]) );
				 ++ index;
				child.onEnter(endTime);
			}
			
		}
		
		
		/// <summary>
		/// Mirrors onEnter. Every child is extended to the same endTime, whatever its own previous
		/// end time was.
		/// </summary>
		public override void onExtend(int endTime) {
			this.endTime = endTime;
			int index = 0;
			global::haxe.root.Array<object> items = this.children;
			while (index < items.length) {
				global::evtedor.battle.effects.TemporaryEffectInstance child = ((global::evtedor.battle.effects.TemporaryEffectInstance) (items[index]) );
				 ++ index;
				child.onExtend(endTime);
			}
			
		}
		
		
		/// <summary>
		/// endTime is not cleared. Children leave in the same order in which they entered.
		/// </summary>
		public override void onExit() {
			int index = 0;
			global::haxe.root.Array<object> items = this.children;
			while (index < items.length) {
				global::evtedor.battle.effects.TemporaryEffectInstance child = ((global::evtedor.battle.effects.TemporaryEffectInstance) (items[index]) );
				 ++ index;
				child.onExit();
			}
			
		}
		
		
		/// <summary>
		/// Writing children replaces the whole array, and safeCast converts the incoming value.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1886001471:
				{
					this.children = global::haxe.lang.Runtime.safeCast<global::haxe.root.Array<object>>(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Method names return a Closure, children returns the array itself, and anything else goes
		/// to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1705508829:
				{
					return new global::haxe.lang.Closure(this, "onExit", 1705508829);
				}
				
				
				case 650627161:
				{
					return new global::haxe.lang.Closure(this, "onExtend", 650627161);
				}
				
				
				case 113511289:
				{
					return new global::haxe.lang.Closure(this, "onEnter", 113511289);
				}
				
				
				case 1886001471:
				{
					return this.children;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("children");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
}
