/*
 * A CommonRewardDef that adds a required locale string, read after the base constructor has run on
 * the same object.
 */
namespace lanvetor.evtedor.defData {
	public class GiftDef : CommonRewardDef {
		protected string _locale;

		public GiftDef (object value)
			: base(value) {
			_locale = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "locale", 1505719450, true));
		}

		protected string _get_locale () {
			return this._locale;
		}

		public string locale {
			get {
				return _get_locale();
			}
		}
	}
}
