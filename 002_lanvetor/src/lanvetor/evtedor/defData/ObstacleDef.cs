/*
 * Specialises MapItemDef so that level data becomes ObstacleLevelDef objects. The base constructor
 * receives the raw value, and _init_levels turns a levels array into the typed array.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ObstacleDef : global::lanvetor.evtedor.defData.MapItemDef
	{
		public ObstacleDef(object value) : base(value)
		{
		}
		
		
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value)
		{
			global::haxe.root.Array<object> value1 = ((global::haxe.root.Array<object>) (value) );
			int length = value1.length;
			global::lanvetor.evtedor.defData.ObstacleLevelDef[] result = new global::lanvetor.evtedor.defData.ObstacleLevelDef[length];
			// Counts down from the last index, so a three-item array fills slots 2, 1, 0 and keeps
			// source order; an empty array yields an empty result.
			while (( length-- > 0 ))
			{
				result[((int) (length) )] = new global::lanvetor.evtedor.defData.ObstacleLevelDef(value1[((int) (length) )]);
			}
			
			return result;
		}
		
		
	} // end ObstacleDef
	
} // end namespace lanvetor.evtedor.defData
