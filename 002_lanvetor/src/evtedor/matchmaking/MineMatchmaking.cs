/*
 * Keeps the context reference passed to its constructor in a public field.
 */
using evtedor.core;
using evtedor.modules;

namespace evtedor.matchmaking
{
	public class MineMatchmaking : haxe.lang.HxObject
	{
		public Context context;

		public MineMatchmaking(Context context)
		{
			this.context = context;
		}
	}
}
