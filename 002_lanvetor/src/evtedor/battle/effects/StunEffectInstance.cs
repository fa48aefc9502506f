/*
 * Drives a Stun component from a temporary effect. Entering and extending both pass the new end
 * time to target.add. Leaving clears the stun only when the component's own endTime is no longer
 * in the future, so an overlapping later stun is not cut short.
 */
using global::System;

namespace evtedor.battle.effects {
	public class StunEffectInstance : global::evtedor.battle.effects.TemporaryEffectInstance {
		public StunEffectInstance(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public StunEffectInstance(global::evtedor.battle.components.Stun target) {
			global::evtedor.battle.effects.StunEffectInstance.__hx_ctor_evtedor_battle_effects_StunEffectInstance(this, target);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_effects_StunEffectInstance(global::evtedor.battle.effects.StunEffectInstance __hx_this, global::evtedor.battle.components.Stun target) {
			__hx_this.target = target;
		}
		
		
		public global::evtedor.battle.components.Stun target;
		
		/// <summary>
		/// A first application and an extension take the same path.
		/// </summary>
		public override void onEnter(int endTime) {
			this.onExtend(endTime);
		}
		
		
		/// <summary>
		/// How the end time is merged into the component is decided inside Stun.add.
		/// </summary>
		public override void onExtend(int endTime) {
			this.endTime = endTime;
			this.target.add(endTime);
		}
		
		
		/// <summary>
		/// Returns early while t.endTime is still ahead of State.instance.time. For example, with
		/// endTime 500 at time 400 the stun stays active. It also returns early when hadler is
		/// null, and endTime is then left unchanged. Otherwise a nonzero endTime is reset to 0 and
		/// leaveStun is called. A second exit sees 0 and does nothing, so leaveStun fires once.
		/// </summary>
		public override void onExit() {
			global::evtedor.battle.components.Stun t = this.target;
			if (((bool) ((((t.endTime > global::evtedor.battle.State.instance.time) || (t.hadler == null))))) ) {
				return;
			}
			
			if (((bool) ((t.endTime != 0))) ) {
				t.endTime = 0;
				t.hadler.leaveStun();
			}
			
		}
		
		
		/// <summary>
		/// target is the only field this class writes. Other names go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 116192081:
				{
					this.target = global::haxe.lang.Runtime.safeCast<global::evtedor.battle.components.Stun>(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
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
				
				
				case 116192081:
				{
					return this.target;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("target");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
}
