/*
 * Resource change reason with index 97 and no parameters; its getTag returns
 * "HeadHunterNewOpponentSpeedUp".
 */
using haxe.lang;

namespace evtedor {
	public sealed class ResourceChangeReason_HeadHunterNewOpponentSpeedUp : ResourceChangeReason {

		public ResourceChangeReason_HeadHunterNewOpponentSpeedUp() 
			: base(97) {
		}
		
		public override string getTag() {
			return "HeadHunterNewOpponentSpeedUp";
		}
	}
}
