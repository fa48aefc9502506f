/*
 * Parses clan chest settings from a dynamic object in a single constructor pass. The chests array
 * becomes ClanChestDef objects, and duration, offset and period stay doubles. enabled is converted
 * to bool, minPointsForReward is truncated to int, and the nested pointsPerWin object gets its own
 * wrapper. This class changes nothing after construction; each public property reads its field
 * through a protected getter.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanChestSettingsDef
	{
		public ClanChestSettingsDef(object @value)
		{
			global::haxe.root.Array<object> s = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "chests", 974865042, true)) );
			int l = s.length;
			global::lanvetor.evtedor.defData.ClanChestDef[] _g = new global::lanvetor.evtedor.defData.ClanChestDef[l];
			// Fills the array from the last index down, so a three-element source is written at 2,
			// 1, 0 and keeps its order; an empty source yields an empty array, not null.
			while ((l-- > 0))
			{
				_g[l] = new global::lanvetor.evtedor.defData.ClanChestDef(s.__get(l));
			}
			
			this._chests = _g;
			this._duration = ((double) (global::haxe.lang.Runtime.getField_f(@value, "duration", 344854356, true)) );
			// enabled is read with getField and passed through Runtime.toBool, unlike the numeric
			// fields read with getField_f.
			this._enabled = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(@value, "enabled", 2117141633, true));
			this._minPointsForReward = ((int) (global::haxe.lang.Runtime.getField_f(@value, "minPointsForReward", 2056863555, true)) );
			this._offset = ((double) (global::haxe.lang.Runtime.getField_f(@value, "offset", 1614780307, true)) );
			this._period = ((double) (global::haxe.lang.Runtime.getField_f(@value, "period", 991650049, true)) );
			// The whole nested object is handed to the wrapper, which reads its three point values
			// itself.
			this._pointsPerWin = new global::lanvetor.evtedor.defData.ClanChestSettingsDef_pointsPerWin(global::haxe.lang.Runtime.getField(@value, "pointsPerWin", 790164930, true));
		}
		
		
		protected global::lanvetor.evtedor.defData.ClanChestDef[] _chests;
		
		protected double _duration;
		
		protected bool _enabled;
		
		protected int _minPointsForReward;
		
		protected double _offset;
		
		protected double _period;
		
		protected global::lanvetor.evtedor.defData.ClanChestSettingsDef_pointsPerWin _pointsPerWin;
		
		public global::lanvetor.evtedor.defData.ClanChestSettingsDef_pointsPerWin pointsPerWin
		{
			get
			{
				return this._get_pointsPerWin();
			}
		}
		
		
		public double period
		{
			get
			{
				return this._get_period();
			}
		}
		
		
		public double offset
		{
			get
			{
				return this._get_offset();
			}
		}
		
		
		public int minPointsForReward
		{
			get
			{
				return this._get_minPointsForReward();
			}
		}
		
		
		public bool enabled
		{
			get
			{
				return this._get_enabled();
			}
		}
		
		
		public double duration
		{
			get
			{
				return this._get_duration();
			}
		}
		
		
		/// <summary>
		/// Returns the stored array itself, so writing into it changes what every later reader of
		/// this instance sees.
		/// </summary>
		public global::lanvetor.evtedor.defData.ClanChestDef[] chests
		{
			get
			{
				return this._get_chests();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.ClanChestDef[] _get_chests()
		{
			return this._chests;
		}
		
		
		protected double _get_duration()
		{
			return this._duration;
		}
		
		
		protected bool _get_enabled()
		{
			return this._enabled;
		}
		
		
		protected int _get_minPointsForReward()
		{
			return this._minPointsForReward;
		}
		
		
		protected double _get_offset()
		{
			return this._offset;
		}
		
		
		protected double _get_period()
		{
			return this._period;
		}
		
		
		protected global::lanvetor.evtedor.defData.ClanChestSettingsDef_pointsPerWin _get_pointsPerWin()
		{
			return this._pointsPerWin;
		}
		
		
	}
}
