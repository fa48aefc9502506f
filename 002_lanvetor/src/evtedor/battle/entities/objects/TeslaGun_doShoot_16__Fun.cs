/*
 * Query callback for the tesla strike. It only collects units into the shared list and leaves the
 * effects and damage to TeslaGun_doShoot_13__Fun.
 */
using System;
using haxe.lang;

namespace evtedor.battle.entities.objects {
	public class TeslaGun_doShoot_16__Fun : Function {
		public TeslaGun_doShoot_16__Fun(global::haxe.root.Array units, int hitPos_y, int hitPos_x, int damageRangeSq) : base(1, 1) {
			this.units = units;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The unit comes from the dynamic argument, or from the float argument when the
			// dynamic one holds the undefined marker.
			evtedor.battle.entities.Unit u = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((evtedor.battle.entities.Unit) (((object) (__fn_float1) )) )) : (((evtedor.battle.entities.Unit) (__fn_dyn1) )) );
			int dx = (((evtedor.battle.entities.Unit) (u) ).posX - this.hitPos_x);
			int dy = (((evtedor.battle.entities.Unit) (u) ).posY - this.hitPos_y);
			// The test is strict: with damageRangeSq 25, a unit at dx 3, dy 4 is skipped, unlike
			// the inclusive mortar and rocket checks.
			if (((dx * dx) + (dy * dy)) < this.damageRangeSq) {
				this.units.push(((evtedor.battle.entities.Unit) (u) ));
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
		public global::haxe.root.Array units;
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
	}
}
