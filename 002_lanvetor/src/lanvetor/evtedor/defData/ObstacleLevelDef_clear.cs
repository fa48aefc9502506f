/*
 * Turns a clear section into two string-to-integer tables, cost and reward, plus an optional
 * RestrictionsDef. Both tables are built the same way: each field name of the source object
 * becomes a key, and its value is converted with Runtime.toInt. The cost and reward objects are
 * read as required, while restriction is built only when hasField finds it.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ObstacleLevelDef_clear
	{
		public ObstacleLevelDef_clear(object value) : base()
		{
			// For a cost object {a: 100, b: 20} the dictionary ends up holding a→100 and b→20. An
			// object with no fields leaves it empty.
			object value1 = global::haxe.lang.Runtime.getField(value, "cost", 1103412813, true);
			global::System.Collections.Generic.Dictionary<string, int> value2 = new global::System.Collections.Generic.Dictionary<string, int>();
			int index = ((int) (0) );
			global::haxe.root.Array<object> fields = global::haxe.root.Reflect.fields(value1);
			while (( index < fields.length ))
			{
				string item = global::haxe.lang.Runtime.toString(fields.__get(index));
				 ++ index;
				value2.Add(item, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(value1, item)));
			}
			
			this._cost = value2;
			// Without the field, _restriction stays null, so readers of restriction must allow for
			// null.
			if (global::haxe.root.Reflect.hasField(value, "restriction"))
			{
				this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
			}
			
			// Built exactly like the cost table, but from the reward field.
			object value3 = global::haxe.lang.Runtime.getField(value, "reward", 186260335, true);
			global::System.Collections.Generic.Dictionary<string, int> value4 = new global::System.Collections.Generic.Dictionary<string, int>();
			int index1 = ((int) (0) );
			global::haxe.root.Array<object> fields1 = global::haxe.root.Reflect.fields(value3);
			while (( index1 < fields1.length ))
			{
				string item1 = global::haxe.lang.Runtime.toString(fields1.__get(index1));
				 ++ index1;
				value4.Add(item1, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(value3, item1)));
			}
			
			this._reward = value4;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _cost;
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _reward;
		
		public global::System.Collections.Generic.Dictionary<string, int> reward
		{
			get
			{
				return this._get_reward();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.RestrictionsDef restriction
		{
			get
			{
				return this._get_restriction();
			}
			
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, int> cost
		{
			get
			{
				return this._get_cost();
			}
			
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_cost()
		{
			return this._cost;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction()
		{
			return this._restriction;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_reward()
		{
			return this._reward;
		}
		
		
	} // end ObstacleLevelDef_clear
	
} // end namespace lanvetor.evtedor.defData
