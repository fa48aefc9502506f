/*
 * Unit boost whose mod adds power to stats.mineArmour and caps the stored result at 100.
 */
namespace evtedor.battle.skills{
	public class UnitBoostMineArmour : global::evtedor.battle.skills.UnitBoost {
		public    UnitBoostMineArmour(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    UnitBoostMineArmour() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.UnitBoostMineArmour.__hx_ctor_evtedor_battle_skills_UnitBoostMineArmour(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_UnitBoostMineArmour(global::evtedor.battle.skills.UnitBoostMineArmour __hx_this) {
			global::evtedor.battle.skills.UnitBoost.__hx_ctor_evtedor_battle_skills_UnitBoost(__hx_this);
		}
		
		
		public override   void mod(global::evtedor.battle.UnitStats stats, int power) {
			// For example, 90 + 25 = 115 is stored as 100, while 40 + 25 is stored as 65. Only the
			// upper bound is enforced, so a negative power can take the value below zero.
			int a = stats.mineArmour + power;
			stats.mineArmour = ((  (( a < 100 )) ? (a) : (100) ));
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 5445314:
				{
					return new global::haxe.lang.Closure(this, "mod"
						, 5445314);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
	}
}
