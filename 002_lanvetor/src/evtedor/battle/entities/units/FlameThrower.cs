/*
 * Declares an attacking unit type with no behaviour of its own: the full constructor hands every
 * argument unchanged to Unit's static initializer, and the empty-object constructor skips that
 * setup.
 */
using System;
using haxe.lang;
namespace evtedor.battle.entities.units{
	/// <summary>
	/// Attacking flame unit. It fights as a plain unit; its burn and hit heal come from its stats
	/// and abilities.
	/// </summary>
	public class FlameThrower : global::evtedor.battle.entities.Unit {
		/// <summary>
		/// Runs no initializer, so none of the unit's fields are set up by this path.
		/// </summary>
		public FlameThrower(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public FlameThrower(global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.entities.units.FlameThrower.__hx_ctor_evtedor_battle_entities_units_FlameThrower(this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_units_FlameThrower(global::evtedor.battle.entities.units.FlameThrower __hx_this, global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth) {
			// Only Unit's setup runs, with the same arguments in the same order.
			global::evtedor.battle.entities.Unit.__hx_ctor_evtedor_battle_entities_Unit(__hx_this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		
	}
}
