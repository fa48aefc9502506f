/*
 * Specialises MapItemDef so that level data becomes OutpostLevelDef objects. The base constructor
 * takes the raw value, and _init_levels converts a levels array into the typed array.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class OutpostDef : global::lanvetor.evtedor.defData.MapItemDef
	{
		public OutpostDef(object value) : base(value)
		{
		}
		
		
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value)
		{
			global::haxe.root.Array<object> value1 = ((global::haxe.root.Array<object>) (value) );
			int length = value1.length;
			global::lanvetor.evtedor.defData.OutpostLevelDef[] result = new global::lanvetor.evtedor.defData.OutpostLevelDef[length];
			// Fills from the last index down to 0, so element i of the source lands at result[i];
			// an empty array gives an empty result.
			while (( length-- > 0 ))
			{
				result[((int) (length) )] = new global::lanvetor.evtedor.defData.OutpostLevelDef(value1[((int) (length) )]);
			}
			
			return result;
		}
		
		
	} // end OutpostDef
	
} // end namespace lanvetor.evtedor.defData
