/*
 * Describes one quest slot in a mission stage: a defId read unconditionally, an optional
 * reputationReward, and an optional reward map from string keys to string values. Both optional
 * parts stay null when their field is missing.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionStageQuestDef
	{
		public MissionStageQuestDef(object value)
		{
			this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			if (global::haxe.root.Reflect.hasField(value, "reputationReward"))
			{
				this._reputationReward = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "reputationReward", 940830856, true));
			}
			
			// A dictionary is built only when reward exists. An absent reward therefore gives
			// null, while an empty reward object gives an empty dictionary.
			if (global::haxe.root.Reflect.hasField(value, "reward"))
			{
				object source = global::haxe.lang.Runtime.getField(value, "reward", 186260335, true);
				global::System.Collections.Generic.Dictionary<string, string> map = new global::System.Collections.Generic.Dictionary<string, string>();
				{
					int index = 0;
					global::haxe.root.Array keys = global::haxe.root.Reflect.fields(source);
					while (( index < keys.length ))
					{
						string key = global::haxe.lang.Runtime.toString(keys.__get(index));
						index = ( index + 1 );
						// Each value is converted with Runtime.toString. Add throws on a repeated
						// key.
						map.Add(key, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(source, key)));
					}
					
				}
				
				this._reward = map;
			}
			
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, string> reward
		{
			get
			{
				return this._get_reward();
			}
		}
		
		public global::System.Nullable<int> reputationReward
		{
			get
			{
				return this._get_reputationReward();
			}
		}
		
		public string defId
		{
			get
			{
				return this._get_defId();
			}
		}
		
		
		protected string _defId;
		
		protected global::System.Nullable<int> _reputationReward;
		
		protected global::System.Collections.Generic.Dictionary<string, string> _reward;
		
		protected string _get_defId()
		{
			return this._defId;
		}
		
		
		protected global::System.Nullable<int> _get_reputationReward()
		{
			return this._reputationReward;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, string> _get_reward()
		{
			return this._reward;
		}
		
	}
}
