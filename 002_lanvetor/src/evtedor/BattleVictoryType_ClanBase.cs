/*
 * Victory kind with index 4 whose getTag returns "ClanBase"; its shared instance is
 * BattleVictoryType.ClanBase.
 */
using haxe.lang;

namespace evtedor {
	public sealed class BattleVictoryType_ClanBase : global::evtedor.BattleVictoryType {

		public BattleVictoryType_ClanBase() 
			: base(4) {
		}
		
		public override string getTag() {
			return "ClanBase";
		}
	}
}
