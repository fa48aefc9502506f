/*
 * Mutable record for one squad: its id, an optional hero, a def string, a unit count, a level and
 * an array of saved healths. The id-taking constructor sets id and resets the other fields to null
 * or 0. Reflective access by hash sends level, count and id through the double path. The object
 * path also covers hero, def and savedHealthes, and unknown hashes go to the base class.
 */
namespace evtedor.battle {
	using System;
	public class SquadState : global::haxe.lang.HxObject {
		/// <summary>
		/// Skips the initialiser, so even id stays 0 until it is set.
		/// </summary>
		public SquadState(global::haxe.lang.EmptyObject empty) {
		}
		public SquadState(int id) {
			unchecked {
				global::evtedor.battle.SquadState.__hx_ctor_evtedor_battle_SquadState(this, id);
			}
		}
		/// <summary>
		/// Only id comes from the caller. hero, def and savedHealthes start null, and count and
		/// level start at 0, so a new squad has no hero until one is assigned.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_SquadState(global::evtedor.battle.SquadState __hx_this, int id) {
			__hx_this.savedHealthes = default(global::haxe.root.Array);
			__hx_this.level = 0;
			__hx_this.count = 0;
			__hx_this.def = default(string);
			__hx_this.hero = default(global::evtedor.battle.HeroState);
			__hx_this.id = id;
		}
		public int id;
		/// <summary>
		/// A HeroState reference. When it is assigned, the squad and whoever else holds that
		/// HeroState see the same object.
		/// </summary>
		public global::evtedor.battle.HeroState hero;
		public string def;
		public int count;
		public int level;
		public global::haxe.root.Array savedHealthes;
		/// <summary>
		/// Truncates each double toward zero on storing: a count of 12.6 becomes 12, which fits a
		/// whole number of units.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1919096196:
					{
						this.level = ((int) (@value) );
						return @value;
					}
					
					case 1248019663:
					{
						this.count = ((int) (@value) );
						return @value;
					}
					
					case 23515:
					{
						this.id = ((int) (@value) );
						return @value;
					}
					
					default:
					{
						return base.__hx_setField_f(@field, hash, @value, handleProperties);
					}
					
				}
			}
		}
		public override object __hx_setField(string @field, int hash, object @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 742213041:
					{
						// The array is stored by reference and cast directly, so a non-Array value
						// throws InvalidCastException.
						this.savedHealthes = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					case 1919096196:
					{
						this.level = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 1248019663:
					{
						this.count = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 4995525:
					{
						this.def = global::haxe.lang.Runtime.toString(@value);
						return @value;
					}
					
					case 1158363130:
					{
						// The cast needs a HeroState or null; any other object throws instead of
						// being converted.
						this.hero = ((global::evtedor.battle.HeroState) (@value) );
						return @value;
					}
					
					case 23515:
					{
						this.id = global::haxe.lang.Runtime.toInt(@value);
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
		/// Returns hero and savedHealthes as the stored references, so changes through them reach
		/// this squad.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 742213041:
					{
						return this.savedHealthes;
					}
					
					case 1919096196:
					{
						return this.level;
					}
					
					case 1248019663:
					{
						return this.count;
					}
					
					case 4995525:
					{
						return this.def;
					}
					
					case 1158363130:
					{
						return this.hero;
					}
					
					case 23515:
					{
						return this.id;
					}
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1919096196:
					{
						return ((double) (this.level) );
					}
					
					case 1248019663:
					{
						return ((double) (this.count) );
					}
					
					case 23515:
					{
						return ((double) (this.id) );
					}
					
					default:
					{
						return base.__hx_getField_f(@field, hash, throwErrors, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Pushes the six field names, from last declared to first, then the base class appends its
		/// own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("savedHealthes");
			baseArr.push("level");
			baseArr.push("count");
			baseArr.push("def");
			baseArr.push("hero");
			baseArr.push("id");
			{
				base.__hx_getFields(baseArr);
			}
		}
	}
}
