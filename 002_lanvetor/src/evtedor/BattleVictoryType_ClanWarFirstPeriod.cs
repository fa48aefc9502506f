/*
 * Victory kind with index 5 whose getTag returns "ClanWarFirstPeriod"; its shared instance is
 * BattleVictoryType.ClanWarFirstPeriod.
 */
using haxe.lang;

namespace evtedor {
	public sealed class BattleVictoryType_ClanWarFirstPeriod : global::evtedor.BattleVictoryType {

		public BattleVictoryType_ClanWarFirstPeriod() 
			: base(5) {
		}
		
		public override string getTag() {
			return "ClanWarFirstPeriod";
		}
	}
}
