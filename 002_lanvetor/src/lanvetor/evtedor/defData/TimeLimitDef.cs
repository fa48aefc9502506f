/*
 * Holds a start time and an end time, both read as doubles and stored without rounding; the
 * constructor reads them separately and does not compare one with the other.
 */
namespace lanvetor.evtedor.defData {
	public class TimeLimitDef {
		public TimeLimitDef( object value ) {
			this._endTime = haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			this._startTime = haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
		}
		
		
		public double startTime { get {
			return this._get_startTime();
		} }
		
		
		public double endTime { get {
			return this._get_endTime();
		} }
		
		
		protected double _get_endTime( ) {
			return this._endTime;
		}
		
		
		protected double _get_startTime( ) {
			return this._startTime;
		}
		
		
		protected double _endTime;
		
		protected double _startTime;
		
	}
}
