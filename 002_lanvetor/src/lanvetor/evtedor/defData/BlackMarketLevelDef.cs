/*
 * Extends MapItemLevelDef with a name-to-integer map copied from the source's reputationLimits
 * object.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;

namespace lanvetor.evtedor.defData
{
	public class BlackMarketLevelDef:MapItemLevelDef
	{
			public Dictionary<string, int> reputationLimits
			{
				get { return _get_reputationLimits(); }
			}
			
			protected Dictionary<string, int> _reputationLimits = null;
			
			/// <summary>
			/// The base constructor runs first on the same source. Then reputationLimits is read
			/// without a presence check, and each value goes through toInt into a fresh Dictionary.
			/// </summary>
			public BlackMarketLevelDef( object value ) : base(value)
			{
				object source = haxe.lang.Runtime.getField(value, "reputationLimits", 418646513, true);
				Dictionary<string, int> result = new Dictionary<string, int>();
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				for( int i = 0; i < keys.length; i++ )
				{
					string key = haxe.lang.Runtime.toString(keys.__get(i));
					// Add throws if a key repeats.
					result.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(source, key)));
				}
				_reputationLimits = result;
			}
			
			protected Dictionary<string, int> _get_reputationLimits()
			{
				return _reputationLimits;
			}
		}
}
