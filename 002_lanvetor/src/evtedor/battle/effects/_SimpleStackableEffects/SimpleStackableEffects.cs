/*
 * Applies an EffectApplier for a fixed time with no per-effect bookkeeping. applyEffect applies it
 * at once and asks the given Scheduler to call remove at the current time plus duration.
 */
using haxe.ds;
using haxe.lang;
using evtedor.battle;
using evtedor.battle.effects;
using evtedor.battle.skills;

namespace evtedor.battle.effects._SimpleStackableEffects {
	public sealed class SimpleStackableEffectFactory_Impl_ {
		public SimpleStackableEffectFactory_Impl_() {
			unchecked {
			}
		}

		/// <summary>
		/// this1 is the Scheduler that receives the timeout. Each call pairs its own apply with its
		/// own remove, so overlapping calls stack rather than extend one another. At time 100 with
		/// duration 50, remove runs at 150.
		/// </summary>
		public static void applyEffect(global::evtedor.battle.Scheduler this1, global::evtedor.battle.effects.EffectApplier applier, int duration) {
			unchecked {
				applier.apply();
				this1.addTimeout(global::evtedor.battle.State.instance.time + duration, ((global::haxe.lang.Function) (new global::evtedor.battle.effects._SimpleStackableEffects.SimpleStackableEffectFactory_Impl__applyEffect_7__Fun(((global::evtedor.battle.effects.EffectApplier) (applier)))))
					);
			}
		}
	}

	/// <summary>
	/// Captures the applier for the timeout; invoking it calls remove and returns null.
	/// </summary>
	public class SimpleStackableEffectFactory_Impl__applyEffect_7__Fun : global::haxe.lang.Function {
		public SimpleStackableEffectFactory_Impl__applyEffect_7__Fun(global::evtedor.battle.effects.EffectApplier applier) : base(((int) (0)), ((int) (0))) {
			unchecked {
				this.applier = applier;
			}
		}

		public override object __hx_invoke0_o() {
			unchecked {
				{
					this.applier.@remove();
					return null;
				}
			}
		}

		public global::evtedor.battle.effects.EffectApplier applier;
	}
}
