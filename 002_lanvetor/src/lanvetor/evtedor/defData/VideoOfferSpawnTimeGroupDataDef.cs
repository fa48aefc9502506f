/*
 * Holds one spawn timing group: required min and max values as doubles and an optional limits
 * table whose keys are whole numbers. The keys come from the record's field names, which are text,
 * so each one is parsed as an integer before it goes into the table.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class VideoOfferSpawnTimeGroupDataDef {
		public VideoOfferSpawnTimeGroupDataDef(object value) {
			if (global::haxe.root.Reflect.hasField(value, "limits")) {
				object o = global::haxe.lang.Runtime.getField(value, "limits", 1811559640, true);
				global::System.Collections.Generic.Dictionary<int, int> map = new global::System.Collections.Generic.Dictionary<int, int>();
				int _g = 0;
				global::haxe.root.Array fields = global::haxe.root.Reflect.fields(o);
				while ((_g < fields.length)) {
					string field = global::haxe.lang.Runtime.toString(fields.__get(_g));
					_g = (_g + 1);
					// A key such as "30" is parsed to 30; two names that parse to the same number
					// would make Add throw.
					map.Add(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(field)), global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(o, field)));
				}
				
				// Without a limits field this stays null, not an empty table.
				this._limits = map;
			}
			
			this._max = global::haxe.lang.Runtime.getField_f(value, "max", 5442212, true);
			this._min = global::haxe.lang.Runtime.getField_f(value, "min", 5443986, true);
		}
		
		
		protected global::System.Collections.Generic.Dictionary<int, int> _limits;
		
		public global::System.Collections.Generic.Dictionary<int, int> limits {
			get {
				return this._get_limits();
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<int, int> _get_limits() {
			return this._limits;
		}
		
		
		protected double _max;
		
		public double max {
			get {
				return this._get_max();
			}
		}
		
		
		protected double _get_max() {
			return this._max;
		}
		
		
		protected double _min;
		
		public double min {
			get {
				return this._get_min();
			}
		}
		
		
		protected double _get_min() {
			return this._min;
		}
		
	}
	
}
