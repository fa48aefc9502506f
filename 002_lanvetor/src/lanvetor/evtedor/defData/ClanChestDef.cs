/*
 * Holds one clan chest entry. Its points, rewards and week are read from a dynamic object once in
 * the constructor, then exposed only through read-only properties that call protected getters.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanChestDef
	{
		public ClanChestDef(object @value)
		{
			// The int cast truncates a fractional field value toward zero, so 12.9 becomes 12.
			this._points = ((int) (global::haxe.lang.Runtime.getField_f(@value, "points", 1999508003, true)) );
			// The explicit cast throws InvalidCastException if ChildClassFactory returns something
			// other than a CommonRewardDef.
			this._rewards = ((global::lanvetor.evtedor.defData.CommonRewardDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.CommonRewardDef", global::haxe.lang.Runtime.getField(@value, "rewards", 733865508, true))) );
			this._week = ((int) (global::haxe.lang.Runtime.getField_f(@value, "week", 1324703732, true)) );
		}
		
		
		protected int _points;
		
		protected global::lanvetor.evtedor.defData.CommonRewardDef _rewards;
		
		protected int _week;
		
		public int week
		{
			get
			{
				return this._get_week();
			}
		}
		
		
		public global::lanvetor.evtedor.defData.CommonRewardDef rewards
		{
			get
			{
				return this._get_rewards();
			}
		}
		
		
		public int points
		{
			get
			{
				return this._get_points();
			}
		}
		
		
		protected int _get_points()
		{
			return this._points;
		}
		
		
		protected global::lanvetor.evtedor.defData.CommonRewardDef _get_rewards()
		{
			return this._rewards;
		}
		
		
		protected int _get_week()
		{
			return this._week;
		}
		
		
	}
}
