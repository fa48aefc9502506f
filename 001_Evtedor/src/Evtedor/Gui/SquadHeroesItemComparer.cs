/*
 * Orders hero ids so that heroes in a squad come before the rest, reversed when reversive is set.
 */
using System;
using System.Collections.Generic;
using Evtedor.Models;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui
{
	public class SquadHeroesItemComparer : IComparer<int>
	{
		readonly IDataCenter _dataCenter;
		bool _reversive;

		public SquadHeroesItemComparer(IDataCenter dataCenter, bool reversive = false)
		{
			_dataCenter = dataCenter;
			_reversive = reversive;
		}

		public int Compare(int a, int b)
		{ 
			var hAction = _dataCenter.HeroesModel.GetHeroAction(a);
			var cHAction = _dataCenter.HeroesModel.GetHeroAction(b);

			var heroInSquad = hAction.Type == HeroActionType.Squad;
			var chInSquad = cHAction.Type == HeroActionType.Squad;

			// Two squad heroes sort by ascending SquadId, and reversive does not affect this case,
			// so squads stay grouped in id order.
			if (heroInSquad && chInSquad)
			{
				return hAction.SquadId.Value.CompareTo(cHAction.SquadId.Value);
			}

			if (heroInSquad)
				return _reversive ? 1 : -1;
			else if (chInSquad)
				return _reversive ? -1 : 1;

			return 0;
		}
	}
}
