/*
 * One matchmaking entry: a level span given by minLevel and maxLevel, and the cohorts that apply
 * within it, all read once from a dynamic object. Each cohort is built as a MatchmakingCohortDef,
 * which in turn builds its own range definitions. Constructing an entry therefore constructs the
 * whole tree beneath it.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.matchmaking.matchmakingDef {
	public class MatchmakingEntryDef {
		public MatchmakingEntryDef(object value) {
			haxe.root.Array tmp = ((haxe.root.Array) (Runtime.getField(value, "cohorts", 567010206, true)) );
			int tmp1 = tmp.length;
			matchmaking.matchmakingDef.MatchmakingCohortDef[] tmp2 = new matchmaking.matchmakingDef.MatchmakingCohortDef[tmp1];
			while (((tmp1 )-- > 0)) {
				tmp2[tmp1] = new matchmaking.matchmakingDef.MatchmakingCohortDef(tmp.__get(tmp1));
			}

			matchmaking.matchmakingDef.MatchmakingCohortDef[] field = tmp2;
			this._cohorts = field;
			// Both level bounds are read as doubles and truncated by the int cast; no check here
			// compares min with max.
			this._maxLevel = ((int) (Runtime.getField_f(value, "maxLevel", 478177344, true)) );
			this._minLevel = ((int) (Runtime.getField_f(value, "minLevel", 1771733650, true)) );
		}
		
		
		public int minLevel{
			get {
				return this._get_minLevel();
			}
		}
		
		
		public int maxLevel{
			get {
				return this._get_maxLevel();
			}
		}
		
		
		public lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingCohortDef[] cohorts{
			get {
				return this._get_cohorts();
			}
		}
		

		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingCohortDef[] _cohorts;
		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingCohortDef[] _get_cohorts() {
			return this._cohorts;
		}
		

		protected int _maxLevel;
		protected int _get_maxLevel() {
			return this._maxLevel;
		}
		

		protected int _minLevel;
		protected int _get_minLevel() {
			return this._minLevel;
		}
		
	}
}
