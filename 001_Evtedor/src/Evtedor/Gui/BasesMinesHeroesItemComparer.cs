/*
 * Orders hero ids so that heroes whose current action is Base or Mine come before all others, or
 * after them when reversive is set. Two heroes in the same group compare as equal.
 */
using System.Collections.Generic;
using Evtedor.Models;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui
{
	public class BasesMinesHeroesItemComparer : IComparer<int>
	{
		readonly IDataCenter _dataCenter;
		bool _reversive;

		public BasesMinesHeroesItemComparer(IDataCenter dataCenter, bool reversive = false)
		{
			_dataCenter = dataCenter;
			_reversive = reversive;
		}

		public int Compare(int a, int b)
		{ 
			var hAction = _dataCenter.HeroesModel.GetHeroAction(a);
			var cHAction = _dataCenter.HeroesModel.GetHeroAction(b);

			// Base and Mine form one group, and the order between them is not considered.
			var heroMiner = hAction.Type == HeroActionType.Base || hAction.Type == HeroActionType.Mine;
			var chMiner = cHAction.Type == HeroActionType.Base || cHAction.Type == HeroActionType.Mine;

			if (heroMiner != chMiner)
			{
				if (heroMiner)
					return _reversive ? 1 : -1;
				else
					return _reversive ? -1 : 1;
			}

			return 0;
		}
	}
}
