/*
 * Copies the "last" and "normal" fields of one decoded rewards object into strings when it is
 * constructed. After that the values cannot change, because no setter exists.
 */
namespace lanvetor.evtedor.defData {
	public class ClanWarFirstPeriodBaseDef_rewards {

		public ClanWarFirstPeriodBaseDef_rewards(object value) {
			// Both fields are read without a hasField check.
			this._last = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "last", 1202522710, true));
			this._normal = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "normal", 812216871, true));
		}

		public string normal {
			get {
				return this._get_normal();
			}
		}

		public string last {
			get {
				return this._get_last();
			}
		}

		protected string _last;
		protected string _normal;
		protected string _get_last() {
			return this._last;
		}

		protected string _get_normal() {
			return this._normal;
		}
	}
}
