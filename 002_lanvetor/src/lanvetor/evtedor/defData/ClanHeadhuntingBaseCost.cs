/*
 * Holds two integers, percents and points, read once from a dynamic object and exposed through
 * read-only properties.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanHeadhuntingBaseCost
	{
		public ClanHeadhuntingBaseCost(object @value)
		{
			// Both values are cast to int, so a fractional source such as 12.5 is truncated to 12.
			this._percents = ((int) (global::haxe.lang.Runtime.getField_f(@value, "percents", 1182450190, true)) );
			this._points = ((int) (global::haxe.lang.Runtime.getField_f(@value, "points", 1999508003, true)) );
		}
		
		
		protected int _percents;
		
		protected int _points;
		
		public int points
		{
			get
			{
				return this._get_points();
			}
		}
		
		
		public int percents
		{
			get
			{
				return this._get_percents();
			}
		}
		
		
		protected int _get_percents()
		{
			return this._percents;
		}
		
		
		protected int _get_points()
		{
			return this._points;
		}
		
		
	}
}
