/*
 * Victory kind with index 0 whose getTag returns "Zone"; its shared instance is
 * BattleVictoryType.Zone.
 */
using haxe.lang;

namespace evtedor {
	public sealed class BattleVictoryType_Zone : global::evtedor.BattleVictoryType {

		public BattleVictoryType_Zone() : base(0) {
		}
		
		public override string getTag() {
			return "Zone";
		}
	}
}
