/*
 * Orders hero ids so that heroes whose action is Free come before busy ones, reversed when
 * reversive is set. Heroes of the same kind compare as equal.
 */
using System.Collections.Generic;

using Evtedor.Models;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui
{
	public class InactiveHeroesItemComparer : IComparer<int>
	{
		readonly IDataCenter _dataCenter;
		bool _reversive;

		public InactiveHeroesItemComparer(IDataCenter dataCenter, bool reversive = false)
		{
			_dataCenter = dataCenter;
			_reversive = reversive;
		}

		public int Compare(int a, int b)
		{
			var hAction = _dataCenter.HeroesModel.GetHeroAction(a);
			var cHAction = _dataCenter.HeroesModel.GetHeroAction(b);

			var heroIdle = hAction.Type == HeroActionType.Free;
			var chIdle = cHAction.Type == HeroActionType.Free;

			// Inside this branch exactly one side is idle, so one of the two returns always
			// applies.
			if (heroIdle != chIdle)
			{
				if (heroIdle)
					return _reversive ? 1 : -1;
				else if (chIdle)
					return _reversive ? -1 : 1;
			}

			return 0;
		}
	}
}
