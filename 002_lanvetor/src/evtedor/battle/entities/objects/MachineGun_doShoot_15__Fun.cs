/*
 * Query callback for MachineGun: when an attacker is within damageRangeSq of the aim point it
 * stores that unit in the shared slot and returns -1; otherwise it returns the squared range.
 */
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class MachineGun_doShoot_15__Fun : global::haxe.lang.Function {
		public MachineGun_doShoot_15__Fun(global::evtedor.battle.entities.Unit[] unitHit, int hitPos_y, int hitPos_x, int damageRangeSq) : base(1, 1) {
			unchecked {
				this.unitHit = unitHit;
				this.hitPos_y = hitPos_y;
				this.hitPos_x = hitPos_x;
				this.damageRangeSq = damageRangeSq;
			}
		}
		
		public global::evtedor.battle.entities.Unit[] unitHit;
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				global::evtedor.battle.entities.Unit unit = ( ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((global::evtedor.battle.entities.Unit) (((object) (((double) (__fn_float1) )) )) ) : ((global::evtedor.battle.entities.Unit) (__fn_dyn1) ) ));
				int dx = ( ( this.hitPos_x - unit.posX ) );
				int dy = ( ( this.hitPos_y - unit.posY ) );
				// The edge counts as a hit; the slot is how doShoot learns which unit to damage
				// after the query.
				if (( ( ( dx * dx ) + ( dy * dy ) ) <= this.damageRangeSq )) {
					this.unitHit[0] = unit;
					return - 1;
				}
				
				return ((double) (this.damageRangeSq) );
			}
		}
		
	}
}
