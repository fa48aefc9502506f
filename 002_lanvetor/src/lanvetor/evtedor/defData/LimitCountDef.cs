/*
 * Holds a required integer limit and an optional cooldown, both read from a raw object.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class LimitCountDef {
		
		public LimitCountDef(Object value) {
			if (global::haxe.root.Reflect.hasField(value, "cooldown")) {
				// When the cooldown key is missing, _cooldown keeps its default null, so the
				// cooldown property has no value. A present key is converted to double.
				this._cooldown = ((global::System.Nullable<double>) (( global::haxe.lang.Runtime.toDouble(Runtime.getField(value, "cooldown", 2040679339, true)) )) );
			}
			
			this._limit = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "limit", 1963007803, true))) );
		}
		
		
		public int limit{
			get{
				return this._get_limit();
			}
		}
		
		
		public global::System.Nullable<double> cooldown{
			get{
				return this._get_cooldown();
			}
		}
		
		
		protected  global::System.Nullable<double> _get_cooldown(){
			return this._cooldown;
		}
		
		
		protected  int _get_limit(){
			return this._limit;
		}
		
		
		protected  global::System.Nullable<double> _cooldown;
		
		protected  int _limit;
	}
}
