/*
 * Immutable effect value that holds one integer, armor, and acts like a parameterised enum case.
 * The runtime's enum helpers build its hash and its text from the same one-item parameter list
 * that getParams returns. Equals accepts only another instance of this sealed type whose armor
 * compares equal.
 */
namespace evtedor.battle {
	using System;
	public sealed class HeroAbilityEffect_BuildingActionArmor : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_BuildingActionArmor(int armor) : base(17) {
			this.armor = armor;
		}
		public readonly int armor;
		public override global::haxe.root.Array getParams() {
			// A new one-item Array is built on each call, so a caller that changes it does not
			// change this effect.
			return new global::haxe.root.Array(new object[]{this.armor});
		}
		public override string getTag() {
			return "BuildingActionArmor";
		}
		public override int GetHashCode() {
			unchecked {
				// Mixes the index 17, which is also passed to the base constructor, with armor;
				// two effects with the same armor therefore hash alike and stay consistent with
				// Equals.
				return global::haxe.lang.Enum.paramsGetHashCode(17, new object[]{this.armor});
			}
		}
		public override bool Equals(object other) {
			unchecked {
				if (object.ReferenceEquals(this, other)) {
					return true;
				}
				global::evtedor.battle.HeroAbilityEffect_BuildingActionArmor otherEffect = other as global::evtedor.battle.HeroAbilityEffect_BuildingActionArmor;
				if (otherEffect == null) {
					return false;
				}
				if (!global::haxe.root.Type.enumEq(((object) (this.armor) ), ((object) (otherEffect.armor) ))) {
					return false;
				}
				return true;
			}
		}
		public override string toString() {
			unchecked {
				return global::haxe.lang.Enum.paramsToString("BuildingActionArmor", new object[]{this.armor});
			}
		}
	}
}
