/*
 * Holds an integer power range read from maxPower and minPower. The constructor does not compare
 * the two values, so the range is stored as given.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class MinePower
	{
		public MinePower(object value)
		{
			// Both values are truncated toward zero from doubles.
			this._maxPower = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxPower", 1891081921, true)) );
			this._minPower = ((int) (global::haxe.lang.Runtime.getField_f(value, "minPower", 1037154579, true)) );
		}
		
		
		public int minPower
		{
			get
			{
				return this._get_minPower();
			}
		}
		
		public int maxPower
		{
			get
			{
				return this._get_maxPower();
			}
		}
		
		
		protected int _maxPower;
		
		protected int _minPower;
		
		protected int _get_maxPower()
		{
			return this._maxPower;
		}
		
		
		protected int _get_minPower()
		{
			return this._minPower;
		}
		
	}
}
