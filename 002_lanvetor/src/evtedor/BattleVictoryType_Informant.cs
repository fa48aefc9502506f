/*
 * Victory kind with index 6 whose getTag returns "Informant"; its shared instance is
 * BattleVictoryType.Informant.
 */
using haxe.lang;

namespace evtedor {
	public sealed class BattleVictoryType_Informant : global::evtedor.BattleVictoryType {

		public BattleVictoryType_Informant() 
			: base(6) {
		}
		
		public override string getTag() {
			return "Informant";
		}
	}
}
