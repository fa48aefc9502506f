/*
 * Holds three integers (count, startShift and endShift) read once from a dynamic object and
 * exposed through read-only properties. The class stores them as given, without relating
 * startShift to endShift.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanHeadhuntingSerchRange
	{
		public ClanHeadhuntingSerchRange(object @value)
		{
			// Each cast truncates a fractional value toward zero, so -2.5 becomes -2 and 2.5
			// becomes 2.
			this._count = ((int) (global::haxe.lang.Runtime.getField_f(@value, "count", 1248019663, true)) );
			this._endShift = ((int) (global::haxe.lang.Runtime.getField_f(@value, "endShift", 2048949927, true)) );
			this._startShift = ((int) (global::haxe.lang.Runtime.getField_f(@value, "startShift", 406439104, true)) );
		}
		
		
		protected int _count;
		
		protected int _endShift;
		
		protected int _startShift;
		
		public int startShift
		{
			get
			{
				return this._get_startShift();
			}
		}
		
		
		public int endShift
		{
			get
			{
				return this._get_endShift();
			}
		}
		
		
		public int count
		{
			get
			{
				return this._get_count();
			}
		}
		
		
		protected int _get_count()
		{
			return this._count;
		}
		
		
		protected int _get_endShift()
		{
			return this._endShift;
		}
		
		
		protected int _get_startShift()
		{
			return this._startShift;
		}
		
		
	}
}
