/*
 * Specialises ResGeneratorDef only in level construction: its override turns the raw levels array
 * into ClanFactoryLevelDef objects.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanFactoryDef : global::lanvetor.evtedor.defData.ResGeneratorDef
	{
		public ClanFactoryDef(object @value) : base(@value)
		{
		}
		
		
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object @value)
		{
			global::haxe.root.Array<object> i = ((global::haxe.root.Array<object>) (@value) );
			int l = i.length;
			global::lanvetor.evtedor.defData.ClanFactoryLevelDef[] _g = new global::lanvetor.evtedor.defData.ClanFactoryLevelDef[l];
			// The backward fill keeps source order, and the ClanFactoryLevelDef array is returned
			// as MapItemLevelDef[] through array covariance.
			while ((l-- > 0))
			{
				_g[l] = new global::lanvetor.evtedor.defData.ClanFactoryLevelDef(i.__get(l));
			}
			
			return _g;
		}
		
		
	}
}
