/*
 * Holds two integers, hard and normal, read by name from a nested object; each is fetched as a
 * number and truncated toward zero by the int cast, so 12.9 is stored as 12.
 */
namespace lanvetor.evtedor.defData {
	public class SpawnEnemyDef_defeatNpcRatingLoss {
		public SpawnEnemyDef_defeatNpcRatingLoss( object value ) {
			this._hard = (int)haxe.lang.Runtime.getField_f(value, "hard", 1158164203, true);
			this._normal = (int)haxe.lang.Runtime.getField_f(value, "normal", 812216871, true);
		}
		
		
		public int normal { get {
			return this._get_normal();
		} }
		
		
		public int hard { get {
			return this._get_hard();
		} }
		
		
		protected int _get_hard( ) {
			return this._hard;
		}
		
		
		protected int _get_normal( ) {
			return this._normal;
		}
		
		
		protected int _hard;
		
		protected int _normal;
		
	}
}
