/*
 * Rating span for a matchmaking range, read from the from and to keys and kept as doubles with no
 * rounding, unlike the integer level span.
 */
using haxe.lang;

namespace lanvetor.evtedor.matchmaking.matchmakingDef {
	public class MatchmakingRangeDef_rating {
		public MatchmakingRangeDef_rating(object value) {
			this._from = Runtime.getField_f(value, "from", 1136829802, true);
			this._to = Runtime.getField_f(value, "to", 25979, true);
		}
		
		
		public double to{
			get {
				return this._get_to();
			}
		}
		
		
		public double from{
			get {
				return this._get_from();
			}
		}
		

		protected double _from;
		protected double _get_from() {
			return this._from;
		}
		

		protected double _to;
		protected double _get_to() {
			return this._to;
		}
		
	}
}
