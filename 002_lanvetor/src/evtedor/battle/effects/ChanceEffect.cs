/*
 * Pairs an Effect with an integer chance and exposes that chance through the ChanceProvider
 * interface, so code that works on ChanceProvider can read the chance attached to the wrapped
 * effect. Both fields are public and can also be reached by hash through the __hx_ field methods.
 */
using System;
using haxe.ds;
using haxe.lang;
using evtedor.battle;
using evtedor.battle.common;
using evtedor.battle.skills;

namespace evtedor.battle.effects {
	public class ChanceEffect : HxObject, global::haxe.lang.IHxObject, global::evtedor.battle.common.ChanceProvider {
		/// <summary>
		/// Returned unchanged by getChance; nothing here enforces a range.
		/// </summary>
		public int chance;
		public global::evtedor.battle.effects.Effect effect;
		/// <summary>
		/// Empty-object constructor: leaves chance at 0 and effect null.
		/// </summary>
		public ChanceEffect(EmptyObject empty) {
		}

		public ChanceEffect(int chance, global::evtedor.battle.effects.Effect effect) {
			unchecked {
				__hx_ctor_evtedor_battle_effects_ChanceEffect(this, chance, effect);
			}
		}

		protected static void __hx_ctor_evtedor_battle_effects_ChanceEffect(global::evtedor.battle.effects.ChanceEffect __hx_this, int chance, global::evtedor.battle.effects.Effect effect) {
			__hx_this.chance = chance;
			__hx_this.effect = effect;
		}

		public virtual int getChance() {
			unchecked {
				return this.chance;
			}
		}

		/// <summary>
		/// chance is the only numeric field, so it is the only one accepted on the double write
		/// path; the value is truncated to int.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				if (hash == 930254324) {
					this.chance = ((int) (value));
					return value;
				}

				return base.__hx_setField_f(field, hash, value, handleProperties);
			}
		}

		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1621318289:
						this.effect = ((global::evtedor.battle.effects.Effect) (value));
						return value;
					case 930254324:
						this.chance = Runtime.toInt(value);
						return value;
					default:
						return base.__hx_setField(field, hash, value, handleProperties);
				}
			}
		}

		/// <summary>
		/// The hash of getChance yields a Closure bound to this object; field hashes yield the
		/// stored values.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 868816682:
						return new global::haxe.lang.Closure(this, "getChance", 868816682);
					case 1621318289:
						return this.effect;
					case 930254324:
						return this.chance;
					default:
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}

		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				if (hash == 930254324) {
					return this.chance;
				}

				return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
			}
		}

		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				if (hash == 868816682) {
					return this.getChance();
				}

				return base.__hx_invokeField(field, hash, dynargs);
			}
		}

		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("effect");
			baseArr.push("chance");
			base.__hx_getFields(baseArr);
		}
	}
}
