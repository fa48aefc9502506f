/*
 * Reads which item a black market lot sells from an untyped object, taking each of chest, heroPart
 * and consumable as a string when its key is present. The properties only return what the
 * constructor stored.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// What a black market lot sells: a chest or hero parts.
	/// </summary>
	public class BlackMarketLotDef_id {
		public BlackMarketLotDef_id(object value) {
			// The three keys are checked independently, so any mix of them may be set, and each
			// missing one leaves its property null.
			if (global::haxe.root.Reflect.hasField(value, "chest")) {
				this._chest = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "heroPart")) {
				this._heroPart = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "consumable")) {
				this._consumable = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "consumable", 1612784803, true));
			}
		}

		public string chest { get { return this._get_chest(); } }

		protected string _chest;

		protected string _get_chest() {
			return this._chest;
		}

		public string heroPart { get { return this._get_heroPart(); } }

		protected string _heroPart;

		protected string _get_heroPart() {
			return this._heroPart;
		}

		public string consumable { get { return this._get_consumable(); } }

		protected string _consumable;

		protected string _get_consumable() {
			return this._consumable;
		}
	}
}
