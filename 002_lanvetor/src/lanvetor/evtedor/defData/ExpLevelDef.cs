/*
 * Holds one required experience value, read as a double and truncated to int, and exposes it
 * through exp.
 */
namespace lanvetor.evtedor.defData {
	public class ExpLevelDef {
		protected int _exp;

		public ExpLevelDef (object value) {
			_exp = ((int)(haxe.lang.Runtime.getField_f(value, "exp", 5049501, true)));
		}

		protected int _get_exp () {
			return this._exp;
		}

		public int exp {
			get {
				return _get_exp();
			}
		}
	}
}
