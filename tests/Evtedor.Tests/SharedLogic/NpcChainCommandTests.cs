using System;
using System.IO;
using evtedor;
using Xunit;
using Array = haxe.root.Array;
using Reflect = haxe.root.Reflect;
using Runtime = haxe.lang.Runtime;

namespace Evtedor.Tests
{
	/// <summary>
	/// The NPC chain's squad commands of the shared logic, run as the client runs them, on a new player's state and the
	/// definitions of the game server stand-in (its chain `bandits`, its squad 4, infantry at 2 bucks each).
	/// </summary>
	public class NpcChainCommandTests
	{
		[Fact]
		public void ADifficultyChangeRefundsTheTutorialSquadsUnitsNoMoreThanTheyCost()
		{
			string data = Path.Combine(AppContext.BaseDirectory, "GameServerData");
			object state = haxe.Json.parse(File.ReadAllText(Path.Combine(data, "state.json")));
			object self = Reflect.field(state, "self");
			Reflect.setField(self, "userId", "1");
			// A new player in its first tutorial stage, its name's.
			Reflect.setField(self, "tutorialStage", "enterName0");
			Context context = new Context(new CommandTests.Logger());
			context.init(state, context.getPatchedDefs(haxe.Json.parse(File.ReadAllText(Path.Combine(data, "defs.json"))), new string[0]), new Array());
			Func<int> bucks = () => Runtime.toInt(Reflect.field(Reflect.field(Reflect.field(Reflect.field(context.storage.data, "self"), "player"), "resources"), "bucks"));
			double now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			context.execute(context.getLastCommandId() + 1, now, "updateNpcChains", new Array());
			int before = bucks();

			// The tutorial's command with a count of its own, then the chain's difficulty changed, which refunds the squad's
			// units at their buy cost: the player's bucks stay as they were.
			context.execute(context.getLastCommandId() + 1, now, "setTutorialNpcChainSquadUnits", new Array(new object[] { "bandits", 4, 0, 1000, "infantry", false }));
			context.execute(context.getLastCommandId() + 1, now, "setUpChainEventDifficulty", new Array(new object[] { "bandits", "hard" }));
			Assert.Equal(before, bucks());
		}
	}
}
