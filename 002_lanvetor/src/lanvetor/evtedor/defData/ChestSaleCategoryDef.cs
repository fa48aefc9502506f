/*
 * Builds a name-to-ChestSaleDef dictionary from the values object, on top of the SaleCategoryDef
 * base. Every field name of that object becomes a key, and its value builds the ChestSaleDef.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using Reflect = haxe.root.Reflect;

namespace lanvetor.evtedor.defData {
	public class ChestSaleCategoryDef : SaleCategoryDef {
		public ChestSaleCategoryDef( Object value ) : base( value ) {
			var _values = Runtime.getField( value, "values", 1337394146, true );
			var _values_dict = new Dictionary<string, ChestSaleDef>();
			var _values_fields = Reflect.fields( _values );
			for ( var k = 0; k < _values_fields.length; ) {
				var f = Runtime.toString( _values_fields.__get( k++ ) );
				_values_dict[ f ] = new ChestSaleDef( Reflect.field( _values, f ) );
			}
			// An object with no fields gives an empty dictionary. This class adds no Dispatch
			// handling for values.
			this._values = _values_dict;
		}
		
		protected Dictionary<string, ChestSaleDef> _values;
		public Dictionary<string, ChestSaleDef> values {
			get { return this._get_values(); }
		}
		
		protected Dictionary<string, ChestSaleDef> _get_values() { return this._values; }
	}
}
