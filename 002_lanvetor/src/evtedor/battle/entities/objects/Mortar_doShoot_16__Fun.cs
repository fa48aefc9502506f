/*
 * Handles each unit offered by the mortar's landing query. A unit within the square damage range
 * of the hit point takes the shot's damage, credited to the mortar, and the amount takeDamage
 * returns is added to the shared counter.
 */
using haxe.lang;

namespace evtedor.battle.entities.objects {
	public class Mortar_doShoot_16__Fun : Function {
		public Mortar_doShoot_16__Fun(int[] totalAppliedDamage, int hitPos_y, int hitPos_x, int damageRangeSq, int damage, evtedor.battle.entities.objects.Mortar _gthis) : base(1, 1) {
			this.totalAppliedDamage = totalAppliedDamage;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
			this._gthis = _gthis;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The unit comes from the dynamic argument, or from the float argument when the
			// dynamic one holds the undefined marker.
			evtedor.battle.entities.Unit unit = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((evtedor.battle.entities.Unit) (((object) (__fn_float1) )) )) : (((evtedor.battle.entities.Unit) (__fn_dyn1) )) );
			int dx = (this.hitPos_x - ((evtedor.battle.entities.Unit) (unit) ).posX);
			int dy = (this.hitPos_y - ((evtedor.battle.entities.Unit) (unit) ).posY);
			// Comparing squared distances avoids a square root, and the test is inclusive: with
			// damageRangeSq 25, a unit at dx 3, dy 4 (sum 25) is hit.
			if (((dx * dx) + (dy * dy)) <= this.damageRangeSq) {
				int[] d_obj_1 = this.totalAppliedDamage;
				d_obj_1[0] += ((evtedor.battle.entities.Unit) (unit) ).takeDamage(this.damage, 0, ((evtedor.battle.entities.Target) (this._gthis) ));
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
		public int[] totalAppliedDamage;
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
		
		public int damage;
		
		public evtedor.battle.entities.objects.Mortar _gthis;
	}
}
