/*
 * Records an amount of hero parts for one defId, both read with no presence check; the amount
 * arrives as a double and is truncated to an int by the cast.
 */
using haxe.lang;

namespace lanvetor.evtedor.modules.battleModule {
	public class EndBattleResult_heroParts {
		public EndBattleResult_heroParts(object value) {
			this._amount = ((int) (Runtime.getField_f(value, "amount", 1426264536, true)) );
			this._defId = Runtime.toString(Runtime.getField(value, "defId", 1461859584, true));
		}
		
		
		public string defId{
			get {
				return this._get_defId();
			}
		}
		
		
		public int amount{
			get {
				return this._get_amount();
			}
		}
		

		protected int _amount;
		protected int _get_amount() {
			return this._amount;
		}
		

		protected string _defId;
		protected string _get_defId() {
			return this._defId;
		}
		
	}
}
