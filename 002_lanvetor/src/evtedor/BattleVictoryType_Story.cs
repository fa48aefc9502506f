/*
 * Victory kind with index 1 whose getTag returns "Story"; its shared instance is
 * BattleVictoryType.Story.
 */
using haxe.lang;

namespace evtedor {
	public sealed class BattleVictoryType_Story : global::evtedor.BattleVictoryType {

		public BattleVictoryType_Story() 
			: base(1) {
		}
		
		public override string getTag() {
			return "Story";
		}
	}
}
