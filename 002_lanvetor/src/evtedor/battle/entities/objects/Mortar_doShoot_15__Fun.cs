/*
 * Damage filter for a mortar impact: each attacker strictly inside the squared range of the aim
 * point takes the turret's stat damage, reduced by its mortarArmour percent, with no source
 * passed.
 */
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class Mortar_doShoot_15__Fun : global::haxe.lang.Function {
		public Mortar_doShoot_15__Fun(int explodeRangeSq, int targetY, int targetX, global::evtedor.battle.entities.objects.Mortar _gthis) : base(1, 1) {
			unchecked {
				this.explodeRangeSq = explodeRangeSq;
				this.targetY = targetY;
				this.targetX = targetX;
				this._gthis = _gthis;
			}
		}
		
		public int explodeRangeSq;
		
		public int targetY;
		
		public int targetX;
		
		public global::evtedor.battle.entities.objects.Mortar _gthis;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				global::evtedor.battle.entities.Unit unit = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((global::evtedor.battle.entities.Unit) (((object) (((double) (__fn_float1) )) )) )) : (((global::evtedor.battle.entities.Unit) (__fn_dyn1) )) );
				// The distance is measured from the impact point the query used.
				int dx = ( this.targetX - unit.posX );
				int dy = ( this.targetY - unit.posY );
				// Units exactly at the squared range take no damage.
				if (( ( ( dx * dx ) + ( dy * dy ) ) < this.explodeRangeSq )) {
					// The amount is read from the turret's stats when the shell lands: 120 damage
					// against 50 mortarArmour gives 60, truncated toward zero.
					unit.takeDamage(((int) ((( ((double) (this._gthis.stats.damage) ) * ( ( ( ((double) (( 100 - unit.stats.mortarArmour )) ) / ((double) (100) ) ) ) ))) )), default(int), default(global::evtedor.battle.entities.Target));
				}
				
				return ((double) (this.explodeRangeSq) );
			}
		}
		
	}
}
