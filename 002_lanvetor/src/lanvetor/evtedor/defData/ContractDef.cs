/*
 * Builds an icon name and an ordered array of level definitions from a dynamic object. Each source
 * array element becomes one ContractLevelDef.
 */
using System;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ContractDef {
		protected string _icon;
		
		protected string _get_icon() {
			return this._icon;
		}
		
		public string icon {
			get { return _get_icon(); }
		}
		
		protected ContractLevelDef[] _levels;
		
		protected ContractLevelDef[] _get_levels() {
			return this._levels;
		}
		
		public ContractLevelDef[] levels {
			get { return _get_levels(); }
		}
		
		public ContractDef(object value) {
			this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
			{
				var value1 = (global::haxe.root.Array)global::haxe.lang.Runtime.getField(value, "levels", 609205871, true);
				// The result array has the same length and order as the source array, so index i
				// in levels matches element i in the data. An empty source array gives an empty
				// array, not null.
				var result = new ContractLevelDef[value1.length];
				for (var i = 0; i < value1.length; ++i) {
					result[i] = new ContractLevelDef(value1.__get(i));
				}
				this._levels = result;
			}
		}
	}
}
