/*
 * Handles each unit offered by the rocket's landing query. A unit lying within the square damage
 * range takes the shot's damage, credited to the launcher, and the amount takeDamage reports is
 * accumulated in the shared counter.
 */
using haxe.lang;

namespace evtedor.battle.entities.objects {
	public class RocketLauncher_doShoot_17__Fun : Function {
		public RocketLauncher_doShoot_17__Fun(int[] totalAppliedDamage, int hitPos_y, int hitPos_x, int damageRangeSq, int damage, evtedor.battle.entities.objects.RocketLauncher _gthis) : base(1, 1) {
			this.totalAppliedDamage = totalAppliedDamage;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
			this._gthis = _gthis;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The unit comes from the dynamic argument unless that argument holds the undefined
			// marker, in which case the float argument is used.
			evtedor.battle.entities.Unit unit = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((evtedor.battle.entities.Unit) (((object) (__fn_float1) )) )) : (((evtedor.battle.entities.Unit) (__fn_dyn1) )) );
			int dx = (this.hitPos_x - ((evtedor.battle.entities.Unit) (unit) ).posX);
			int dy = (this.hitPos_y - ((evtedor.battle.entities.Unit) (unit) ).posY);
			// The test is inclusive: a unit whose squared distance equals damageRangeSq still
			// takes damage.
			if (((dx * dx) + (dy * dy)) <= this.damageRangeSq) {
				int[] d_obj_1 = this.totalAppliedDamage;
				d_obj_1[0] += ((evtedor.battle.entities.Unit) (unit) ).takeDamage(this.damage, 0, ((evtedor.battle.entities.Target) (this._gthis) ));
			}
			
			// damageRangeSq is returned whether or not this unit was hit.
			return ((double) (this.damageRangeSq) );
		}
		
		public int[] totalAppliedDamage;
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
		
		public int damage;
		
		public evtedor.battle.entities.objects.RocketLauncher _gthis;
	}
}
