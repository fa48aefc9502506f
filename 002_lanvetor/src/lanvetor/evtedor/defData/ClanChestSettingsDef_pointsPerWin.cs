/*
 * Holds the points awarded per win type (clanWarPvp, pvp and revenge). They are read from the
 * nested pointsPerWin object when ClanChestSettingsDef is constructed and are read-only
 * afterwards.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanChestSettingsDef_pointsPerWin
	{
		public ClanChestSettingsDef_pointsPerWin(object @value)
		{
			// Each value is cast to int, so a fractional source value such as 3.5 is truncated to
			// 3.
			this._clanWarPvp = ((int) (global::haxe.lang.Runtime.getField_f(@value, "clanWarPvp", 1400701912, true)) );
			this._pvp = ((int) (global::haxe.lang.Runtime.getField_f(@value, "pvp", 5596074, true)) );
			this._revenge = ((int) (global::haxe.lang.Runtime.getField_f(@value, "revenge", 452535722, true)) );
		}
		
		
		protected int _clanWarPvp;
		
		protected int _pvp;
		
		protected int _revenge;
		
		public int revenge
		{
			get
			{
				return this._get_revenge();
			}
		}
		
		
		public int pvp
		{
			get
			{
				return this._get_pvp();
			}
		}
		
		
		public int clanWarPvp
		{
			get
			{
				return this._get_clanWarPvp();
			}
		}
		
		
		protected int _get_clanWarPvp()
		{
			return this._clanWarPvp;
		}
		
		
		protected int _get_pvp()
		{
			return this._pvp;
		}
		
		
		protected int _get_revenge()
		{
			return this._revenge;
		}
		
		
	}
}
