/*
 * Reads a militia setting: which unit (unitId), how many (unitCount), at what level (unitLevel),
 * and a health threshold kept as a double. All four fields are read without a presence check.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class MilitiaDef
	{
		public MilitiaDef(object value)
		{
			// Kept as a double without truncation, unlike the three integer fields, so a
			// fractional threshold such as 0.5 is preserved.
			this._healthTreshold = global::haxe.lang.Runtime.getField_f(value, "healthTreshold", 1574529383, true);
			// Truncated toward zero, so 3.9 becomes 3.
			this._unitCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "unitCount", 1229343659, true)) );
			this._unitId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "unitId", 1670689663, true));
			this._unitLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "unitLevel", 1900420192, true)) );
		}
		
		
		public int unitLevel
		{
			get
			{
				return this._get_unitLevel();
			}
		}
		
		public string unitId
		{
			get
			{
				return this._get_unitId();
			}
		}
		
		public int unitCount
		{
			get
			{
				return this._get_unitCount();
			}
		}
		
		public double healthTreshold
		{
			get
			{
				return this._get_healthTreshold();
			}
		}
		
		
		protected double _healthTreshold;
		
		protected int _unitCount;
		
		protected string _unitId;
		
		protected int _unitLevel;
		
		protected double _get_healthTreshold()
		{
			return this._healthTreshold;
		}
		
		
		protected int _get_unitCount()
		{
			return this._unitCount;
		}
		
		
		protected string _get_unitId()
		{
			return this._unitId;
		}
		
		
		protected int _get_unitLevel()
		{
			return this._unitLevel;
		}
		
	}
}
