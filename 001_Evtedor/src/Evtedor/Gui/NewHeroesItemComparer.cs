/*
 * Orders hero ids so that heroes the model reports as new come first. There is no reversive
 * option, and every other pair compares as equal.
 */
using System.Collections.Generic;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui
{
	public class NewHeroesItemComparer : IComparer<int>
	{
		readonly IDataCenter _dataCenter;

		public NewHeroesItemComparer(IDataCenter dataCenter)
		{
			_dataCenter = dataCenter;
		}

		public int Compare(int a, int b)
		{
			bool aIsNewHero = _dataCenter.HeroesModel.IsNewHero(a);
			bool bIsNewHero = _dataCenter.HeroesModel.IsNewHero(b);

			if (aIsNewHero != bIsNewHero)
			{
				return aIsNewHero ? -1 : 1;
			}

			return 0;
		}
	} 
}
