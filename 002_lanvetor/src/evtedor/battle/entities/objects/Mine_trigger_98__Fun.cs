/*
 * Explosion filter for Mine: damages each attacker strictly inside the squared damage range, with
 * the mine's stat damage reduced by the unit's mineArmour percent and no source passed.
 */
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class Mine_trigger_98__Fun : global::haxe.lang.Function {
		public Mine_trigger_98__Fun(int explodeRangeSq, global::evtedor.battle.entities.objects.Mine _gthis) : base(1, 1) {
			unchecked {
				this.explodeRangeSq = explodeRangeSq;
				this._gthis = _gthis;
			}
		}
		
		public int explodeRangeSq;
		
		public global::evtedor.battle.entities.objects.Mine _gthis;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				global::evtedor.battle.entities.Unit unit = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((global::evtedor.battle.entities.Unit) (((object) (((double) (__fn_float1) )) )) )) : (((global::evtedor.battle.entities.Unit) (__fn_dyn1) )) );
				int dx = ( unit.posX - this._gthis.posX );
				int dy = ( unit.posY - this._gthis.posY );
				if (( ( ( dx * dx ) + ( dy * dy ) ) < this.explodeRangeSq )) {
					// Amount is damage * (100 - mineArmour) / 100, truncated: 200 damage against
					// 25 armour gives 150, and 100 armour gives 0.
					unit.takeDamage(((int) ((( ((double) (this._gthis.stats.damage) ) * ( ( ( ((double) ((100 - unit.stats.mineArmour)) ) / ((double) (100) ) ) ) ))) )), default(int), default(global::evtedor.battle.entities.Target));
				}
				
				return ((double) (this.explodeRangeSq) );
			}
		}
		
	}
}
