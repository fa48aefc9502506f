/*
 * Describes one stage of a mission queue: an optional dialogId, an optional endBlock flag, and a
 * quests map read unconditionally whose values are MissionStageQuestDef objects. Optional fields
 * stay null when missing. The field names of the quests object become the dictionary keys.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionStageDef
	{
		public MissionStageDef(object value)
		{
			if (global::haxe.root.Reflect.hasField(value, "dialogId"))
			{
				this._dialogId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "dialogId", 664012483, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "endBlock"))
			{
				// A nullable bool: an absent field gives null, so true, false and "not set" are
				// three distinct states.
				this._endBlock = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "endBlock", 855246706, true));
			}
			
			object source = global::haxe.lang.Runtime.getField(value, "quests", 1330633297, true);
			global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionStageQuestDef> map = new global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionStageQuestDef>();
			{
				int index = 0;
				global::haxe.root.Array keys = global::haxe.root.Reflect.fields(source);
				// Keys come from Reflect.fields in the order that call returns them. Each value is
				// parsed into a MissionStageQuestDef, and Add throws if a key repeats.
				while (( index < keys.length ))
				{
					string key = global::haxe.lang.Runtime.toString(keys.__get(index));
					index = ( index + 1 );
					map.Add(key, new global::lanvetor.evtedor.defData.MissionStageQuestDef(global::haxe.root.Reflect.field(source, key)));
				}
				
			}
			
			this._quests = map;
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionStageQuestDef> quests
		{
			get
			{
				return this._get_quests();
			}
		}
		
		public global::System.Nullable<bool> endBlock
		{
			get
			{
				return this._get_endBlock();
			}
		}
		
		public string dialogId
		{
			get
			{
				return this._get_dialogId();
			}
		}
		
		
		protected string _dialogId;
		
		protected global::System.Nullable<bool> _endBlock;
		
		protected global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionStageQuestDef> _quests;
		
		protected string _get_dialogId()
		{
			return this._dialogId;
		}
		
		
		protected global::System.Nullable<bool> _get_endBlock()
		{
			return this._endBlock;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MissionStageQuestDef> _get_quests()
		{
			return this._quests;
		}
		
	}
}
