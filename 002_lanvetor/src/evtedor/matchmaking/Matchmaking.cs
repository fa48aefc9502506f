/*
 * Constructs the calculator, zone and mine matchmaking parts, giving each its own subset of the
 * shared storage, definition, player, random and context services.
 */
using evtedor.core;
using evtedor.modules;

namespace evtedor.matchmaking
{
	public class Matchmaking : haxe.lang.HxObject
	{
		public ZoneMatchmaking zone;
		public MineMatchmaking mine;
		public MatchmakingCalculator calculator;

		public Matchmaking(DataStorage storage, DefStorage defs, PlayerModule player, RandomModule random, Context context)
		{
			calculator = new MatchmakingCalculator(storage, defs, player, random);
			zone = new ZoneMatchmaking(storage, defs, player, context);
			mine = new MineMatchmaking(context);
		}
	}
}
