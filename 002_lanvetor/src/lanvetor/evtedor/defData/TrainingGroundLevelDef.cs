/*
 * A MapItemLevelDef that adds a capacity, read after the base fields and truncated toward zero by
 * the int cast, so 4.9 gives 4.
 */
namespace lanvetor.evtedor.defData {
	public class TrainingGroundLevelDef : lanvetor.evtedor.defData.MapItemLevelDef {
		public TrainingGroundLevelDef( object value ) : base(value) {
			this._capacity = (int)haxe.lang.Runtime.getField_f(value, "capacity", 1136329018, true);
		}
		
		
		public int capacity { get {
			return this._get_capacity();
		} }
		
		
		protected int _get_capacity( ) {
			return this._capacity;
		}
		
		
		protected int _capacity;
		
	}
}
