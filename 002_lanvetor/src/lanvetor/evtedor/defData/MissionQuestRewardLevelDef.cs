/*
 * Describes the rewards for one level band: minLevel and maxLevel bounds plus a rewards map whose
 * values are MissionQuestRewardLevelData objects. All three fields are read without presence
 * checks. The map keys are the field names of the rewards object.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionQuestRewardLevelDef
	{
		public MissionQuestRewardLevelDef(object value)
		{
			// Both bounds are truncated toward zero and are not compared with each other.
			this._maxLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxLevel", 478177344, true)) );
			this._minLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "minLevel", 1771733650, true)) );
			object source = global::haxe.lang.Runtime.getField(value, "rewards", 733865508, true);
			global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionQuestRewardLevelData> map = new global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionQuestRewardLevelData>();
			{
				int index = 0;
				global::haxe.root.Array keys = global::haxe.root.Reflect.fields(source);
				// Each field of rewards becomes a key whose value is parsed into its own
				// MissionQuestRewardLevelData. An empty rewards object gives an empty map, and Add
				// throws on a repeated key.
				while (( index < keys.length ))
				{
					string key = global::haxe.lang.Runtime.toString(keys.__get(index));
					index = ( index + 1 );
					map.Add(key, new global::lanvetor.evtedor.defData.MissionQuestRewardLevelData(global::haxe.root.Reflect.field(source, key)));
				}
				
			}
			
			this._rewards = map;
		}
		
		
		/// <summary>
		/// Returns the stored dictionary, not a copy.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionQuestRewardLevelData> rewards
		{
			get
			{
				return this._get_rewards();
			}
		}
		
		public int minLevel
		{
			get
			{
				return this._get_minLevel();
			}
		}
		
		public int maxLevel
		{
			get
			{
				return this._get_maxLevel();
			}
		}
		
		
		protected int _maxLevel;
		
		protected int _minLevel;
		
		protected global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionQuestRewardLevelData> _rewards;
		
		protected int _get_maxLevel()
		{
			return this._maxLevel;
		}
		
		
		protected int _get_minLevel()
		{
			return this._minLevel;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionQuestRewardLevelData> _get_rewards()
		{
			return this._rewards;
		}
		
	}
}
