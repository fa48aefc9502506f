/*
 * Reads a hard and a normal integer from a nested object in the same way as
 * SpawnEnemyDef_defeatNpcRatingLoss; both are read without a presence check and truncated toward
 * zero when converted from the fetched number.
 */
namespace lanvetor.evtedor.defData {
	public class SpawnEnemyDef_victoryNpcRatingReward {
		public SpawnEnemyDef_victoryNpcRatingReward( object value ) {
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
