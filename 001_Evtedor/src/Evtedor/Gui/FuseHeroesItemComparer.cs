/*
 * Orders hero ids by fusionCounter, highest first, or lowest first when reversive is set; equal
 * counters compare as 0.
 */
using System.Collections.Generic;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui
{
	public class FuseHeroesItemComparer : IComparer<int>
	{
		readonly IDataCenter _dataCenter; 
		bool _reversive;

		public FuseHeroesItemComparer(IDataCenter dataCenter, bool reversive = false)
		{
			_dataCenter = dataCenter;
			_reversive = reversive;
		}

		public int Compare(int a, int b)
		{
			var ad = _dataCenter.HeroesModel.Heroes[a].Data.fusionCounter;
			var bd = _dataCenter.HeroesModel.Heroes[b].Data.fusionCounter;

			// Example: counters 3 and 1 give -1, so the hero at 3 sorts first; with reversive they
			// give 1.
			if (ad != bd)
			{
				if (ad > bd)
					return _reversive ? 1 : -1;
				else
					return _reversive ? -1 : 1;
			}

			return 0;
		}
	}
}
