/*
 * Specialises MapItemDef only in how levels are built: its override turns the raw levels array
 * into ClanClubLevelDef objects.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanClubDef : global::lanvetor.evtedor.defData.MapItemDef
	{
		public ClanClubDef(object @value) : base(@value)
		{
		}
		
		
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object @value)
		{
			global::haxe.root.Array<object> i = ((global::haxe.root.Array<object>) (@value) );
			int l = i.length;
			global::lanvetor.evtedor.defData.ClanClubLevelDef[] _g = new global::lanvetor.evtedor.defData.ClanClubLevelDef[l];
			// Walks indices from last to first, keeping source order; a zero-length array returns
			// an empty result.
			while ((l-- > 0))
			{
				_g[l] = new global::lanvetor.evtedor.defData.ClanClubLevelDef(i.__get(l));
			}
			
			return _g;
		}
		
		
	}
}
