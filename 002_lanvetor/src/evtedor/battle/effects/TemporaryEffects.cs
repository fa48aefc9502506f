/*
 * Keeps at most one live TemporaryEffectInstance per integer effect type and ends each one at its
 * latest end time. On the first add of a type, addEffect creates an instance through the
 * EffectFactory, enters it and schedules checkEffect on the Scheduler at its end time; later adds
 * only push the end time forward. checkEffect runs from those timeouts. It reschedules itself
 * while the end time has been extended, and otherwise exits the instance and drops it from the
 * map. All times come from State.instance.time, so that shared state must be current whenever
 * these methods run.
 */
using System;
using haxe.ds;
using haxe.lang;
using evtedor.battle;
using evtedor.battle.common;
using evtedor.battle.skills;

namespace evtedor.battle.effects {
	public class TemporaryEffects : HxObject {
		public TemporaryEffects(EmptyObject empty) {
		}

		/// <summary>
		/// The factory and the scheduler are kept for the object's lifetime and used for every new
		/// effect.
		/// </summary>
		public TemporaryEffects(global::evtedor.battle.effects.EffectFactory factory, global::evtedor.battle.Scheduler scheduler) {
			unchecked {
				__hx_ctor_evtedor_battle_effects_TemporaryEffects(this, factory, scheduler);
			}
		}

		protected static void __hx_ctor_evtedor_battle_effects_TemporaryEffects(global::evtedor.battle.effects.TemporaryEffects __hx_this, global::evtedor.battle.effects.EffectFactory factory, global::evtedor.battle.Scheduler scheduler) {
			__hx_this.effects = new global::haxe.ds.IntMap();
			__hx_this.effectFactory = ((global::evtedor.battle.effects.EffectFactory) (factory));
			__hx_this.scheduler = ((global::evtedor.battle.Scheduler) (scheduler));
		}

		/// <summary>
		/// The end time is absolute: current battle time plus duration. Example: adding type 3 for
		/// 500 at time 1000 gives an end of 1500, so a new instance is created, entered with 1500,
		/// and a timeout is set for 1500.
		/// </summary>
		public virtual void addEffect(int type, int duration) {
			unchecked {
				global::evtedor.battle.effects.TemporaryEffects self = this;
				int endTime = global::evtedor.battle.State.instance.time + duration;
				// Existing entry for this type, or null if none is live.
				global::evtedor.battle.effects.TemporaryEffectInstance effect = ((global::evtedor.battle.effects.TemporaryEffectInstance) (this.effects.@get(((int) (type)))));
				if (effect == null) {
					global::haxe.IMap map = this.effects;
					// The instance is stored in the map before onEnter runs, so code called from
					// onEnter already sees it as live.
					global::evtedor.battle.effects.TemporaryEffectInstance value = this.effectFactory.createEffect(type);
					map.@set(((int) (type)), ((object) (value)));
					effect = value;
					effect.onEnter(((int) (endTime)));
					// Only the first add of a type schedules a timeout; extensions rely on
					// checkEffect to reschedule.
					this.scheduler.addTimeout(endTime, ((global::haxe.lang.Function) (new global::evtedor.battle.effects.TemporaryEffects_addEffect_25__Fun(((int) (type)), ((global::evtedor.battle.effects.TemporaryEffects) (self))))))
						;
				}
				else if (effect.endTime < endTime) {
					// Continuing the example, adding type 3 for 600 at time 1200 gives 1800, which
					// is later than 1500, so the instance is extended to 1800. An add whose end is
					// not later, such as 200 at time 1200 giving 1400, is ignored, so a shorter
					// duration never cuts an effect short.
					effect.onExtend(((int) (endTime)));
				}

			}
		}

		/// <summary>
		/// Timeout callback for one type. It reads effect.endTime without a null check, so an entry
		/// for type must be present in effects; addEffect stores one before scheduling.
		/// </summary>
		public virtual void checkEffect(int type) {
			unchecked {
				global::evtedor.battle.effects.TemporaryEffects self = this;
				global::evtedor.battle.effects.TemporaryEffectInstance effect = ((global::evtedor.battle.effects.TemporaryEffectInstance) (this.effects.@get(((int) (type)))));
				// If the effect was extended after this timeout was set, the time is still before
				// endTime. In the example, the timeout at 1500 sees an end of 1800 and schedules
				// another check at 1800 instead of ending the effect.
				if (global::evtedor.battle.State.instance.time < effect.endTime) {
					this.scheduler.addTimeout(effect.endTime, ((global::haxe.lang.Function) (new global::evtedor.battle.effects.TemporaryEffects_checkEffect_34__Fun(((int) (type)), ((global::evtedor.battle.effects.TemporaryEffects) (self))))))
						;
					return;
				}

				// At or past endTime, onExit runs before the entry is removed. A later addEffect
				// for the same type then creates a fresh instance.
				effect.onExit();
				this.effects.@remove(((int) (type)));
			}
		}

		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 158483003:
						this.scheduler = ((global::evtedor.battle.Scheduler) (value));
						return value;
					case 1620561465:
						this.effectFactory = ((global::evtedor.battle.effects.EffectFactory) (value));
						return value;
					case 776725698:
						this.effects = ((global::haxe.IMap) (value));
						return value;
					default:
						return base.__hx_setField(field, hash, value, handleProperties);
				}
			}
		}

		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1119169913:
						return new global::haxe.lang.Closure(this, "checkEffect", 1119169913);
					case 415731602:
						return new global::haxe.lang.Closure(this, "addEffect", 415731602);
					case 158483003:
						return this.scheduler;
					case 1620561465:
						return this.effectFactory;
					case 776725698:
						return this.effects;
					default:
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}

		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1119169913:
						this.checkEffect(global::haxe.lang.Runtime.toInt(dynargs[0]));
						break;
					case 415731602:
						this.addEffect(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
						break;
					default:
						return base.__hx_invokeField(field, hash, dynargs);
				}

				return null;
			}
		}

		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("scheduler");
			baseArr.push("effectFactory");
			baseArr.push("effects");
			base.__hx_getFields(baseArr);
		}

		/// <summary>
		/// Maps effect type to its live instance.
		/// </summary>
		public global::haxe.IMap effects;
		public global::evtedor.battle.effects.EffectFactory effectFactory;
		public global::evtedor.battle.Scheduler scheduler;
	}

	/// <summary>
	/// Closure for the first timeout of a type. It captures the type and the owner, and calls
	/// checkEffect when the scheduler invokes it with no arguments.
	/// </summary>
	public class TemporaryEffects_addEffect_25__Fun : global::haxe.lang.Function {
		public TemporaryEffects_addEffect_25__Fun(int type, global::evtedor.battle.effects.TemporaryEffects _gthis) : base(((int) (0)), ((int) (0))) {
			unchecked {
				this.type = type;
				this._gthis = _gthis;
			}
		}

		public override object __hx_invoke0_o() {
			unchecked {
				{
					this._gthis.checkEffect(((int) (this.type)));
					return null;
				}
			}
		}

		public int type;
		public global::evtedor.battle.effects.TemporaryEffects _gthis;
	}

	/// <summary>
	/// Same body as the addEffect closure; used for each rescheduled check.
	/// </summary>
	public class TemporaryEffects_checkEffect_34__Fun : global::haxe.lang.Function {
		public TemporaryEffects_checkEffect_34__Fun(int type, global::evtedor.battle.effects.TemporaryEffects _gthis) : base(((int) (0)), ((int) (0))) {
			unchecked {
				this.type = type;
				this._gthis = _gthis;
			}
		}

		public override object __hx_invoke0_o() {
			unchecked {
				{
					this._gthis.checkEffect(((int) (this.type)));
					return null;
				}
			}
		}

		public int type;
		public global::evtedor.battle.effects.TemporaryEffects _gthis;
	}

	/// <summary>
	/// Base lifecycle for a temporary effect. onEnter and onExtend only record the end time and
	/// onExit does nothing; subclasses such as TemporaryEffectApplier add the behaviour.
	/// </summary>
	public class TemporaryEffectInstance : HxObject {
		public TemporaryEffectInstance(EmptyObject empty) {
		}

		public TemporaryEffectInstance() {
			unchecked {
				__hx_ctor_evtedor_battle_effects_TemporaryEffectInstance(this);
			}
		}

		protected static void __hx_ctor_evtedor_battle_effects_TemporaryEffectInstance(global::evtedor.battle.effects.TemporaryEffectInstance __hx_this) {
		}

		public virtual void onEnter(int endTime) {
			unchecked {
				this.endTime = endTime;
			}
		}

		public virtual void onExtend(int endTime) {
			unchecked {
				this.endTime = endTime;
			}
		}

		public virtual void onExit() {
			unchecked {
			}
		}

		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				if (hash == 790726024) {
					this.endTime = ((int) (value));
					return value;
				}

				return base.__hx_setField_f(field, hash, value, handleProperties);
			}
		}

		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				if (hash == 790726024) {
					this.endTime = global::haxe.lang.Runtime.toInt(value);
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
					case 650627161:
						return new global::haxe.lang.Closure(this, "onExtend", 650627161);
					case 113511289:
						return new global::haxe.lang.Closure(this, "onEnter", 113511289);
					case 790726024:
						return this.endTime;
					default:
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}

		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				if (hash == 790726024) {
					return this.endTime;
				}

				return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
			}
		}

		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1705508829:
						this.onExit();
						break;
					case 650627161:
						this.onExtend(global::haxe.lang.Runtime.toInt(dynargs[0]));
						break;
					case 113511289:
						this.onEnter(global::haxe.lang.Runtime.toInt(dynargs[0]));
						break;
					default:
						return base.__hx_invokeField(field, hash, dynargs);
				}

				return null;
			}
		}

		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("endTime");
			base.__hx_getFields(baseArr);
		}

		/// <summary>
		/// Absolute time at which the effect ends; TemporaryEffects compares it with
		/// State.instance.time.
		/// </summary>
		public int endTime;
	}
}
