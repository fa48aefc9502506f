/*
 * Building boost whose mod adds the same power to shotDelay, period and burstReload of each object
 * that BuildingBoost selects.
 */
namespace evtedor.battle.skills{
	public class BuildingBoostAttackSpeed : global::evtedor.battle.skills.BuildingBoost {
		public    BuildingBoostAttackSpeed(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    BuildingBoostAttackSpeed() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.BuildingBoostAttackSpeed.__hx_ctor_evtedor_battle_skills_BuildingBoostAttackSpeed(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_BuildingBoostAttackSpeed(global::evtedor.battle.skills.BuildingBoostAttackSpeed __hx_this) {
			global::evtedor.battle.skills.BuildingBoost.__hx_ctor_evtedor_battle_skills_BuildingBoost(__hx_this);
		}
		
		
		public override   void mod(global::evtedor.battle.MapObjectStatsBoost boost, int power) {
			// All three timings shift by the same amount with no clamp, so repeated applications
			// stack; for example, power -2 applied twice lowers each of the three by 4.
			boost.shotDelay += power;
			boost.period += power;
			boost.burstReload += power;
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
