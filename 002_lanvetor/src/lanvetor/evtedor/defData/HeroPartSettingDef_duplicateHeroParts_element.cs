/*
 * Holds one min/max integer pair read from a raw object and is used as an element of
 * HeroPartSettingDef's duplicateHeroParts array. Both fields are required and stored as given,
 * with no check that min is at most max.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroPartSettingDef_duplicateHeroParts_element {
		
		public HeroPartSettingDef_duplicateHeroParts_element(Object value) {
			this._max = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "max", 5442212, true))) );
			this._min = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "min", 5443986, true))) );
		}
		
		
		public int min{
			get{
				return this._get_min();
			}
		}
		
		
		public int max{
			get{
				return this._get_max();
			}
		}
		
		
		protected  int _get_max(){
			return this._max;
		}
		
		
		protected  int _get_min(){
			return this._min;
		}
		
		
		protected  int _max;
		
		protected  int _min;
	}
}
