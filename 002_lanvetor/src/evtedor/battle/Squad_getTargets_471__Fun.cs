/*
 * Filters each defender the query visits and hands the living, active ones to
 * Squad_getTargets_447__Fun.keep together with the shared arrays.
 */
using haxe.lang;
namespace evtedor.battle{
	/// <summary>
	/// Query callback over the defenders: live active units compete for the same four slots as
	/// the buildings.
	/// </summary>
	public class Squad_getTargets_471__Fun : haxe.lang.Function {
		public Squad_getTargets_471__Fun(int[] maxDist, int[] targetsCount, int[] e, evtedor.battle.entities.Entity[] t, evtedor.battle.Squad self) : base(1, 1) {
			this.maxDist = maxDist;
			this.targetsCount = targetsCount;
			this.e = e;
			this.t = t;
			this.self = self;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The unit arrives in the object slot unless that slot holds Runtime.undefined.
			evtedor.battle.entities.Unit u = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((evtedor.battle.entities.Unit) (((object) (__fn_float1) )) )) : (((evtedor.battle.entities.Unit) (__fn_dyn1) )) );
			if (( ( ( u.health > 0 ) && ( ((object) (u.state) ) != ((object) (global::evtedor.battle.UnitState.INACTIVE) ) ) ) && ( ((object) (u.state) ) != ((object) (global::evtedor.battle.UnitState.RETREATED) ) ) )) {
				global::evtedor.battle.Squad_getTargets_447__Fun.keep(u, this.maxDist, this.targetsCount, this.e, this.t, this.self);
			}
			
			// Reads maxDist[0] after keep runs, so any change keep makes to it is what the query
			// receives back; a skipped unit leaves it as it was.
			return ((double) (this.maxDist[0]) );
		}
		
		
		/// <summary>
		/// These arrays are shared by reference with the caller, so writes through them are visible
		/// to both.
		/// </summary>
		public int[] maxDist;
		
		public int[] targetsCount;
		
		public int[] e;
		
		public evtedor.battle.entities.Entity[] t;
		
		public evtedor.battle.Squad self;
		
	}
}
