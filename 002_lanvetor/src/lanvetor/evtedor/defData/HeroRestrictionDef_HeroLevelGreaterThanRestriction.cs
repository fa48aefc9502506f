/*
 * Holds the level threshold of a HeroLevelGreaterThanRestriction, read as a required number from
 * the raw object and converted to int.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroRestrictionDef_HeroLevelGreaterThanRestriction {
		
		public HeroRestrictionDef_HeroLevelGreaterThanRestriction(Object value) {
			this._level = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "level", 1919096196, true))) );
		}
		
		
		public int level{
			get{
				return this._get_level();
			}
		}
		
		
		protected  int _get_level(){
			return this._level;
		}
		
		
		protected  int _level;
	}
}
