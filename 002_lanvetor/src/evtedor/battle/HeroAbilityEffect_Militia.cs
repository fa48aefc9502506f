/*
 * Immutable effect value that wraps one MilitiaStats reference and acts like a parameterised enum
 * case. The hash, the text form and getParams all use that single reference as their only
 * parameter. Equals first checks for the same instance, then needs the other object to be this
 * exact sealed type.
 */
namespace evtedor.battle {
	using System;
	public sealed class HeroAbilityEffect_Militia : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_Militia(global::evtedor.battle.MilitiaStats stats) : base(18) {
			this.stats = stats;
		}
		public readonly global::evtedor.battle.MilitiaStats stats;
		public override global::haxe.root.Array getParams() {
			// The returned array holds the same stats reference, not a copy, so changes made
			// through it show up in this effect.
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		public override string getTag() {
			return "Militia";
		}
		public override int GetHashCode() {
			unchecked {
				return global::haxe.lang.Enum.paramsGetHashCode(18, new object[]{this.stats});
			}
		}
		public override bool Equals(object other) {
			unchecked {
				if (object.ReferenceEquals(this, other)) {
					return true;
				}
				global::evtedor.battle.HeroAbilityEffect_Militia otherEffect = other as global::evtedor.battle.HeroAbilityEffect_Militia;
				if (otherEffect == null) {
					return false;
				}
				// Whether two separate MilitiaStats objects count as equal is decided by
				// Type.enumEq, not by this class.
				if (!global::haxe.root.Type.enumEq(((object) (this.stats) ), ((object) (otherEffect.stats) ))) {
					return false;
				}
				return true;
			}
		}
		public override string toString() {
			unchecked {
				return global::haxe.lang.Enum.paramsToString("Militia", new object[]{this.stats});
			}
		}
	}
}
