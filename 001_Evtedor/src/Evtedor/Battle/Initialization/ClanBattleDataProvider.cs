/*
 * Wraps battle defs and initial state that were already unserialized, so a clan battle can be
 * passed to code that expects an IBattleDataProvider.
 */
using UnityEngine;
using hxce = haxe.root;

namespace Evtedor.Battle.Initialization
{
	internal class ClanBattleDataProvider : IBattleDataProvider
	{
		public ClanBattleDataProvider(evtedor.battle.Defs defs, evtedor.battle.InitState initState)
		{
			this.Defs = defs;
			this.InitState = initState;
		}

		public evtedor.battle.Defs Defs { get; private set; }
		public evtedor.battle.InitState InitState { get; private set; }
	}
}
