/*
 * Victory kind with index 2 whose getTag returns "Mine"; its shared instance is
 * BattleVictoryType.Mine.
 */
using haxe.lang;

namespace evtedor {
	public sealed class BattleVictoryType_Mine : global::evtedor.BattleVictoryType {

		public BattleVictoryType_Mine() 
			: base(2) {
		}
		
		public override string getTag() {
			return "Mine";
		}
	}
}
