/*
 * Groups two optional hero restrictions, one on level and one on rank, read from a raw object.
 * Each is built only when its key is present, so either, both or neither may be set. An absent one
 * leaves its property null.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroRestrictionDef {
		
		public HeroRestrictionDef(Object value) {
			// Reflect.hasField checks the key before it is read, so a missing key is not an error
			// here. The nested constructor then reads the inner object's own required field.
			if (global::haxe.root.Reflect.hasField(value, "HeroLevelGreaterThanRestriction")) {
				this._HeroLevelGreaterThanRestriction = new lanvetor.evtedor.defData.HeroRestrictionDef_HeroLevelGreaterThanRestriction(((Object) (Runtime.getField(value, "HeroLevelGreaterThanRestriction", 856154363, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "HeroRankGreaterThanRestriction")) {
				this._HeroRankGreaterThanRestriction = new lanvetor.evtedor.defData.HeroRestrictionDef_HeroRankGreaterThanRestriction(((Object) (Runtime.getField(value, "HeroRankGreaterThanRestriction", 1176344023, true)) ));
			}
			
		}
		
		
		/// <summary>
		/// Callers must test for null before reading rank, because the restriction is optional.
		/// </summary>
		public lanvetor.evtedor.defData.HeroRestrictionDef_HeroRankGreaterThanRestriction HeroRankGreaterThanRestriction{
			get{
				return this._get_HeroRankGreaterThanRestriction();
			}
		}
		
		
		public lanvetor.evtedor.defData.HeroRestrictionDef_HeroLevelGreaterThanRestriction HeroLevelGreaterThanRestriction{
			get{
				return this._get_HeroLevelGreaterThanRestriction();
			}
		}
		
		
		protected  lanvetor.evtedor.defData.HeroRestrictionDef_HeroLevelGreaterThanRestriction _get_HeroLevelGreaterThanRestriction(){
			return this._HeroLevelGreaterThanRestriction;
		}
		
		
		protected  lanvetor.evtedor.defData.HeroRestrictionDef_HeroRankGreaterThanRestriction _get_HeroRankGreaterThanRestriction(){
			return this._HeroRankGreaterThanRestriction;
		}
		
		
		protected  lanvetor.evtedor.defData.HeroRestrictionDef_HeroLevelGreaterThanRestriction _HeroLevelGreaterThanRestriction;
		
		protected  lanvetor.evtedor.defData.HeroRestrictionDef_HeroRankGreaterThanRestriction _HeroRankGreaterThanRestriction;
	}
}
