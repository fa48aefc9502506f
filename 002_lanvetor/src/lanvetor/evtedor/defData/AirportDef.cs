/*
 * Specializes MapItemDef so that level data is parsed into AirportLevelDef instances.
 */
using System;
using lanvetor.evtedor.defData;

namespace lanvetor.evtedor.defData
{
	public class AirportDef:MapItemDef
	{
			public AirportDef( object value ) : base(value)
			{
			}
			
			/// <summary>
			/// Builds one AirportLevelDef per element in source order; array covariance lets the
			/// derived array be returned as MapItemLevelDef[].
			/// </summary>
			protected override MapItemLevelDef[] _init_levels( object value )
			{
				haxe.root.Array levelValues = (haxe.root.Array)value;
				AirportLevelDef[] levels = new AirportLevelDef[levelValues.length];
				for( int i = 0; i < levels.Length; i++ )
					levels[i] = new AirportLevelDef(levelValues.__get(i));
				return levels;
			}
		}
}
