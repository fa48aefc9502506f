/*
 * Holds two integer limits, maxLoosings and upperLevel, read from a dynamic object. Each is
 * fetched as a double and truncated toward zero by the int cast, so 4.7 becomes 4.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class LooseBlocker {
		public LooseBlocker(object value) {
			_maxLoosings = ((int) (Runtime.getField_f(value, "maxLoosings", 2101979644, true)) );
			_upperLevel = ((int) (Runtime.getField_f(value, "upperLevel", 871377090, true)) );
		}
		
		public int maxLoosings {
			get { return _get_maxLoosings(); }
		}
		
		public int upperLevel {
			get { return _get_upperLevel(); }
		}
		
		protected int _maxLoosings;
		protected int _upperLevel;
		
		protected int _get_maxLoosings() {
			return this._maxLoosings;
		}
		
		protected int _get_upperLevel() {
			return this._upperLevel;
		}
		
	}
}
