/*
 * Reads a war points multiplier entry: the multiplier as a double and fromHpPct, a number
 * truncated to int, so a raw 49.5 becomes 49.
 */
namespace lanvetor.evtedor.defData {
	public class WarPointsMultiplierDef {
		public WarPointsMultiplierDef(object value) {
			this._fromHpPct = ((int)(global::haxe.lang.Runtime.getField_f(value, "fromHpPct", 1618620207, true)));
			this._multiplier = global::haxe.lang.Runtime.getField_f(value, "multiplier", 18409345, true);
		}
		
		
		protected double _multiplier;
		
		public double multiplier {
			get {
				return this._get_multiplier();
			}
		}
		
		
		protected double _get_multiplier() {
			return this._multiplier;
		}
		
		
		protected int _fromHpPct;
		
		public int fromHpPct {
			get {
				return this._get_fromHpPct();
			}
		}
		
		
		protected int _get_fromHpPct() {
			return this._fromHpPct;
		}
		
	}
	
}
