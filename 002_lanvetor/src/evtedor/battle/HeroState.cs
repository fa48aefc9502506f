/*
 * Mutable record of one hero's battle state: position, level, combat numbers, health, and arrays
 * of skills, ability effects and active bonus ids. Reflective access by field hash runs on two
 * paths. The _f methods carry the eight int fields as doubles. The object methods cover every
 * field, including the strings and arrays. Each override handles the hashes it knows, then passes
 * any other hash to the base class, so a field missing from a switch is invisible to that path.
 */
namespace evtedor.battle {
	using System;
	public class HeroState : global::haxe.lang.HxObject {
		/// <summary>
		/// Skips the initialiser, so damage, fusion, health and savedHealth stay at 0 instead of
		/// the -1 the normal constructor sets.
		/// </summary>
		public HeroState(global::haxe.lang.EmptyObject empty) {
		}
		public HeroState() {
			unchecked {
				global::evtedor.battle.HeroState.__hx_ctor_evtedor_battle_HeroState(this);
			}
		}
		/// <summary>
		/// Four int fields start at -1 rather than 0: damage, fusion, health and savedHealth. Code
		/// that reads them can tell this start value apart from a real zero.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_HeroState(global::evtedor.battle.HeroState __hx_this) {
			__hx_this.activeAbilityBonusesIds = default(global::haxe.root.Array);
			__hx_this.abilityEffects = default(global::haxe.root.Array);
			__hx_this.skills = default(global::haxe.root.Array);
			__hx_this.savedHealth = -1;
			__hx_this.health = -1;
			__hx_this.effectRange = 0;
			__hx_this.fusion = -1;
			__hx_this.damage = -1;
			__hx_this.heroId = default(string);
			__hx_this.y = 0;
			__hx_this.x = 0;
			__hx_this.level = 0;
			__hx_this.def = default(string);
		}
		public string def;
		public int level;
		public int x;
		public int y;
		public string heroId;
		public int damage;
		public int fusion;
		public int effectRange;
		public int health;
		public int savedHealth;
		public global::haxe.root.Array skills;
		public global::haxe.root.Array abilityEffects;
		public global::haxe.root.Array activeAbilityBonusesIds;
		/// <summary>
		/// Each double is cast to int by truncating toward zero: 7.9 stores 7 and -1.5 stores -1.
		/// The method returns the original double, not the stored int.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 2085357187:
					{
						// savedHealth and health are set independently here; nothing in this class
						// copies one into the other.
						this.savedHealth = ((int) (@value) );
						return @value;
					}
					
					case 2097555612:
					{
						this.health = ((int) (@value) );
						return @value;
					}
					
					case 183660:
					{
						this.effectRange = ((int) (@value) );
						return @value;
					}
					
					case 1922843652:
					{
						this.fusion = ((int) (@value) );
						return @value;
					}
					
					case 501518447:
					{
						this.damage = ((int) (@value) );
						return @value;
					}
					
					case 121:
					{
						this.y = ((int) (@value) );
						return @value;
					}
					
					case 120:
					{
						this.x = ((int) (@value) );
						return @value;
					}
					
					case 1919096196:
					{
						this.level = ((int) (@value) );
						return @value;
					}
					
					default:
					{
						return base.__hx_setField_f(@field, hash, @value, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// The strings (def, heroId) and the arrays appear only on this path; the ints take
		/// Runtime.toInt. A value of the wrong type for an array case throws InvalidCastException
		/// from the cast.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 771953423:
					{
						// All three array fields are assigned by reference, so the caller and this
						// state share one Array.
						this.activeAbilityBonusesIds = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					case 1159304248:
					{
						this.abilityEffects = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					case 1554270658:
					{
						this.skills = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					case 2085357187:
					{
						this.savedHealth = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 2097555612:
					{
						this.health = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 183660:
					{
						this.effectRange = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 1922843652:
					{
						this.fusion = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 501518447:
					{
						this.damage = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 138734197:
					{
						this.heroId = global::haxe.lang.Runtime.toString(@value);
						return @value;
					}
					
					case 121:
					{
						this.y = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 120:
					{
						this.x = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 1919096196:
					{
						this.level = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 4995525:
					{
						this.def = global::haxe.lang.Runtime.toString(@value);
						return @value;
					}
					
					default:
					{
						return base.__hx_setField(@field, hash, @value, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Int fields come back boxed as objects. The arrays come back as the same references that
		/// are stored, so a caller's edits change this state.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 771953423:
					{
						return this.activeAbilityBonusesIds;
					}
					
					case 1159304248:
					{
						return this.abilityEffects;
					}
					
					case 1554270658:
					{
						return this.skills;
					}
					
					case 2085357187:
					{
						return this.savedHealth;
					}
					
					case 2097555612:
					{
						return this.health;
					}
					
					case 183660:
					{
						return this.effectRange;
					}
					
					case 1922843652:
					{
						return this.fusion;
					}
					
					case 501518447:
					{
						return this.damage;
					}
					
					case 138734197:
					{
						return this.heroId;
					}
					
					case 121:
					{
						return this.y;
					}
					
					case 120:
					{
						return this.x;
					}
					
					case 1919096196:
					{
						return this.level;
					}
					
					case 4995525:
					{
						return this.def;
					}
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Widening int to double is exact, so a value written through __hx_setField_f and read
		/// back here round-trips when it had no fraction.
		/// </summary>
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 2085357187:
					{
						return ((double) (this.savedHealth) );
					}
					
					case 2097555612:
					{
						return ((double) (this.health) );
					}
					
					case 183660:
					{
						return ((double) (this.effectRange) );
					}
					
					case 1922843652:
					{
						return ((double) (this.fusion) );
					}
					
					case 501518447:
					{
						return ((double) (this.damage) );
					}
					
					case 121:
					{
						return ((double) (this.y) );
					}
					
					case 120:
					{
						return ((double) (this.x) );
					}
					
					case 1919096196:
					{
						return ((double) (this.level) );
					}
					
					default:
					{
						return base.__hx_getField_f(@field, hash, throwErrors, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Pushes all 13 field names in the reverse of their declaration order, then lets the base
		/// class append its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("activeAbilityBonusesIds");
			baseArr.push("abilityEffects");
			baseArr.push("skills");
			baseArr.push("savedHealth");
			baseArr.push("health");
			baseArr.push("effectRange");
			baseArr.push("fusion");
			baseArr.push("damage");
			baseArr.push("heroId");
			baseArr.push("y");
			baseArr.push("x");
			baseArr.push("level");
			baseArr.push("def");
			{
				base.__hx_getFields(baseArr);
			}
		}
	}
}
