/*
 * Holds the kind of a donation reward as two optional strings, chestId and heroBoostConsumable.
 * Each is read only when the source object has that field; a missing one stays null.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanDonateLevelRewardDef_type
	{
		public ClanDonateLevelRewardDef_type(object @value)
		{
			// The two checks are independent, so a source with both fields sets both, and a source
			// with neither leaves both null.
			if (global::haxe.root.Reflect.hasField(@value, "chestId"))
			{
				this._chestId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@value, "chestId", 499046652, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(@value, "heroBoostConsumable"))
			{
				this._heroBoostConsumable = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@value, "heroBoostConsumable", 1380487884, true))) );
			}
			
		}
		
		
		protected string _chestId;
		
		protected string _heroBoostConsumable;
		
		public string heroBoostConsumable
		{
			get
			{
				return this._get_heroBoostConsumable();
			}
		}
		
		
		public string chestId
		{
			get
			{
				return this._get_chestId();
			}
		}
		
		
		protected string _get_chestId()
		{
			return this._chestId;
		}
		
		
		protected string _get_heroBoostConsumable()
		{
			return this._heroBoostConsumable;
		}
		
		
	}
}
