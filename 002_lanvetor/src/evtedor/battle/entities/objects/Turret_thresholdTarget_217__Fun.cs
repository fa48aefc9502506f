/*
 * Per-unit callback for the attacker query in thresholdTarget. It keeps the four lowest scores in
 * ascending order in shared arrays by insertion, and counts accepted units in found. It returns
 * the squared search radius, which shrinks once all four slots hold a unit.
 */
namespace evtedor.battle.entities.objects {
	public class Turret_thresholdTarget_217__Fun : global::haxe.lang.Function {
		public Turret_thresholdTarget_217__Fun(int[] searchRangeSq, int minRangeSq, int[] found, int[] bestValSq, global::evtedor.battle.entities.Unit[] bestObj, global::evtedor.battle.entities.objects.Turret _gthis) : base(1, 1) {
			unchecked {
				this.searchRangeSq = searchRangeSq;
				this.minRangeSq = minRangeSq;
				this.found = found;
				this.bestValSq = bestValSq;
				this.bestObj = bestObj;
				this._gthis = _gthis;
			}
		}
		
		
		public global::evtedor.battle.entities.Unit[] bestObj;
		
		public int[] bestValSq;
		
		public global::evtedor.battle.entities.objects.Turret _gthis;
		
		public int[] found;
		
		public int minRangeSq;
		
		public int[] searchRangeSq;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				global::evtedor.battle.entities.Unit obj = __fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((global::evtedor.battle.entities.Unit) ((object) ((double) (__fn_float1) )) ) : ((global::evtedor.battle.entities.Unit) (__fn_dyn1) );
				if ((obj.smokeCount > 0)) {
					return ((double) (this.searchRangeSq[0]) );
				}
				
				int deltaX = this._gthis.posX - obj.posX;
				int deltaY = this._gthis.posY - obj.posY;
				int distanceSq = deltaX * deltaX + deltaY * deltaY;
				if ((( distanceSq > this.searchRangeSq[0] ) || ( distanceSq < this.minRangeSq ))) {
					return ((double) (this.searchRangeSq[0]) );
				}
				
				// j starts at the last slot; a unit that scores worse than a full last slot is
				// rejected.
				int j = 3;
				// Uses the same priority-weighted score as closestTarget.
				int val = distanceSq * 100 / obj.def.priority * 100 / obj.def.priority;
				if (( !(object.ReferenceEquals(this.bestObj[j], default(global::evtedor.battle.entities.Unit))) && ( val > this.bestValSq[j] ) )) {
					return ((double) (this.searchRangeSq[0]) );
				}
				
				// Counts every accepted unit, even one that pushes another out, so found can
				// exceed four.
				this.found[0]++;
				// Shifts worse entries down a slot. The strict < places the new unit after units
				// with an equal score.
				while (((j != 0) && (( object.ReferenceEquals(this.bestObj[( j - 1 )], default(global::evtedor.battle.entities.Unit)) || ( val < this.bestValSq[( j - 1 )] ) ) ))) {
					this.bestValSq[j] = this.bestValSq[( j - 1 )];
					this.bestObj[j] = this.bestObj[( j - 1 )];
					j--;
				}
				
				this.bestValSq[j] = val;
				this.bestObj[j] = obj;
				int val1 = this.searchRangeSq[0];
				int val2 = this.bestValSq[3];
				// While fewer than four units are held, slot 3 still has the initial radius, so
				// the range does not shrink.
				this.searchRangeSq[0] = ( (( val1 < val2 )) ? (val1) : (val2) );
				return ((double) (this.searchRangeSq[0]) );
			}
		}
		
		
	}
}
