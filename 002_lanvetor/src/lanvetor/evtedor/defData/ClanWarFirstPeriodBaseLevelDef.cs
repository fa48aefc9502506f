/*
 * Builds one level entry from a decoded object. Each field of its "difficulties" object becomes a
 * ClanWarFirstPeriodBaseDef stored under that field's name, and "minLevel" is stored as an int.
 * The dictionary is built once here and the property hands out that same instance, so edits made
 * through it are seen by every holder.
 */
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class ClanWarFirstPeriodBaseLevelDef {
		public ClanWarFirstPeriodBaseLevelDef(object value) {
			object _this = global::haxe.lang.Runtime.getField(value, "difficulties", 39765849, true);
			global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef> result = new global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef>();
			int _g = 0;
			// Reflect.fields lists the object's field names, which become the dictionary keys.
			// Their order only decides insertion order, and Add would throw if a name appeared
			// twice.
			global::haxe.root.Array __temp_fields1020 = global::haxe.root.Reflect.fields(_this);
			while (_g < __temp_fields1020.length) {
				string name = global::haxe.lang.Runtime.toString(__temp_fields1020.__get(_g));
				_g++;
				result.Add(name, new global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef(global::haxe.root.Reflect.field(_this, name)));
			}

			this._difficulties = result;
			// The number arrives as a double, and the cast truncates toward zero, so 4.9 becomes
			// 4.
			this._minLevel = ((int)(global::haxe.lang.Runtime.getField_f(value, "minLevel", 1771733650, true)));
		}

		public int minLevel {
			get {
				return this._get_minLevel();
			}
		}

		public global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef> difficulties {
			get {
				return this._get_difficulties();
			}
		}

		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef> _difficulties;
		protected int _minLevel;
		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef> _get_difficulties() {
			return this._difficulties;
		}

		protected int _get_minLevel() {
			return this._minLevel;
		}
	}
}
