/*
 * Base for something that can be applied and later removed. Both methods do nothing here, and
 * subclasses override them. TemporaryEffectApplier calls apply on entry and remove on exit.
 * SimpleStackableEffectFactory_Impl_.applyEffect calls apply at once and remove from a timeout. In
 * both of those paths, each apply is followed by exactly one remove.
 */
using haxe.ds;
using haxe.lang;
using evtedor.battle;
using evtedor.battle.skills;

namespace evtedor.battle.effects {
	public class EffectApplier : HxObject {
		public EffectApplier(EmptyObject empty) {
		}

		public EffectApplier() {
			unchecked {
				__hx_ctor_evtedor_battle_effects_EffectApplier(this);
			}
		}

		protected static void __hx_ctor_evtedor_battle_effects_EffectApplier(global::evtedor.battle.effects.EffectApplier __hx_this) {
		}

		public virtual void apply() {
			unchecked {
			}
		}

		public virtual void @remove() {
			unchecked {
			}
		}

		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 76061764:
						return new global::haxe.lang.Closure(this, "remove", 76061764);
					case 607880558:
						return new global::haxe.lang.Closure(this, "apply", 607880558);
					default:
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}

		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 76061764:
						this.@remove();
						break;
					case 607880558:
						this.apply();
						break;
					default:
						return base.__hx_invokeField(field, hash, dynargs);
				}

				return null;
			}
		}
	}
}
