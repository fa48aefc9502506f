using System;

namespace evtedor.battle {
	/// <summary>
	/// The attacker's modifiers gathered before the battle starts: the stats of each squad's units
	/// and hero, the ability stats by action id and the energy gain boost in percent. Hero skills
	/// and perks change them before the squads and actions are built from them.
	/// </summary>
	public class AttackerMods : global::haxe.lang.HxObject {
		
		public AttackerMods(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public AttackerMods() {
			global::evtedor.battle.AttackerMods.__hx_ctor_evtedor_battle_AttackerMods(this);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_AttackerMods(global::evtedor.battle.AttackerMods __hx_this) {
			__hx_this.energyGainBoost = 0;
		}
		
		
		public global::evtedor.battle.SquadStats[] squads;
		
		public global::haxe.ds.StringMap abils;
		
		public int energyGainBoost;
		
	}
}
