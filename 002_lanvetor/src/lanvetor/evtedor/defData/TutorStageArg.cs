/*
 * Reads up to three optional strings, action, cellId and unit, from a dynamic object. Each one
 * missing from the source stays null, and the properties return the stored strings unchanged.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class TutorStageArg {
		protected string _action;
		protected string _cellId;
		protected string _unit;
		public TutorStageArg(object value) {
			// All three reads use the same guard, so an empty object yields an instance whose
			// every property is null.
			if (haxe.root.Reflect.hasField(value, "action")) {
				this._action = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "action", 373701558, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "cellId")) {
				this._cellId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "unit")) {
				this._unit = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "unit", 1302973060, true));
			}
			
		}
		
		
		public string unit {
			get {
				return this._get_unit();
			}
		}
		
		
		public string cellId {
			get {
				return this._get_cellId();
			}
		}
		
		
		public string action {
			get {
				return this._get_action();
			}
		}
		
		
		protected string _get_action() {
			return this._action;
		}
		
		
		protected string _get_cellId() {
			return this._cellId;
		}
		
		
		protected string _get_unit() {
			return this._unit;
		}
		
		
	}
}
