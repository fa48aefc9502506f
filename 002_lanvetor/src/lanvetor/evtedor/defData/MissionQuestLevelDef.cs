/*
 * Describes one level band of a mission quest: a minLevel-to-maxLevel range, a counts map from
 * string keys to integers, and an optional skip cost. counts, maxLevel and minLevel are read
 * unconditionally, while skipCost is read only when present.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionQuestLevelDef
	{
		public MissionQuestLevelDef(object value)
		{
			object source = global::haxe.lang.Runtime.getField(value, "counts", 1282994372, true);
			global::System.Collections.Generic.Dictionary<string, int> map = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				int index = 0;
				global::haxe.root.Array keys = global::haxe.root.Reflect.fields(source);
				// Each field of counts becomes an entry converted with Runtime.toInt, so {x: 3}
				// yields one key x with the value 3. Add throws on a repeated key.
				while (( index < keys.length ))
				{
					string key = global::haxe.lang.Runtime.toString(keys.__get(index));
					index = ( index + 1 );
					map.Add(key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(source, key)));
				}
				
			}
			
			this._counts = map;
			// Both bounds are truncated toward zero and stored as given. The constructor does not
			// check that minLevel is at most maxLevel.
			this._maxLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxLevel", 478177344, true)) );
			this._minLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "minLevel", 1771733650, true)) );
			if (global::haxe.root.Reflect.hasField(value, "skipCost"))
			{
				// Left null when skipCost is absent, which keeps "no skip cost" distinct from a
				// cost of 0.
				this._skipCost = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "skipCost", 941206636, true));
			}
			
		}
		
		
		public global::System.Nullable<int> skipCost
		{
			get
			{
				return this._get_skipCost();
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
		
		public global::System.Collections.Generic.Dictionary<string, int> counts
		{
			get
			{
				return this._get_counts();
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _counts;
		
		protected int _maxLevel;
		
		protected int _minLevel;
		
		protected global::System.Nullable<int> _skipCost;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_counts()
		{
			return this._counts;
		}
		
		
		protected int _get_maxLevel()
		{
			return this._maxLevel;
		}
		
		
		protected int _get_minLevel()
		{
			return this._minLevel;
		}
		
		
		protected global::System.Nullable<int> _get_skipCost()
		{
			return this._skipCost;
		}
		
	}
}
