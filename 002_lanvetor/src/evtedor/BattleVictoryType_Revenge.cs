/*
 * Victory kind with index 3 whose getTag returns "Revenge"; its shared instance is
 * BattleVictoryType.Revenge.
 */
using haxe.lang;

namespace evtedor {
	public sealed class BattleVictoryType_Revenge : global::evtedor.BattleVictoryType {

		public BattleVictoryType_Revenge() 
			: base(3) {
		}
		
		public override string getTag() {
			return "Revenge";
		}
	}
}
