/*
 * Builds an upgrade definition from a raw record: a cost table keyed by name, a duration, an
 * experience amount and an optional restriction. The cost table is copied field by field into a
 * new dictionary, while duration and exp are read unconditionally.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class UpgradeDef {
		public UpgradeDef(object value) {
			{
				object o = global::haxe.lang.Runtime.getField(value, "cost", 1103412813, true);
				global::System.Collections.Generic.Dictionary<string, int> map = new global::System.Collections.Generic.Dictionary<string, int>();
				int _g = 0;
				// Each field name of the cost object becomes a key and its value is converted to
				// int; an empty cost object gives an empty dictionary.
				global::haxe.root.Array fields = global::haxe.root.Reflect.fields(o);
				while ((_g < fields.length)) {
					string field = global::haxe.lang.Runtime.toString(fields.__get(_g));
					_g = (_g + 1);
					// Dictionary.Add throws on a repeated key, so the field list must not name one
					// field twice.
					map.Add(field, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(o, field)));
				}
				
				this._cost = map;
			}
			
			this._duration = global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
			// The number arrives as a double and the cast truncates toward zero, so 2.9 becomes 2.
			this._exp = ((int)(global::haxe.lang.Runtime.getField_f(value, "exp", 5049501, true)));
			// restriction stays null when the record lacks it.
			if (global::haxe.root.Reflect.hasField(value, "restriction")) {
				this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
			}
			
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _cost;
		
		public global::System.Collections.Generic.Dictionary<string, int> cost {
			get {
				return this._get_cost();
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_cost() {
			return this._cost;
		}
		
		
		protected double _duration;
		
		public double duration {
			get {
				return this._get_duration();
			}
		}
		
		
		protected double _get_duration() {
			return this._duration;
		}
		
		
		protected int _exp;
		
		public int exp {
			get {
				return this._get_exp();
			}
		}
		
		
		protected int _get_exp() {
			return this._exp;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		
		public global::lanvetor.evtedor.defData.RestrictionsDef restriction {
			get {
				return this._get_restriction();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction() {
			return this._restriction;
		}
		
	}
	
}
