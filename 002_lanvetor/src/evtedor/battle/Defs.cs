/*
 * Holds the battle's definition tables (maps, actions, skills, objects, units, heroes) as
 * string-keyed maps, along with fixed tuning constants and a counter for damage-source ids. Once
 * the tables are filled, init must be called: it records the highest unit priority, then lets each
 * definition initialise itself against this Defs in a fixed order of groups, visiting units and
 * actions in ordinal key order. The isInited flag makes later calls return at once. The __hx_
 * methods give the haxe runtime read, write and call access to the same fields and methods, keyed
 * by hash.
 */
using System;
using haxe.ds;
using haxe.lang;
using evtedor.battle;
using evtedor.battle.skills;

namespace evtedor.battle {
	public class Defs : HxObject {
		/// <summary>
		/// Empty-object constructor: runs no field setup, so nextDamageSourceId, maxPriority and
		/// the rest keep their C# defaults (0, false, null) until something sets them.
		/// </summary>
		public Defs(EmptyObject empty) {
		}

		public Defs() {
			unchecked {
				__hx_ctor_evtedor_battle_Defs(this);
			}
		}

		/// <summary>
		/// Shared constructor body. Damage-source ids start at 1, so the first createDamageSource
		/// call returns 1 and the counter never hands out 0. The tables are left null and must be
		/// assigned before init.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_Defs(Defs __hx_this) {
			__hx_this.nextDamageSourceId = 1;
			__hx_this.maxPriority = 0;
			__hx_this.isInited = false;
			__hx_this.minEnergyGainMultiplier = 0;
		}

		/// <summary>
		/// Returns a literal and has no cached static field, unlike CELL_SIZE, MAX_START_DELAY and
		/// MAX_DURATION below; END_DELAY and ENERGY_GAIN work the same way.
		/// </summary>
		public static int get_TICK_DELTA() {
			unchecked {
				return 100;
			}
		}

		/// <summary>
		/// Cached copies of the getters, set once by the static initializer; because the getters
		/// return literals, field and getter always agree.
		/// </summary>
		public static readonly int CELL_SIZE = get_CELL_SIZE();
		
		public static readonly int MAX_START_DELAY = get_MAX_START_DELAY();
		
		public static readonly int MAX_DURATION = get_MAX_DURATION();
		
		public static int get_CELL_SIZE() {
			unchecked {
				return 8;
			}
		}

		public static int get_MAX_START_DELAY() {
			unchecked {
				return 40000;
			}
		}

		public static int get_END_DELAY() {
			unchecked {
				return 500;
			}
		}

		public static int get_MAX_DURATION() {
			unchecked {
				return 240000;
			}
		}

		public static int get_ENERGY_GAIN() {
			unchecked {
				return 300;
			}
		}

		/// <summary>
		/// Converts cell-scaled integer coordinates to real units by dividing each by 8, the value
		/// of CELL_SIZE. The division is done in floating point, so fractions survive: (12, 20)
		/// gives (1.5, 2.5) and (-4, 0) gives (-0.5, 0).
		/// </summary>
		public static global::evtedor.battle.Vec2f scale2real(int posX, int posY) {
			unchecked {
				return new global::evtedor.battle.Vec2f((posX / (((double) (8))))
					, (posY / (((double) (8)))));
			}
		}

		/// <summary>
		/// Hands out sequential ids by returning the current counter and then advancing it, so a
		/// freshly constructed Defs returns 1, 2, 3 on successive calls. The counter lives on this
		/// instance, so two Defs objects issue overlapping ids.
		/// </summary>
		public int createDamageSource() {
			unchecked {
				{
					int current = this.nextDamageSourceId;
					this.nextDamageSourceId = (this.nextDamageSourceId + 1);
					return current;
				}
			}
		}

		/// <summary>
		/// Order matters. maxPriority is taken over every unit before any definition's init runs,
		/// so each init can read the final value. After that, maps are initialised before objects,
		/// objects before units, units before heroes, heroes before actions, and actions before
		/// skill effects.
		/// </summary>
		public virtual void init() {
			unchecked {
				if (this.isInited) {
					return;
				}

				// Starts from 0, so maxPriority is never negative: units with priorities -2 and -5
				// leave it at 0, while priorities 3 and 7 raise it to 7. An empty units map also
				// gives 0.
				this.maxPriority = 0;
				object iterator = new global::haxe.ds._StringMap.StringMapKeyIterator(((global::haxe.ds.StringMap) (this.units)));
				while (Runtime.toBool(Runtime.callField(iterator, "hasNext", 407283053, null))) {
					string key = Runtime.toString(Runtime.callField(iterator, "next", 1224901875, null));
					int priority = (((global::evtedor.battle.UnitDef) (((object) (((global::haxe.ds.StringMap) (this.units)).@get(key)))))).priority;
					if (priority > this.maxPriority) {
						this.maxPriority = priority;
					}

				}

				// MapDef.init takes only this Defs, unlike the keyed init calls that follow.
				object iterator1 = new global::haxe.ds._StringMap.StringMapValueIterator(((global::haxe.ds.StringMap) (this.maps)));
				while (Runtime.toBool(Runtime.callField(iterator1, "hasNext", 407283053, null))) {
					((global::evtedor.battle.MapDef) (Runtime.callField(iterator1, "next", 1224901875, null))).init(((global::evtedor.battle.Defs) (this)));
				}

				object iterator2 = new global::haxe.ds._StringMap.StringMapKeyIterator(((global::haxe.ds.StringMap) (this.objects)));
				while (Runtime.toBool(Runtime.callField(iterator2, "hasNext", 407283053, null))) {
					string key1 = Runtime.toString(Runtime.callField(iterator2, "next", 1224901875, null));
					(((global::evtedor.battle.MapObjectDef) (((object) (((global::haxe.ds.StringMap) (this.objects)).@get(key1)))))).init(key1, ((global::evtedor.battle.Defs) (this)));
				}

				// Unit keys are copied out and sorted with an ordinal comparer before their init
				// calls, so the call order does not depend on the string map's iteration order.
				// Ordinal order compares code units, so keys "a" and "B" run as "B" then "a".
				int i = 0;
				global::haxe.root.Array list = new global::haxe.root.Array(new object[]{});
				object iterator3 = new global::haxe.ds._StringMap.StringMapKeyIterator(this.units);
				while (Runtime.toBool(Runtime.callField(iterator3, "hasNext", 407283053, null))) {
					list.push(Runtime.toString(Runtime.callField(iterator3, "next", 1224901875, null)));
				}

				global::System.Array.Sort(((global::System.Array) (list.__a)), 0, list.length, ((global::System.Collections.IComparer) (global::System.StringComparer.Ordinal)));
				while (i < list.length) {
					string key2 = Runtime.toString(list.__get(i));
					((global::evtedor.battle.UnitDef) (((object) (((global::haxe.ds.StringMap) (this.units)).@get(key2))))).init(key2, ((global::evtedor.battle.Defs) (this)));
					i++;
				}

				// Heroes share the UnitDef type and init signature but are visited in the map's
				// own iteration order, after all units.
				object iterator4 = new global::haxe.ds._StringMap.StringMapKeyIterator(((global::haxe.ds.StringMap) (this.heroes)));
				while (Runtime.toBool(Runtime.callField(iterator4, "hasNext", 407283053, null))) {
					string key3 = Runtime.toString(Runtime.callField(iterator4, "next", 1224901875, null));
					(((global::evtedor.battle.UnitDef) (((object) (((global::haxe.ds.StringMap) (this.heroes)).@get(key3)))))).init(key3, ((global::evtedor.battle.Defs) (this)));
				}

				// Actions get the same ordinal sort as units, so their init calls also run in a
				// fixed order.
				int j = 0;
				global::haxe.root.Array list1 = new global::haxe.root.Array(new object[]{});
				object iterator5 = new global::haxe.ds._StringMap.StringMapKeyIterator(this.actions);
				while (Runtime.toBool(Runtime.callField(iterator5, "hasNext", 407283053, null))) {
					list1.push(Runtime.toString(Runtime.callField(iterator5, "next", 1224901875, null)));
				}

				global::System.Array.Sort(((global::System.Array) (list1.__a)), 0, list1.length, ((global::System.Collections.IComparer) (global::System.StringComparer.Ordinal)));
				while (j < list1.length) {
					string key4 = Runtime.toString(list1.__get(j));
					(((global::evtedor.battle.ActionDef) (((object) (((global::haxe.ds.StringMap) (this.actions)).@get(key4)))))).init(key4, ((global::evtedor.battle.Defs) (this)));
					j++;
				}

				// Skills are not initialised themselves. Instead, each effect in a skill's effects
				// array is initialised in array order, with the owning skill's key.
				object iterator6 = new global::haxe.ds._StringMap.StringMapKeyIterator(((global::haxe.ds.StringMap) (this.skills)));
				while (Runtime.toBool(Runtime.callField(iterator6, "hasNext", 407283053, null))) {
					string key5 = Runtime.toString(Runtime.callField(iterator6, "next", 1224901875, null));
					int i1 = 0;
					global::evtedor.battle.skills.SkillEffectDef[] skillEffects = (((global::evtedor.battle.skills.SkillDef) (((object) (((global::haxe.ds.StringMap) (this.skills)).@get(key5)))))).effects;
					while (i1 < skillEffects.Length) {
						global::evtedor.battle.skills.SkillEffectDef effect = skillEffects[i1];
						++i1;
						effect.init(key5, ((global::evtedor.battle.Defs) (this)));
					}

				}

				// Set only after every group has run. If an init call throws, the flag stays false
				// and a later call starts over from the top.
				this.isInited = true;
			}
		}

		/// <summary>
		/// Numeric write path. Only the three number fields are matched by hash, and a double is
		/// truncated to int for the two int fields. Any other hash falls through to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1074179448:
						this.nextDamageSourceId = ((int) (value));
						return value;
					case 822380072:
						this.maxPriority = ((int) (value));
						return value;
					case 307400314:
						this.minEnergyGainMultiplier = value;
						return value;
					default:
						return base.__hx_setField_f(field, hash, value, handleProperties);
				}
			}
		}

		/// <summary>
		/// Boxed write path. It matches all eleven listed fields by hash, converting through
		/// Runtime for the numbers and the bool and casting for the maps. Unknown hashes go to the
		/// base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1074179448:
						this.nextDamageSourceId = Runtime.toInt(value);
						return value;
					case 822380072:
						this.maxPriority = Runtime.toInt(value);
						return value;
					case 1874203385:
						this.isInited = Runtime.toBool(value);
						return value;
					case 307400314:
						this.minEnergyGainMultiplier = Runtime.toDouble(value);
						return value;
					case 1590075858:
						this.heroAbilityEffects = ((global::haxe.ds.StringMap) (value));
						return value;
					case 138740456:
						this.heroes = ((global::haxe.ds.StringMap) (value));
						return value;
					case 652700015:
						this.units = ((global::haxe.ds.StringMap) (value));
						return value;
					case 38758612:
						this.objects = ((global::haxe.ds.StringMap) (value));
						return value;
					case 1554270658:
						this.skills = ((global::haxe.ds.StringMap) (value));
						return value;
					case 1731068925:
						this.actions = ((global::haxe.ds.StringMap) (value));
						return value;
					case 1213611607:
						this.maps = ((global::haxe.ds.StringMap) (value));
						return value;
					default:
						return base.__hx_setField(field, hash, value, handleProperties);
				}
			}
		}

		/// <summary>
		/// A method hash returns a Closure bound to this instance; a field hash returns the field's
		/// current value, with ints and doubles boxed.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1169898256:
						return new global::haxe.lang.Closure(this, "init", 1169898256);
					case 476278726:
						return new global::haxe.lang.Closure(this, "createDamageSource", 476278726);
					case 1074179448:
						return this.nextDamageSourceId;
					case 822380072:
						return this.maxPriority;
					case 1874203385:
						return this.isInited;
					case 307400314:
						return this.minEnergyGainMultiplier;
					case 1590075858:
						return this.heroAbilityEffects;
					case 138740456:
						return this.heroes;
					case 652700015:
						return this.units;
					case 38758612:
						return this.objects;
					case 1554270658:
						return this.skills;
					case 1731068925:
						return this.actions;
					case 1213611607:
						return this.maps;
					default:
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}

		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1074179448:
						return this.nextDamageSourceId;
					case 822380072:
						return this.maxPriority;
					case 307400314:
						return this.minEnergyGainMultiplier;
					default:
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
			}
		}

		/// <summary>
		/// init returns null through the shared tail, while createDamageSource returns its boxed
		/// id. dynargs is not read because neither method takes arguments.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1169898256:
						this.init();
						break;
					case 476278726:
						return this.createDamageSource();
					default:
						return base.__hx_invokeField(field, hash, dynargs);
				}

				return null;
			}
		}

		/// <summary>
		/// Appends this class's field names ahead of the base class's.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("nextDamageSourceId");
			baseArr.push("maxPriority");
			baseArr.push("isInited");
			baseArr.push("minEnergyGainMultiplier");
			baseArr.push("heroAbilityEffects");
			baseArr.push("heroes");
			baseArr.push("units");
			baseArr.push("objects");
			baseArr.push("skills");
			baseArr.push("actions");
			baseArr.push("maps");
			base.__hx_getFields(baseArr);
		}

		/// <summary>
		/// Definition tables keyed by string id; each key is the one passed to that definition's
		/// init.
		/// </summary>
		public global::haxe.ds.StringMap maps;
		public global::haxe.ds.StringMap actions;
		public global::haxe.ds.StringMap skills;
		public global::haxe.ds.StringMap objects;
		public global::haxe.ds.StringMap units;
		public global::haxe.ds.StringMap heroes;
		public global::haxe.ds.StringMap heroAbilityEffects;
		public double minEnergyGainMultiplier;
		public bool isInited;
		/// <summary>
		/// Highest UnitDef priority, never below 0; it holds the real value only after init.
		/// </summary>
		public int maxPriority;
		public int nextDamageSourceId;
	}
}
