/*
 * Building boost whose mod adds power to boost.health of each object that BuildingBoost selects,
 * whether on the global path or the ranged path.
 */
namespace evtedor.battle.skills{
	public class BuildingBoostHealth : global::evtedor.battle.skills.BuildingBoost {
		public    BuildingBoostHealth(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    BuildingBoostHealth() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.BuildingBoostHealth.__hx_ctor_evtedor_battle_skills_BuildingBoostHealth(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_BuildingBoostHealth(global::evtedor.battle.skills.BuildingBoostHealth __hx_this) {
			global::evtedor.battle.skills.BuildingBoost.__hx_ctor_evtedor_battle_skills_BuildingBoost(__hx_this);
		}
		
		
		public override   void mod(global::evtedor.battle.MapObjectStatsBoost boost, int power) {
			// The addition has no clamp, so applications stack; for example, health 0 boosted by
			// 50 and then by 25 ends at 75.
			boost.health += power;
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
