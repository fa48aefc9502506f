/*
 * One weighted matchmaking range, pairing a level span and a rating span with an integer weight,
 * all three read with no presence check. The two spans use separate classes: level bounds are
 * stored as ints, rating bounds as doubles.
 */
using haxe.lang;

namespace lanvetor.evtedor.matchmaking.matchmakingDef {
	public class MatchmakingRangeDef {
		public MatchmakingRangeDef(object value) {
			this._level = new matchmaking.matchmakingDef.MatchmakingRangeDef_level(Runtime.getField(value, "level", 1919096196, true));
			this._rating = new matchmaking.matchmakingDef.MatchmakingRangeDef_rating(Runtime.getField(value, "rating", 998913053, true));
			// The weight is truncated from double to int by the cast, so 2.9 becomes 2.
			this._weight = ((int) (Runtime.getField_f(value, "weight", 27685240, true)) );
		}
		
		
		public int weight{
			get {
				return this._get_weight();
			}
		}
		
		
		public lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingRangeDef_rating rating{
			get {
				return this._get_rating();
			}
		}
		
		
		public lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingRangeDef_level level{
			get {
				return this._get_level();
			}
		}
		

		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingRangeDef_level _level;
		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingRangeDef_level _get_level() {
			return this._level;
		}
		

		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingRangeDef_rating _rating;
		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingRangeDef_rating _get_rating() {
			return this._rating;
		}
		

		protected int _weight;
		protected int _get_weight() {
			return this._weight;
		}
		
	}
}
