/*
 * Holds one layout level: a slot count and a RestrictionsDef, both read unconditionally from the
 * given object.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MapLayoutLeveldef
	{
		public MapLayoutLeveldef(object value)
		{
			// The double from getField_f is truncated toward zero, so 4.0 and 4.9 both give 4
			// slots.
			this._numOfSlots = ((int) (global::haxe.lang.Runtime.getField_f(value, "numOfSlots", 307190392, true)) );
			this._restrictions = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restrictions", 1109859047, true));
		}
		
		
		public global::lanvetor.evtedor.defData.RestrictionsDef restrictions
		{
			get
			{
				return this._get_restrictions();
			}
		}
		
		public int numOfSlots
		{
			get
			{
				return this._get_numOfSlots();
			}
		}
		
		
		protected int _numOfSlots;
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restrictions;
		
		protected int _get_numOfSlots()
		{
			return this._numOfSlots;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restrictions()
		{
			return this._restrictions;
		}
		
	}
}
