/*
 * A money band for matchmaking: minMoney is read with no presence check, and maxMoney is read only
 * when present.
 */
using haxe.lang;

namespace lanvetor.evtedor.matchmaking.matchmakingDef {
	public class MatchmakingMoneyRangeDef {
		public MatchmakingMoneyRangeDef(object value) {
			{
				// If maxMoney is absent the field stays null, so it reads back as an empty int?
				// rather than 0.
				bool tmp = haxe.root.Reflect.hasField(value, "maxMoney");
				if (tmp) {
					int? field = Runtime.toInt(Runtime.getField(value, "maxMoney", 914164988, true));
					this._maxMoney = field;
				}
			}

			this._minMoney = ((int) (Runtime.getField_f(value, "minMoney", 60237646, true)) );
		}
		
		
		public int minMoney{
			get {
				return this._get_minMoney();
			}
		}
		
		
		public int? maxMoney{
			get {
				return this._get_maxMoney();
			}
		}
		

		protected int? _maxMoney;
		protected int? _get_maxMoney() {
			return this._maxMoney;
		}
		

		protected int _minMoney;
		protected int _get_minMoney() {
			return this._minMoney;
		}
		
	}
}
