/*
 * Per-unit callback for the attacker query in closestTarget. It scores each unit inside the range
 * ring and keeps the lowest-scoring one in shared one-element arrays. It returns the squared
 * search radius, which it narrows as better units are found.
 */
namespace evtedor.battle.entities.objects {
	public class Turret_closestTarget_184__Fun : global::haxe.lang.Function {
		public Turret_closestTarget_184__Fun(int[] searchRangeSq, int minRangeSq, int[] bestValSq, global::evtedor.battle.entities.Unit[] bestObj, global::evtedor.battle.entities.objects.Turret _gthis) : base(1, 1) {
			unchecked {
				this.searchRangeSq = searchRangeSq;
				this.minRangeSq = minRangeSq;
				this.bestValSq = bestValSq;
				this.bestObj = bestObj;
				this._gthis = _gthis;
			}
		}
		
		
		public global::evtedor.battle.entities.Unit[] bestObj;
		
		public int[] bestValSq;
		
		public global::evtedor.battle.entities.objects.Turret _gthis;
		
		public int minRangeSq;
		
		public int[] searchRangeSq;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				global::evtedor.battle.entities.Unit obj = __fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((global::evtedor.battle.entities.Unit) ((object) ((double) (__fn_float1) )) ) : ((global::evtedor.battle.entities.Unit) (__fn_dyn1) );
				// Smoked units are skipped, and the radius is returned unchanged.
				if ((obj.smokeCount > 0)) {
					return ((double) (this.searchRangeSq[0]) );
				}
				
				int deltaX = this._gthis.posX - obj.posX;
				int deltaY = this._gthis.posY - obj.posY;
				int distanceSq = deltaX * deltaX + deltaY * deltaY;
				if ((( distanceSq > this.searchRangeSq[0] ) || ( distanceSq < this.minRangeSq ))) {
					return ((double) (this.searchRangeSq[0]) );
				}
				
				// Score is the squared distance scaled twice by 100 / priority, with integer
				// division at each step. Example: distSq 2500 and priority 200 give 1250 and then
				// 625.
				int val = distanceSq * 100 / obj.def.priority * 100 / obj.def.priority;
				// Using <= lets a later unit with an equal score replace the earlier one.
				if ((object.ReferenceEquals(this.bestObj[0], default(global::evtedor.battle.entities.Unit)) || ( val <= this.bestValSq[0] ))) {
					this.bestValSq[0] = val;
					this.bestObj[0] = obj;
				}
				
				int val1 = this.searchRangeSq[0];
				int val2 = this.bestValSq[0];
				// Shrinks the search radius to the best score found so far.
				this.searchRangeSq[0] = ( (( val1 < val2 )) ? (val1) : (val2) );
				return ((double) (this.searchRangeSq[0]) );
			}
		}
		
		
	}
}
