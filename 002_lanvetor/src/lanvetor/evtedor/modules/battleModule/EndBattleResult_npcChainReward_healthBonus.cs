/*
 * Health bonus inside an npc chain reward, holding a percentage and a points count. Both are read
 * with no presence check, and each double from the source is truncated by the int cast, so 12.5
 * percent is stored as 12.
 */
using haxe.lang;

namespace lanvetor.evtedor.modules.battleModule {
	public class EndBattleResult_npcChainReward_healthBonus {
		public EndBattleResult_npcChainReward_healthBonus(object value) {
			this._percentage = ((int) (Runtime.getField_f(value, "percentage", 1814860570, true)) );
			this._points = ((int) (Runtime.getField_f(value, "points", 1999508003, true)) );
		}
		
		
		public int points{
			get {
				return this._get_points();
			}
		}
		
		
		public int percentage{
			get {
				return this._get_percentage();
			}
		}
		

		protected int _percentage;
		protected int _get_percentage() {
			return this._percentage;
		}
		

		protected int _points;
		protected int _get_points() {
			return this._points;
		}
		
	}
}
