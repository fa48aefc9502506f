/*
 * Reads a perk record's two text fields, type and unit, into read-only properties; both are read
 * without first checking that they exist.
 */
namespace lanvetor.evtedor.defData {
	public class UnitPerkDef {
		public UnitPerkDef(object value) {
			this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			this._unit = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "unit", 1302973060, true));
		}
		
		
		protected string _type;
		
		public string type {
			get {
				return this._get_type();
			}
		}
		
		
		protected string _get_type() {
			return this._type;
		}
		
		
		protected string _unit;
		
		public string unit {
			get {
				return this._get_unit();
			}
		}
		
		
		protected string _get_unit() {
			return this._unit;
		}
		
	}
	
}
