/*
 * A MapItemLevelDef that adds a damage value, read after the base fields and truncated to an int,
 * so 7.6 becomes 7.
 */
namespace lanvetor.evtedor.defData {
	public class TowerLevelDef : lanvetor.evtedor.defData.MapItemLevelDef {
		public TowerLevelDef( object value ) : base(value) {
			this._damage = (int)haxe.lang.Runtime.getField_f(value, "damage", 501518447, true);
		}
		
		
		public int damage { get {
			return this._get_damage();
		} }
		
		
		protected int _get_damage( ) {
			return this._damage;
		}
		
		
		protected int _damage;
		
	}
}
