/*
 * A TowerLevelDef that adds a duration, read after the base level fields and truncated toward zero
 * by the int cast.
 */
namespace lanvetor.evtedor.defData {
	public class TimeTowerLevelDef : lanvetor.evtedor.defData.TowerLevelDef {
		public TimeTowerLevelDef( object value ) : base(value) {
			this._duration = (int)haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
		}
		
		
		public int duration { get {
			return this._get_duration();
		} }
		
		
		protected int _get_duration( ) {
			return this._duration;
		}
		
		
		protected int _duration;
		
	}
}
