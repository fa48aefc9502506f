/*
 * Defines the two stackable effect kinds as a tagged union on haxe.lang.Enum: MissChance with a
 * chance and AttackSlow with a percent. It also holds the timed bookkeeping for stacked instances.
 * StackedEffectBase keeps a list of StackedEffectInstance objects and a map from each instance's
 * id to its expiry time. On update(time), every instance whose time has come is expired: the
 * unapply hook runs for it and the list is rebuilt without it. Subclasses override unapply to undo
 * one instance's contribution.
 */
using System;
using haxe.ds;
using haxe.lang;
using evtedor.battle;
using evtedor.battle.common;
using evtedor.battle.skills;

namespace evtedor.battle.effects {
	public class StackableEffect : global::haxe.lang.Enum {
		protected StackableEffect(int index)
			: base(index) {
			unchecked {
			}
		}

		/// <summary>
		/// Case index 0. Equality and hash both depend only on the kind and value, so two
		/// MissChance(10) values are interchangeable as keys.
		/// </summary>
		public static global::evtedor.battle.effects.StackableEffect MissChance(int chance) {
			unchecked {
				return new global::evtedor.battle.effects.StackableEffect_MissChance(((int) (chance)));
			}
		}

		public static global::evtedor.battle.effects.StackableEffect AttackSlow(int percent) {
			unchecked {
				return new global::evtedor.battle.effects.StackableEffect_AttackSlow(((int) (percent)));
			}
		}

		/// <summary>
		/// Case names in index order, matching the base(...) indices 0 and 1 of the subclasses.
		/// </summary>
		protected static readonly string[] __hx_constructs = new string[]{"MissChance", "AttackSlow"};
	}

	public sealed class StackableEffect_MissChance : global::evtedor.battle.effects.StackableEffect {
		public readonly int chance;

		public StackableEffect_MissChance(int chance) : base(((int) (0))) {
			unchecked {
				this.chance = chance;
			}
		}

		public override global::haxe.root.Array getParams() {
			unchecked {
				return new global::haxe.root.Array(new object[]{this.chance});
			}
		}

		public override string getTag() {
			unchecked {
				return "MissChance";
			}
		}

		public override int GetHashCode() {
			unchecked {
				return global::haxe.lang.Enum.paramsGetHashCode(((int) (0)), new object[]{this.chance});
			}
		}

		/// <summary>
		/// Equal when it is the same reference, or another MissChance whose chance matches through
		/// Type.enumEq. AttackSlow(10) never equals MissChance(10) because the subclass test fails.
		/// </summary>
		public override bool Equals(object other) {
			unchecked {
				if (object.ReferenceEquals(this, other)) {
					return true;
				}

				global::evtedor.battle.effects.StackableEffect_MissChance otherEffect = other as global::evtedor.battle.effects.StackableEffect_MissChance;
				if (otherEffect == null) {
					return false;
				}

				if (!global::haxe.root.Type.enumEq(((object) (this.chance)), ((object) (otherEffect.chance)))) {
					return false;
				}

				return true;
			}
		}

		public override string toString() {
			unchecked {
				return global::haxe.lang.Enum.paramsToString("MissChance", new object[]{this.chance});
			}
		}
	}

	public sealed class StackableEffect_AttackSlow : global::evtedor.battle.effects.StackableEffect {
		public readonly int percent;

		public StackableEffect_AttackSlow(int percent) : base(((int) (1))) {
			unchecked {
				this.percent = percent;
			}
		}

		public override global::haxe.root.Array getParams() {
			unchecked {
				return new global::haxe.root.Array(new object[]{this.percent});
			}
		}

		public override string getTag() {
			unchecked {
				return "AttackSlow";
			}
		}

		public override int GetHashCode() {
			unchecked {
				return global::haxe.lang.Enum.paramsGetHashCode(((int) (1)), new object[]{this.percent});
			}
		}

		public override bool Equals(object other) {
			unchecked {
				if (object.ReferenceEquals(this, other)) {
					return true;
				}

				global::evtedor.battle.effects.StackableEffect_AttackSlow otherEffect = other as global::evtedor.battle.effects.StackableEffect_AttackSlow;
				if (otherEffect == null) {
					return false;
				}

				if (!global::haxe.root.Type.enumEq(((object) (this.percent)), ((object) (otherEffect.percent)))) {
					return false;
				}

				return true;
			}
		}

		public override string toString() {
			unchecked {
				return global::haxe.lang.Enum.paramsToString("AttackSlow", new object[]{this.percent});
			}
		}
	}

	/// <summary>
	/// Base for an effect that can hold several live instances at once, each with its own expiry.
	/// </summary>
	public class StackedEffectBase : HxObject {
		public StackedEffectBase(EmptyObject empty) {
		}

		public StackedEffectBase() {
			unchecked {
				__hx_ctor_evtedor_battle_effects_StackedEffectBase(this);
			}
		}

		/// <summary>
		/// Both collections start empty, so update on a new object finds nothing and returns false.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_effects_StackedEffectBase(global::evtedor.battle.effects.StackedEffectBase __hx_this) {
			__hx_this.instances = new global::haxe.root.Array(new object[]{});
			__hx_this.expires = new global::haxe.ds.IntMap();
		}

		/// <summary>
		/// Hook run for each instance as it expires, before its slot is cleared; it does nothing
		/// here.
		/// </summary>
		public virtual void unapply(object instance) {
			unchecked {
			}
		}

		/// <summary>
		/// Returns true when at least one instance expired at this time. Expiry is inclusive: an
		/// instance whose stored time equals time is removed.
		/// </summary>
		public virtual bool update(int time) {
			unchecked {
				bool ret = false;
				int index = 0;
				// count is read once before the loop. The loop only nulls slots and never shortens
				// the array, so indices stay valid while expired entries are cleared.
				int count = this.instances.length;
				while (index < count) {
					int i = index++;
					object instance = this.instances.__get(i);
					// Example: ids 1, 2 and 3 expire at 100, 250 and 100. update(150) removes the
					// entries for 1 and 3 from expires, calls unapply on each in list order and
					// nulls their slots, leaving [null, 2, null].
					if (time >= global::haxe.lang.Runtime.toInt(this.expires.@get(((int) (((global::evtedor.battle.effects.StackedEffectInstance) (instance)).id))))) {
						this.expires.@remove(((int) (((global::evtedor.battle.effects.StackedEffectInstance) (instance)).id)));
						this.unapply(((object) (instance)));
						this.instances.__set(i, null);
						ret = true;
					}

				}

				// Compaction runs only when something expired. It builds a new array of the
				// non-null slots in their old order, so the example becomes [2]. The old array
				// object is replaced rather than edited, so any outside reference to it still
				// holds the null gaps.
				if (ret) {
					global::haxe.root.Array next = new global::haxe.root.Array(new object[]{});
					{
						int k = 0;
						global::haxe.root.Array current = this.instances;
						while (k < current.length) {
							object instance1 = current.__get(k);
							++k;
							if (!global::haxe.lang.Runtime.eq(((object) (instance1)), null)) {
								next.push(instance1);
							}

						}
					}

					this.instances = next;
				}

				return ret;
			}
		}

		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 627728308:
						this.expires = ((global::haxe.IMap) (value));
						return value;
					case 1260028734:
						this.instances = ((global::haxe.root.Array) (value));
						return value;
					default:
						return base.__hx_setField(field, hash, value, handleProperties);
				}
			}
		}

		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 117802505:
						return new global::haxe.lang.Closure(this, "update", 117802505);
					case 550272117:
						return new global::haxe.lang.Closure(this, "unapply", 550272117);
					case 627728308:
						return this.expires;
					case 1260028734:
						return this.instances;
					default:
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}

		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 117802505:
						return this.update(global::haxe.lang.Runtime.toInt(dynargs[0]));
					case 550272117:
						this.unapply(dynargs[0]);
						break;
					default:
						return base.__hx_invokeField(field, hash, dynargs);
				}

				return null;
			}
		}

		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("expires");
			baseArr.push("instances");
			base.__hx_getFields(baseArr);
		}

		/// <summary>
		/// Live instances in insertion order; their ids are the keys into expires.
		/// </summary>
		public global::haxe.root.Array instances;
		/// <summary>
		/// Maps instance id to expiry time, which update compares against the time it is given.
		/// </summary>
		public global::haxe.IMap expires;
	}

	/// <summary>
	/// Minimal instance record. Its id is the key update uses to find the instance's expiry in
	/// StackedEffectBase.expires.
	/// </summary>
	public class StackedEffectInstance : HxObject {
		public StackedEffectInstance(EmptyObject empty) {
		}

		public StackedEffectInstance(int id) {
			unchecked {
				__hx_ctor_evtedor_battle_effects_StackedEffectInstance(this, id);
			}
		}

		protected static void __hx_ctor_evtedor_battle_effects_StackedEffectInstance(global::evtedor.battle.effects.StackedEffectInstance __hx_this, int id) {
			__hx_this.id = id;
		}

		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				if (hash == 23515) {
					this.id = ((int) (value));
					return value;
				}

				return base.__hx_setField_f(field, hash, value, handleProperties);
			}
		}

		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				if (hash == 23515) {
					this.id = global::haxe.lang.Runtime.toInt(value);
					return value;
				}

				return base.__hx_setField(field, hash, value, handleProperties);
			}
		}

		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				if (hash == 23515) {
					return this.id;
				}

				return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
			}
		}

		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				if (hash == 23515) {
					return this.id;
				}

				return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
			}
		}

		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("id");
			base.__hx_getFields(baseArr);
		}

		public int id;
	}
}
