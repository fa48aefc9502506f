/*
 * Adds nothing to MapItemLevelDef; it is the element type that ClanClubDef builds its levels from.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanClubLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef
	{
		public ClanClubLevelDef(object @value) : base(@value)
		{
		}
		
		
	}
}
