/*
 * Orders hero ids so that ids absent from the used-heroes dictionary come first and ids present as
 * keys come last. Only key presence counts; the stored bool is never read.
 */
using System.Collections.Generic;
using Evtedor.Models;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui
{ 
	public class ClanWarHeroesItemComparer : IComparer<int>
	{
		Dictionary<int, bool> _usedHeroes;

		public ClanWarHeroesItemComparer(Dictionary<int, bool> usedHeroes)
		{
			_usedHeroes = usedHeroes;
		}

		public int Compare(int a, int b)
		{
			var hAction = _usedHeroes.ContainsKey(a);
			var cHAction = _usedHeroes.ContainsKey(b);

			if (hAction == cHAction)
				return 0;
			else if (hAction == true)
				return 1;
			else
				return -1;
		}
	}
}
