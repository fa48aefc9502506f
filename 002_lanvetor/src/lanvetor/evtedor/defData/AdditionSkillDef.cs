/*
 * Copies two integer arrays out of a loosely typed source into plain int[] fields at construction.
 * Both arrays are required and read without presence checks, and each element passes through
 * toInt. Each result is sized to match its source, so an empty source array gives a zero-length
 * result.
 */
using System;

namespace lanvetor.evtedor.defData
{
	public class AdditionSkillDef
	{
			public int[] fuseAddition
			{
				get { return _get_fuseAddition(); }
			}
			
			public int[] slotLevelAddition
			{
				get { return _get_slotLevelAddition(); }
			}
			
			protected int[] _fuseAddition = null;
			
			protected int[] _slotLevelAddition = null;
			
			public AdditionSkillDef( object value )
			{
				// The direct cast needs an Array here; a value of another type makes it throw
				// InvalidCastException.
				haxe.root.Array fuseValues = (haxe.root.Array)haxe.lang.Runtime.getField(value, "fuseAddition", 881861053, true);
				int[] fuse = new int[fuseValues.length];
				for( int i = 0; i < fuse.Length; i++ )
					fuse[i] = haxe.lang.Runtime.toInt(fuseValues.__get(i));
				_fuseAddition = fuse;
				haxe.root.Array slotValues = (haxe.root.Array)haxe.lang.Runtime.getField(value, "slotLevelAddition", 349728194, true);
				int[] slot = new int[slotValues.length];
				for( int i = 0; i < slot.Length; i++ )
					slot[i] = haxe.lang.Runtime.toInt(slotValues.__get(i));
				_slotLevelAddition = slot;
			}
			
			protected int[] _get_fuseAddition()
			{
				return _fuseAddition;
			}
			
			protected int[] _get_slotLevelAddition()
			{
				return _slotLevelAddition;
			}
		}
}
