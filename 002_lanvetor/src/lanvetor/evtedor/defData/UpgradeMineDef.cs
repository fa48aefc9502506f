/*
 * Reads a mine upgrade record: a percentage stored as a double and a table from names to whole
 * numbers under defenseDefs. Both fields are read unconditionally. The table is rebuilt into a new
 * dictionary one field at a time, and an empty object gives an empty table.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class UpgradeMineDef {
		public UpgradeMineDef(object value) {
			this._addDefensePercent = global::haxe.lang.Runtime.getField_f(value, "addDefensePercent", 503527206, true);
			{
				object o = global::haxe.lang.Runtime.getField(value, "defenseDefs", 2136320174, true);
				global::System.Collections.Generic.Dictionary<string, int> map = new global::System.Collections.Generic.Dictionary<string, int>();
				int _g = 0;
				global::haxe.root.Array fields = global::haxe.root.Reflect.fields(o);
				while ((_g < fields.length)) {
					string field = global::haxe.lang.Runtime.toString(fields.__get(_g));
					_g = (_g + 1);
					// Each value passes through Runtime.toInt before storage; a name appearing
					// twice would make Add throw.
					map.Add(field, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(o, field)));
				}
				
				this._defenseDefs = map;
			}
			
		}
		
		
		protected double _addDefensePercent;
		
		public double addDefensePercent {
			get {
				return this._get_addDefensePercent();
			}
		}
		
		
		protected double _get_addDefensePercent() {
			return this._addDefensePercent;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _defenseDefs;
		
		public global::System.Collections.Generic.Dictionary<string, int> defenseDefs {
			get {
				return this._get_defenseDefs();
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_defenseDefs() {
			return this._defenseDefs;
		}
		
	}
	
}
