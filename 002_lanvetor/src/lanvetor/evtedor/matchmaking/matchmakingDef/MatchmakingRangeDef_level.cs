/*
 * Integer level span for a matchmaking range, read from the from and to keys; each double from the
 * source is truncated, so 3.5 becomes 3.
 */
using haxe.lang;

namespace lanvetor.evtedor.matchmaking.matchmakingDef {
	public class MatchmakingRangeDef_level {
		public MatchmakingRangeDef_level(object value) {
			this._from = ((int) (Runtime.getField_f(value, "from", 1136829802, true)) );
			this._to = ((int) (Runtime.getField_f(value, "to", 25979, true)) );
		}
		
		
		public int to{
			get {
				return this._get_to();
			}
		}
		
		
		public int from{
			get {
				return this._get_from();
			}
		}
		

		protected int _from;
		protected int _get_from() {
			return this._from;
		}
		

		protected int _to;
		protected int _get_to() {
			return this._to;
		}
		
	}
}
