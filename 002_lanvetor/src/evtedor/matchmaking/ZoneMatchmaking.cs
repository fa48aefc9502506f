/*
 * Stores the storage, definition, player and context references passed to its constructor as
 * public fields, without reading anything from them.
 */
using evtedor.core;
using evtedor.modules;

namespace evtedor.matchmaking
{
	public class ZoneMatchmaking : haxe.lang.HxObject
	{
		public DataStorage storage;
		public DefStorage defs;
		public PlayerModule player;
		public Context context;

		public ZoneMatchmaking(DataStorage storage, DefStorage defs, PlayerModule player, Context context)
		{
			this.storage = storage;
			this.defs = defs;
			this.player = player;
			this.context = context;
		}
	}
}
