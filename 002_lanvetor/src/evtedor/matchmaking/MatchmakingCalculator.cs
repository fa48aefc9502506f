/*
 * Stores the storage, definition, player and random service references it is given as public
 * fields, without reading anything from them.
 */
using evtedor.core;
using evtedor.modules;

namespace evtedor.matchmaking
{
	public class MatchmakingCalculator : haxe.lang.HxObject
	{
		public DataStorage storage;
		public DefStorage defs;
		public PlayerModule player;
		public RandomModule random;

		public MatchmakingCalculator(DataStorage storage, DefStorage defs, PlayerModule player, RandomModule random)
		{
			this.storage = storage;
			this.defs = defs;
			this.player = player;
			this.random = random;
		}
	}
}
