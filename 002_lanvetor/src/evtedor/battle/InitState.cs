/*
 * Mutable record that gathers the starting inputs of a battle: seed, map id, energy, clan id, a
 * flag on losing, and the collections of actions, objects, heroes, squads, perks and cast counts.
 * The normal constructor sets only the five scalar fields. Every collection stays null until it is
 * assigned directly or through __hx_setField. Reflective access dispatches on the hash argument:
 * only energy and seed take the double path, and every field takes the object path.
 */
namespace evtedor.battle {
	using System;
	public class InitState : global::haxe.lang.HxObject {
		/// <summary>
		/// Skips the initialiser, so clanId is left null here, while the normal constructor sets it
		/// to String.Empty.
		/// </summary>
		public InitState(global::haxe.lang.EmptyObject empty) {
		}
		public InitState() {
			unchecked {
				global::evtedor.battle.InitState.__hx_ctor_evtedor_battle_InitState(this);
			}
		}
		protected static void __hx_ctor_evtedor_battle_InitState(global::evtedor.battle.InitState __hx_this) {
			__hx_this.killSquadsOnLose = false;
			// clanId starts empty rather than null, unlike mapId, so code reading it after default
			// construction can call string methods on it.
			__hx_this.clanId = global::System.String.Empty;
			__hx_this.energy = 0;
			__hx_this.mapId = default(string);
			__hx_this.seed = 0;
		}
		public int seed;
		public string mapId;
		public int energy;
		/// <summary>
		/// This field and the arrays and maps after it are not set by the initialiser, so they
		/// remain null after construction.
		/// </summary>
		public global::haxe.ds.StringMap actions;
		public global::haxe.root.Array objects;
		public global::haxe.root.Array heroes;
		public global::haxe.root.Array squads;
		public global::haxe.ds.StringMap defenderPerks;
		public global::haxe.ds.StringMap attackerPerks;
		public global::haxe.ds.StringMap actionCastCount;
		public string clanId;
		public bool killSquadsOnLose;
		/// <summary>
		/// Only the two int fields are reachable here. A double is truncated toward zero on
		/// storing, so a seed of 12.7 becomes 12.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 2067310792:
					{
						this.energy = ((int) (@value) );
						return @value;
					}
					
					case 1280345457:
					{
						this.seed = ((int) (@value) );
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
					case 303586475:
					{
						// Runtime.toBool converts the incoming object; this class does not check
						// its type.
						this.killSquadsOnLose = global::haxe.lang.Runtime.toBool(@value);
						return @value;
					}
					
					case 84724049:
					{
						this.clanId = global::haxe.lang.Runtime.toString(@value);
						return @value;
					}
					
					case 502415098:
					{
						// This map and the other collections are cast directly, so a non-null
						// value of another type throws InvalidCastException. The stored reference
						// is shared with the caller.
						this.actionCastCount = ((global::haxe.ds.StringMap) (@value) );
						return @value;
					}
					
					case 1156406608:
					{
						this.attackerPerks = ((global::haxe.ds.StringMap) (@value) );
						return @value;
					}
					
					case 821415842:
					{
						this.defenderPerks = ((global::haxe.ds.StringMap) (@value) );
						return @value;
					}
					
					case 1492251769:
					{
						this.squads = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					case 138740456:
					{
						this.heroes = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					case 38758612:
					{
						this.objects = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					case 1731068925:
					{
						this.actions = ((global::haxe.ds.StringMap) (@value) );
						return @value;
					}
					
					case 2067310792:
					{
						this.energy = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 52439447:
					{
						this.mapId = global::haxe.lang.Runtime.toString(@value);
						return @value;
					}
					
					case 1280345457:
					{
						this.seed = global::haxe.lang.Runtime.toInt(@value);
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
		/// Returns stored references for the maps and arrays, so edits made through them change
		/// this state. seed, energy and killSquadsOnLose come back boxed.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 303586475:
					{
						return this.killSquadsOnLose;
					}
					
					case 84724049:
					{
						return this.clanId;
					}
					
					case 502415098:
					{
						return this.actionCastCount;
					}
					
					case 1156406608:
					{
						return this.attackerPerks;
					}
					
					case 821415842:
					{
						return this.defenderPerks;
					}
					
					case 1492251769:
					{
						return this.squads;
					}
					
					case 138740456:
					{
						return this.heroes;
					}
					
					case 38758612:
					{
						return this.objects;
					}
					
					case 1731068925:
					{
						return this.actions;
					}
					
					case 2067310792:
					{
						return this.energy;
					}
					
					case 52439447:
					{
						return this.mapId;
					}
					
					case 1280345457:
					{
						return this.seed;
					}
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Any other field, including killSquadsOnLose, goes to the base class on this path.
		/// </summary>
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 2067310792:
					{
						return ((double) (this.energy) );
					}
					
					case 1280345457:
					{
						return ((double) (this.seed) );
					}
					
					default:
					{
						return base.__hx_getField_f(@field, hash, throwErrors, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Pushes the twelve declared field names, from last declared to first, before the base
		/// class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("killSquadsOnLose");
			baseArr.push("clanId");
			baseArr.push("actionCastCount");
			baseArr.push("attackerPerks");
			baseArr.push("defenderPerks");
			baseArr.push("squads");
			baseArr.push("heroes");
			baseArr.push("objects");
			baseArr.push("actions");
			baseArr.push("energy");
			baseArr.push("mapId");
			baseArr.push("seed");
			{
				base.__hx_getFields(baseArr);
			}
		}
	}
}
