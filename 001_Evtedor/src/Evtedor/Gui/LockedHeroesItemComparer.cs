/*
 * Orders hero ids so that locked heroes come first, or last when reversive is set; otherwise the
 * pair compares as equal.
 */
using System.Collections.Generic;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui
{
	public class LockedHeroesItemComparer : IComparer<int>
	{
		readonly IDataCenter _dataCenter;
		bool _reversive;

		public LockedHeroesItemComparer(IDataCenter dataCenter, bool reversive = false)
		{
			_dataCenter = dataCenter;
			_reversive = reversive;
		}

		public int Compare(int a, int b)
		{
			// A null locked flag counts as unlocked.
			var ad = _dataCenter.HeroesModel.Heroes[a].Data.locked.HasValue ? _dataCenter.HeroesModel.Heroes[a].Data.locked.Value : false;
			var bd = _dataCenter.HeroesModel.Heroes[b].Data.locked.HasValue ? _dataCenter.HeroesModel.Heroes[b].Data.locked.Value : false;

			if (ad != bd)
			{
				if (ad)
					return _reversive ? 1 : -1;
				else
					return _reversive ? -1 : 1;
			}

			return 0;
		}
	}
}
