/*
 * Describes one donation level reward: an int count and a type object built from the nested type
 * field by ClanDonateLevelRewardDef_type. Both are set once in the constructor and read through
 * properties.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanDonateLevelRewardDef
	{
		public ClanDonateLevelRewardDef(object @value)
		{
			// A fractional count is truncated toward zero by the cast.
			this._count = ((int) (global::haxe.lang.Runtime.getField_f(@value, "count", 1248019663, true)) );
			this._type = new global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef_type(global::haxe.lang.Runtime.getField(@value, "type", 1292432058, true));
		}
		
		
		protected int _count;
		
		protected global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef_type _type;
		
		public global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef_type type
		{
			get
			{
				return this._get_type();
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
		
		
		protected global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef_type _get_type()
		{
			return this._type;
		}
		
		
	}
}
