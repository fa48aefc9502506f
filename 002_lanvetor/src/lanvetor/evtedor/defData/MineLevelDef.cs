/*
 * Extends MapItemLevelDef with a per-level damage value and a buildCost map from string keys to
 * integer amounts. Both are read after the base constructor has filled the common level fields.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MineLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef 
	{
		public MineLevelDef(object value) : base(value)
		{
			object source = global::haxe.lang.Runtime.getField(value, "buildCost", 1644229787, true);
			global::System.Collections.Generic.Dictionary<string, int> map = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				int index = 0;
				global::haxe.root.Array keys = global::haxe.root.Reflect.fields(source);
				// Every field of buildCost becomes an entry, so {a: 5, b: 2} gives two keys. Add
				// throws on a repeated key, and an empty object leaves the map empty.
				while (( index < keys.length ))
				{
					string key = global::haxe.lang.Runtime.toString(keys.__get(index));
					index = ( index + 1 );
					map.Add(key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(source, key)));
				}
				
			}
			
			this._buildCost = map;
			this._damage = ((int) (global::haxe.lang.Runtime.getField_f(value, "damage", 501518447, true)) );
		}
		
		
		public int damage
		{
			get
			{
				return this._get_damage();
			}
		}
		
		/// <summary>
		/// Returns the stored dictionary, not a copy.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, int> buildCost
		{
			get
			{
				return this._get_buildCost();
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _buildCost;
		
		protected int _damage;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_buildCost()
		{
			return this._buildCost;
		}
		
		
		protected int _get_damage()
		{
			return this._damage;
		}
		
	}
}
