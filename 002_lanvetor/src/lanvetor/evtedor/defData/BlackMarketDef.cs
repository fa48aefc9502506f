/*
 * Specializes MapItemDef so that level data is parsed into BlackMarketLevelDef instances.
 */
using System;
using lanvetor.evtedor.defData;

namespace lanvetor.evtedor.defData
{
	public class BlackMarketDef:MapItemDef
	{
			public BlackMarketDef( object value ) : base(value)
			{
			}
			
			/// <summary>
			/// The direct cast needs an Array, and array covariance lets the BlackMarketLevelDef
			/// array be returned as MapItemLevelDef[].
			/// </summary>
			protected override MapItemLevelDef[] _init_levels( object value )
			{
				haxe.root.Array levelValues = (haxe.root.Array)value;
				BlackMarketLevelDef[] levels = new BlackMarketLevelDef[levelValues.length];
				for( int i = 0; i < levels.Length; i++ )
					levels[i] = new BlackMarketLevelDef(levelValues.__get(i));
				return levels;
			}
		}
}
