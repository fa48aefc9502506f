/*
 * Holds a limit and a rate, both read from the input as numbers and truncated toward zero by the
 * int cast, so a rate of 2.5 is stored as 2.
 */
namespace lanvetor.evtedor.defData {
	public class TributeDef {
		public TributeDef( object value ) {
			this._limit = (int)haxe.lang.Runtime.getField_f(value, "limit", 1963007803, true);
			this._rate = (int)haxe.lang.Runtime.getField_f(value, "rate", 1269060320, true);
		}
		
		
		public int rate { get {
			return this._get_rate();
		} }
		
		
		public int limit { get {
			return this._get_limit();
		} }
		
		
		protected int _get_limit( ) {
			return this._limit;
		}
		
		
		protected int _get_rate( ) {
			return this._rate;
		}
		
		
		protected int _limit;
		
		protected int _rate;
		
	}
}
