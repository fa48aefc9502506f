/*
 * Read-only matchmaking cohort: a minimum rating and a list of range definitions. Both are read
 * once from a dynamic object with no presence check, and nothing updates them afterwards.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.matchmaking.matchmakingDef {
	public class MatchmakingCohortDef {
		public MatchmakingCohortDef(object value) {
			// The rating arrives as a double, and the cast truncates it to an int.
			this._minRating = ((int) (Runtime.getField_f(value, "minRating", 349320015, true)) );
			haxe.root.Array tmp = ((haxe.root.Array) (Runtime.getField(value, "ranges", 932274198, true)) );
			int tmp1 = tmp.length;
			matchmaking.matchmakingDef.MatchmakingRangeDef[] tmp2 = new matchmaking.matchmakingDef.MatchmakingRangeDef[tmp1];
			// The count-down loop builds one range definition per source element, each at its
			// source index.
			while (((tmp1 )-- > 0)) {
				tmp2[tmp1] = new matchmaking.matchmakingDef.MatchmakingRangeDef(tmp.__get(tmp1));
			}

			matchmaking.matchmakingDef.MatchmakingRangeDef[] field = tmp2;
			this._ranges = field;
		}
		
		
		public lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingRangeDef[] ranges{
			get {
				return this._get_ranges();
			}
		}
		
		
		public int minRating{
			get {
				return this._get_minRating();
			}
		}
		

		protected int _minRating;
		protected int _get_minRating() {
			return this._minRating;
		}
		

		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingRangeDef[] _ranges;
		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingRangeDef[] _get_ranges() {
			return this._ranges;
		}
		
	}
}
