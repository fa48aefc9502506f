/*
 * Ability boost whose mod adds power to boost.count of each AbilStats that AbilBoost.applyAttacker
 * selects; the choice of which abilities are hit comes entirely from AbilBoost.
 */
namespace evtedor.battle.skills{
	public class AbilBoostCount : global::evtedor.battle.skills.AbilBoost {
		public    AbilBoostCount(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    AbilBoostCount() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.AbilBoostCount.__hx_ctor_evtedor_battle_skills_AbilBoostCount(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_AbilBoostCount(global::evtedor.battle.skills.AbilBoostCount __hx_this) {
			global::evtedor.battle.skills.AbilBoost.__hx_ctor_evtedor_battle_skills_AbilBoost(__hx_this);
		}
		
		
		public override   void mod(global::evtedor.battle.AbilStats stats, int power) {
			// The addition has no clamp, so applications stack and a negative power lowers the
			// value; for example, count 1 boosted by 2 twice ends at 5.
			stats.boost.count += power;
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
