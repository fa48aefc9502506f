/*
 * Adapts an EffectApplier to the TemporaryEffectInstance lifecycle that TemporaryEffects drives.
 * Entering records the end time and applies the wrapped applier; exiting removes it. Extending is
 * inherited and only moves endTime, so the applier is applied once per entry however often the
 * effect is extended.
 */
using System;
using haxe.ds;
using haxe.lang;
using evtedor.battle;
using evtedor.battle.skills;

namespace evtedor.battle.effects {
	public class TemporaryEffectApplier : global::evtedor.battle.effects.TemporaryEffectInstance {
		public TemporaryEffectApplier(EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}

		public TemporaryEffectApplier(global::evtedor.battle.effects.EffectApplier a) {
			unchecked {
				__hx_ctor_evtedor_battle_effects_TemporaryEffectApplier(this, a);
			}
		}

		protected static void __hx_ctor_evtedor_battle_effects_TemporaryEffectApplier(global::evtedor.battle.effects.TemporaryEffectApplier __hx_this, global::evtedor.battle.effects.EffectApplier a) {
			__hx_this.applier = ((global::evtedor.battle.effects.EffectApplier) (a));
		}

		/// <summary>
		/// Sets endTime directly instead of calling the base method, then applies. applier must be
		/// set before this runs.
		/// </summary>
		public override void onEnter(int endTime) {
			unchecked {
				this.endTime = endTime;
				this.applier.apply();
			}
		}

		/// <summary>
		/// Removes the applier without touching endTime. TemporaryEffects drops the instance from
		/// its map right after this call.
		/// </summary>
		public override void onExit() {
			unchecked {
				this.applier.@remove();
			}
		}

		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				if (hash == 1311666507) {
					this.applier = ((global::evtedor.battle.effects.EffectApplier) (value));
					return value;
				}

				return base.__hx_setField(field, hash, value, handleProperties);
			}
		}

		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1705508829:
						return new global::haxe.lang.Closure(this, "onExit", 1705508829);
					case 113511289:
						return new global::haxe.lang.Closure(this, "onEnter", 113511289);
					case 1311666507:
						return this.applier;
					default:
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}

		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("applier");
			base.__hx_getFields(baseArr);
		}

		public global::evtedor.battle.effects.EffectApplier applier;
	}
}
