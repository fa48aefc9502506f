// Stand-in for the game server's part in chests, missions and achievements: the server commands
// (route `execute`) whose outcome only the server may draw. Opening a chest draws its rewards with the
// shared logic (ChestsModule.openChest) on the server's state; what the opening counts for (quests of
// missions, achievements) follows as after a client's command (Commands.doExecute). The answer holds the
// command's result and the changes it made, which the client applies to its own state.
using System.Collections.Specialized;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The answer to a server command of this area, null for another command.</summary>
		private string RewardsCommand(User user, NameValueCollection f)
		{
			var context = user.Context;
			var args = (haxe.root.Array) haxe.Json.parse(f["args"] ?? "[]");
			double time = long.Parse(f["commandTime"] ?? "0");
			object result;
			try
			{
				switch (f["name"])
				{
					case "openChest":
						result = context.modules.chests.openChest(haxe.lang.Runtime.toString(args.__get(0)), time);
						break;
					default:
						return null;
				}
				context.modules.achievements.processAchievements(time);
				context.modules.missions.processMissions(time);
			}
			catch (System.Exception e)
			{
				context.transaction.rollback();
				return Error("CommonError", f["name"] + ": " + e.Message);
			}
			finally
			{
				context.modules.commandEvents.events = new haxe.root.Array(new object[0]);
			}
			return "{\"result\":" + haxe.Json.stringify(result) + ",\"changes\":[" + haxe.Json.stringify(RawChanges(context.transaction.commit())) + "]}";
		}

		/// <summary>The changes in the form the client applies (Context.applyChanges): ["set", path, value], ["delete", path].</summary>
		private static haxe.root.Array RawChanges(haxe.root.Array changes)
		{
			var raw = new haxe.root.Array(new object[0]);
			for (int i = 0; i < changes.length; i++)
			{
				if (changes.__get(i) is evtedor.core.Change_Set set)
					raw.push(new haxe.root.Array(new object[] { "set", set.path, set.newValue }));
				else if (changes.__get(i) is evtedor.core.Change_Delete delete)
					raw.push(new haxe.root.Array(new object[] { "delete", delete.path }));
			}
			return raw;
		}
	}
}
