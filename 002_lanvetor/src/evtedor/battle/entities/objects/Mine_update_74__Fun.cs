/*
 * Trigger test for Mine.update: returns -1 for an attacker within the trigger range and the
 * squared range otherwise.
 */
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class Mine_update_74__Fun : global::haxe.lang.Function {
		public Mine_update_74__Fun(int triggerRangeSq, global::evtedor.battle.entities.objects.Mine _gthis) : base(1, 1) {
			unchecked {
				this.triggerRangeSq = triggerRangeSq;
				this._gthis = _gthis;
			}
		}
		
		public int triggerRangeSq;
		
		public global::evtedor.battle.entities.objects.Mine _gthis;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				global::evtedor.battle.entities.Unit unit = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((global::evtedor.battle.entities.Unit) (((object) (((double) (__fn_float1) )) )) )) : (((global::evtedor.battle.entities.Unit) (__fn_dyn1) )) );
				int dx = ( this._gthis.posX - unit.posX );
				int dy = ( this._gthis.posY - unit.posY );
				// A unit exactly at the range counts as inside, unlike the explosion test, which
				// uses a strict comparison.
				if (( ( ( dx * dx ) + ( dy * dy ) ) <= this.triggerRangeSq )) {
					return - 1;
				}
				
				return ((double) (this.triggerRangeSq) );
			}
		}
		
	}
}
