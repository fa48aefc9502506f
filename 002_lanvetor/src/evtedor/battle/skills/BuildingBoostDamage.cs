/*
 * Building boost whose mod adds power to boost.damage of each object that BuildingBoost selects,
 * whether on the global path or the ranged path.
 */
namespace evtedor.battle.skills{
	public class BuildingBoostDamage : global::evtedor.battle.skills.BuildingBoost {
		public    BuildingBoostDamage(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    BuildingBoostDamage() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.BuildingBoostDamage.__hx_ctor_evtedor_battle_skills_BuildingBoostDamage(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_BuildingBoostDamage(global::evtedor.battle.skills.BuildingBoostDamage __hx_this) {
			global::evtedor.battle.skills.BuildingBoost.__hx_ctor_evtedor_battle_skills_BuildingBoost(__hx_this);
		}
		
		
		public override   void mod(global::evtedor.battle.MapObjectStatsBoost boost, int power) {
			// The addition has no clamp, so applications stack; for example, damage 0 boosted by
			// 10 and then by 5 ends at 15.
			boost.damage += power;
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
