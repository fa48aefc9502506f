/*
 * Building boost whose mod adds power to boost.duration of each object that BuildingBoost selects,
 * whether on the global path or the ranged path.
 */
namespace evtedor.battle.skills{
	public class BuildingBoostDuration : global::evtedor.battle.skills.BuildingBoost {
		public    BuildingBoostDuration(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    BuildingBoostDuration() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.BuildingBoostDuration.__hx_ctor_evtedor_battle_skills_BuildingBoostDuration(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_BuildingBoostDuration(global::evtedor.battle.skills.BuildingBoostDuration __hx_this) {
			global::evtedor.battle.skills.BuildingBoost.__hx_ctor_evtedor_battle_skills_BuildingBoost(__hx_this);
		}
		
		
		public override   void mod(global::evtedor.battle.MapObjectStatsBoost boost, int power) {
			// The addition has no clamp, so applications stack; for example, duration 2 boosted by
			// 3 twice ends at 8.
			boost.duration += power;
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
