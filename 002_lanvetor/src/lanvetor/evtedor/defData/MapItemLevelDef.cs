/*
 * Builds one level of a map item from a loosely typed Haxe object. defensePower and upgrade are
 * read only when present; health, restoreDuration and states are read unconditionally. Each field
 * of the states object becomes a dictionary entry wrapped in a MapItemStateDef. Values are stored
 * once in protected fields and exposed through read-only properties that forward to protected
 * getters. Subclasses such as MineLevelDef and MercenaryCenterLevelDef build on it and read any
 * extra fields after this constructor finishes.
 */
using haxe.lang;
using System.Collections.Generic;
namespace lanvetor.evtedor.defData{
	
	public class MapItemLevelDef
	{
		public MapItemLevelDef(object value)
		{
			if (global::haxe.root.Reflect.hasField(value, "defensePower"))
			{
				// Set only when the field exists, so a missing defense power stays null and can be
				// told apart from 0.
				this._defensePower = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "defensePower", 1528160869, true));
			}
			
			// getField_f yields a double and the cast truncates toward zero, so 12.7 becomes 12.
			this._health = ((int) (global::haxe.lang.Runtime.getField_f(value, "health", 2097555612, true)) );
			this._restoreDuration = global::haxe.lang.Runtime.getField_f(value, "restoreDuration", 1874669762, true);
			object source = global::haxe.lang.Runtime.getField(value, "states", 100391234, true);
			global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MapItemStateDef> map = new global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MapItemStateDef>();
			{
				int index = 0;
				global::haxe.root.Array keys = global::haxe.root.Reflect.fields(source);
				// Each field name of states becomes a key. Dictionary.Add throws if a key repeats,
				// and an empty states object gives an empty dictionary.
				while (( index < keys.length ))
				{
					string key = global::haxe.lang.Runtime.toString(keys.__get(index));
					index = ( index + 1 );
					map.Add(key, new global::lanvetor.evtedor.defData.MapItemStateDef(global::haxe.root.Reflect.field(source, key)));
				}
				
			}
			
			this._states = map;
			if (global::haxe.root.Reflect.hasField(value, "upgrade"))
			{
				// Left null when upgrade is absent, so readers of the upgrade property must handle
				// null.
				this._upgrade = new global::lanvetor.evtedor.defData.UpgradeDef(global::haxe.lang.Runtime.getField(value, "upgrade", 1664201884, true));
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.UpgradeDef upgrade
		{
			get
			{
				return this._get_upgrade();
			}
		}
		
		/// <summary>
		/// Returns the stored dictionary itself, so a change made by one caller is seen by every
		/// other holder of this definition.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MapItemStateDef> states
		{
			get
			{
				return this._get_states();
			}
		}
		
		public double restoreDuration
		{
			get
			{
				return this._get_restoreDuration();
			}
		}
		
		public int health
		{
			get
			{
				return this._get_health();
			}
		}
		
		public global::System.Nullable<int> defensePower
		{
			get
			{
				return this._get_defensePower();
			}
		}
		
		
		protected global::System.Nullable<int> _defensePower;
		
		protected int _health;
		
		protected double _restoreDuration;
		
		protected global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MapItemStateDef> _states;
		
		protected lanvetor.evtedor.defData.UpgradeDef _upgrade;
		
		protected global::System.Nullable<int> _get_defensePower()
		{
			return this._defensePower;
		}
		
		
		protected int _get_health()
		{
			return this._health;
		}
		
		
		protected double _get_restoreDuration()
		{
			return this._restoreDuration;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.MapItemStateDef> _get_states()
		{
			return this._states;
		}
		
		
		protected global::lanvetor.evtedor.defData.UpgradeDef _get_upgrade()
		{
			return this._upgrade;
		}
		
	}
}
