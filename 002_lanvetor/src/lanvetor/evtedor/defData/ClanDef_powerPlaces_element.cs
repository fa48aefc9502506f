/*
 * One entry of ClanDef.powerPlaces, pairing an integer maxPlace with a fractional percent. Both
 * are read once in the constructor and exposed only through read-only properties.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanDef_powerPlaces_element
	{
		public ClanDef_powerPlaces_element(object @value)
		{
			// maxPlace is truncated by the int cast while percent stays a double, so 2.5 stays
			// 2.5.
			this._maxPlace = ((int) (global::haxe.lang.Runtime.getField_f(@value, "maxPlace", 1856718723, true)) );
			this._percent = ((double) (global::haxe.lang.Runtime.getField_f(@value, "percent", 2027596485, true)) );
		}
		
		
		protected int _maxPlace;
		
		protected double _percent;
		
		public double percent
		{
			get
			{
				return this._get_percent();
			}
		}
		
		
		public int maxPlace
		{
			get
			{
				return this._get_maxPlace();
			}
		}
		
		
		protected int _get_maxPlace()
		{
			return this._maxPlace;
		}
		
		
		protected double _get_percent()
		{
			return this._percent;
		}
		
		
	}
}
