/*
 * Reads a perk type description in which "type" is always copied as a string and "primaryMap" is
 * optional.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class CommonMapItemBattlePerkTypeDef {

		public CommonMapItemBattlePerkTypeDef(object value) {
			// The flag is set only when the field exists. For an absent field the nullable stays
			// null, so a caller can tell "not given" apart from an explicit false.
			if (global::haxe.root.Reflect.hasField(value, "primaryMap")) {
				this._primaryMap = ((global::System.Nullable<bool>)(global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "primaryMap", 1995130874, true))));
			}

			this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
		}

		public string type {
			get {
				return this._get_type();
			}
		}

		public global::System.Nullable<bool> primaryMap {
			get {
				return this._get_primaryMap();
			}
		}

		protected global::System.Nullable<bool> _primaryMap;
		protected string _type;
		protected global::System.Nullable<bool> _get_primaryMap() {
			return this._primaryMap;
		}

		protected string _get_type() {
			return this._type;
		}
	}
}
