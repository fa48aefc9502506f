/*
 * Models two kinds of battle effect as a tagged union on haxe.lang.Enum. Stackable carries a
 * StackableEffect, an id and a duration; Temporary carries an integer effect and a duration. Each
 * case is a sealed subclass whose constructor index matches its position in __hx_constructs, and
 * each supplies its own tag, parameter array, hash and structural equality. A separate holder
 * keeps a static id counter that starts at 1.
 */
using System;
using haxe.ds;
using haxe.lang;
using evtedor.battle;
using evtedor.battle.skills;

namespace evtedor.battle.effects {
	public class Effect : global::haxe.lang.Enum {
		protected Effect(int index)
			: base(index) {
			unchecked {
			}
		}

		/// <summary>
		/// Factory for case index 0. The result compares equal to any other Stackable with equal
		/// effect, id and duration.
		/// </summary>
		public static global::evtedor.battle.effects.Effect Stackable(global::evtedor.battle.effects.StackableEffect effect, int id, int duration) {
			unchecked {
				return new global::evtedor.battle.effects.Effect_Stackable(((global::evtedor.battle.effects.StackableEffect) (effect)), ((int) (id)), ((int) (duration)));
			}
		}

		/// <summary>
		/// Factory for case index 1. In this case effect is a plain int, not a StackableEffect.
		/// </summary>
		public static global::evtedor.battle.effects.Effect Temporary(int effect, int duration) {
			unchecked {
				return new global::evtedor.battle.effects.Effect_Temporary(((int) (effect)), ((int) (duration)));
			}
		}

		/// <summary>
		/// Case names in index order: "Stackable" is 0 and "Temporary" is 1, matching the base(...)
		/// indices passed by the subclasses.
		/// </summary>
		protected static readonly string[] __hx_constructs = new string[]{"Stackable", "Temporary"};
	}

	public sealed class Effect_Stackable : global::evtedor.battle.effects.Effect {
		public readonly global::evtedor.battle.effects.StackableEffect effect;

		public readonly int id;

		public readonly int duration;

		public Effect_Stackable(global::evtedor.battle.effects.StackableEffect effect, int id, int duration) : base(((int) (0))) {
			unchecked {
				this.effect = effect;
				this.id = id;
				this.duration = duration;
			}
		}

		public override global::haxe.root.Array getParams() {
			unchecked {
				return new global::haxe.root.Array(new object[]{this.effect, this.id, this.duration});
			}
		}

		public override string getTag() {
			unchecked {
				return "Stackable";
			}
		}

		/// <summary>
		/// The hash mixes case index 0 with the parameters, so a Temporary holding the same numbers
		/// hashes with a different index.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				return global::haxe.lang.Enum.paramsGetHashCode(((int) (0)), new object[]{this.effect, this.id, this.duration});
			}
		}

		/// <summary>
		/// Structural equality. The same reference is equal, and null or a different subclass is
		/// not. Otherwise effect, id and duration must each match through Type.enumEq; they are
		/// checked in that order and the method stops at the first mismatch.
		/// </summary>
		public override bool Equals(object other) {
			unchecked {
				if (object.ReferenceEquals(this, other)) {
					return true;
				}

				global::evtedor.battle.effects.Effect_Stackable otherEffect = other as global::evtedor.battle.effects.Effect_Stackable;
				if (otherEffect == null) {
					return false;
				}

				if (!global::haxe.root.Type.enumEq(((object) (this.effect)), ((object) (otherEffect.effect)))) {
					return false;
				}

				if (!global::haxe.root.Type.enumEq(((object) (this.id)), ((object) (otherEffect.id)))) {
					return false;
				}

				if (!global::haxe.root.Type.enumEq(((object) (this.duration)), ((object) (otherEffect.duration)))) {
					return false;
				}

				return true;
			}
		}

		public override string toString() {
			unchecked {
				return global::haxe.lang.Enum.paramsToString("Stackable", new object[]{this.effect, this.id, this.duration});
			}
		}
	}

	public sealed class Effect_Temporary : global::evtedor.battle.effects.Effect {
		public readonly int effect;

		public readonly int duration;

		public Effect_Temporary(int effect, int duration) : base(((int) (1))) {
			unchecked {
				this.effect = effect;
				this.duration = duration;
			}
		}

		public override global::haxe.root.Array getParams() {
			unchecked {
				return new global::haxe.root.Array(new object[]{this.effect, this.duration});
			}
		}

		public override string getTag() {
			unchecked {
				return "Temporary";
			}
		}

		public override int GetHashCode() {
			unchecked {
				return global::haxe.lang.Enum.paramsGetHashCode(((int) (1)), new object[]{this.effect, this.duration});
			}
		}

		/// <summary>
		/// Same rule as Effect_Stackable.Equals, with two parameters: Temporary(2, 500) equals
		/// another Temporary(2, 500) but not Temporary(2, 600).
		/// </summary>
		public override bool Equals(object other) {
			unchecked {
				if (object.ReferenceEquals(this, other)) {
					return true;
				}

				global::evtedor.battle.effects.Effect_Temporary otherEffect = other as global::evtedor.battle.effects.Effect_Temporary;
				if (otherEffect == null) {
					return false;
				}

				if (!global::haxe.root.Type.enumEq(((object) (this.effect)), ((object) (otherEffect.effect)))) {
					return false;
				}

				if (!global::haxe.root.Type.enumEq(((object) (this.duration)), ((object) (otherEffect.duration)))) {
					return false;
				}

				return true;
			}
		}

		public override string toString() {
			unchecked {
				return global::haxe.lang.Enum.paramsToString("Temporary", new object[]{this.effect, this.duration});
			}
		}
	}
}

namespace evtedor.battle.effects._EffectSourceId {
	public sealed class EffectSourceId_Impl_ {
		/// <summary>
		/// Static counter shared by the whole process; the static constructor sets it to 1 before
		/// the type is first used.
		/// </summary>
		public static int nextId;

		public EffectSourceId_Impl_() {
			unchecked {
			}
		}

		static EffectSourceId_Impl_() {
			unchecked {
				global::evtedor.battle.effects._EffectSourceId.EffectSourceId_Impl_.nextId = ((int) (1));
			}
		}
	}
}
