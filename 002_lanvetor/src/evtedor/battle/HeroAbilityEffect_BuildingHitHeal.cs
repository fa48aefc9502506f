/*
 * Immutable effect value that holds one integer, percent, and acts like a parameterised enum case.
 * getParams, GetHashCode and toString all work from the same one-item parameter list. Equals
 * matches only another instance of this sealed type whose percent compares equal.
 */
namespace evtedor.battle {
	using System;
	public sealed class HeroAbilityEffect_BuildingHitHeal : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_BuildingHitHeal(int percent) : base(16) {
			this.percent = percent;
		}
		public readonly int percent;
		public override global::haxe.root.Array getParams() {
			// A fresh one-item Array is built on each call, so a caller that edits it does not
			// alter the stored percent.
			return new global::haxe.root.Array(new object[]{this.percent});
		}
		public override string getTag() {
			return "BuildingHitHeal";
		}
		public override int GetHashCode() {
			unchecked {
				// The index 16 passed here is the same one given to the base constructor; keep the
				// two in step if either changes.
				return global::haxe.lang.Enum.paramsGetHashCode(16, new object[]{this.percent});
			}
		}
		public override bool Equals(object other) {
			unchecked {
				if (object.ReferenceEquals(this, other)) {
					return true;
				}
				global::evtedor.battle.HeroAbilityEffect_BuildingHitHeal otherEffect = other as global::evtedor.battle.HeroAbilityEffect_BuildingHitHeal;
				if (otherEffect == null) {
					return false;
				}
				if (!global::haxe.root.Type.enumEq(((object) (this.percent) ), ((object) (otherEffect.percent) ))) {
					return false;
				}
				return true;
			}
		}
		public override string toString() {
			unchecked {
				return global::haxe.lang.Enum.paramsToString("BuildingHitHeal", new object[]{this.percent});
			}
		}
	}
}
