/*
 * Immutable effect value that holds two integers, selfHealPercent and otherHealPercent. getParams,
 * GetHashCode and toString all list them in constructor order, self first. Equals needs the other
 * object to be this exact sealed type, with both values equal.
 */
namespace evtedor.battle {
	using System;
	public sealed class HeroAbilityEffect_Resurrection : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_Resurrection(int selfHealPercent, int otherHealPercent) : base(19) {
			this.selfHealPercent = selfHealPercent;
			this.otherHealPercent = otherHealPercent;
		}
		public readonly int otherHealPercent;
		public readonly int selfHealPercent;
		public override global::haxe.root.Array getParams() {
			// Order follows the constructor, not the field declarations: new
			// HeroAbilityEffect_Resurrection(50, 25) yields the params [50, 25], so params[0] is
			// selfHealPercent.
			return new global::haxe.root.Array(new object[]{this.selfHealPercent, this.otherHealPercent});
		}
		public override string getTag() {
			return "Resurrection";
		}
		public override int GetHashCode() {
			unchecked {
				return global::haxe.lang.Enum.paramsGetHashCode(19, new object[]{this.selfHealPercent, this.otherHealPercent});
			}
		}
		public override bool Equals(object other) {
			unchecked {
				if (object.ReferenceEquals(this, other)) {
					return true;
				}
				global::evtedor.battle.HeroAbilityEffect_Resurrection otherEffect = other as global::evtedor.battle.HeroAbilityEffect_Resurrection;
				if (otherEffect == null) {
					return false;
				}
				// Both percentages must match; (50, 25) and (25, 50) are unequal, because each
				// field is compared only with its counterpart.
				if (!global::haxe.root.Type.enumEq(((object) (this.selfHealPercent) ), ((object) (otherEffect.selfHealPercent) ))) {
					return false;
				}
				if (!global::haxe.root.Type.enumEq(((object) (this.otherHealPercent) ), ((object) (otherEffect.otherHealPercent) ))) {
					return false;
				}
				return true;
			}
		}
		public override string toString() {
			unchecked {
				return global::haxe.lang.Enum.paramsToString("Resurrection", new object[]{this.selfHealPercent, this.otherHealPercent});
			}
		}
	}
}
