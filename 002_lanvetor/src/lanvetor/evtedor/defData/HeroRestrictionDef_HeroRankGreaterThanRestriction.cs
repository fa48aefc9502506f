/*
 * Holds the rank threshold of a HeroRankGreaterThanRestriction, read as a required number from the
 * raw object and converted to int.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroRestrictionDef_HeroRankGreaterThanRestriction {
		
		public HeroRestrictionDef_HeroRankGreaterThanRestriction(Object value) {
			this._rank = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "rank", 1269058988, true))) );
		}
		
		
		public int rank{
			get{
				return this._get_rank();
			}
		}
		
		
		protected  int _get_rank(){
			return this._rank;
		}
		
		
		protected  int _rank;
	}
}
