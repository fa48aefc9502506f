/*
 * Building boost whose mod adds power to boost.energyGainPenalty of each object that BuildingBoost
 * selects, whether on the global path or the ranged path.
 */
namespace evtedor.battle.skills{
	public class BuildingBoostEnergyGainPenalty : global::evtedor.battle.skills.BuildingBoost {
		public    BuildingBoostEnergyGainPenalty(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    BuildingBoostEnergyGainPenalty() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.BuildingBoostEnergyGainPenalty.__hx_ctor_evtedor_battle_skills_BuildingBoostEnergyGainPenalty(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_BuildingBoostEnergyGainPenalty(global::evtedor.battle.skills.BuildingBoostEnergyGainPenalty __hx_this) {
			global::evtedor.battle.skills.BuildingBoost.__hx_ctor_evtedor_battle_skills_BuildingBoost(__hx_this);
		}
		
		
		public override   void mod(global::evtedor.battle.MapObjectStatsBoost boost, int power) {
			// The addition has no clamp, so applications stack and a negative power lowers the
			// value; for example, 0 boosted by 5 and then by 5 ends at 10.
			boost.energyGainPenalty += power;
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
