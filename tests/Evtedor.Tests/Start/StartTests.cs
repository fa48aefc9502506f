using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	[CollectionDefinition("start", DisableParallelization = true)]
	public class StartCollection
	{
	}

	/// <summary>
	/// The start as the Player runs it: the scene with Core, the client pointed at the game server
	/// stand-in through its config override, the terms accepted on their own screen, then the
	/// loading tasks. Each test starts on a blank device; a later one reloads the app as the client does.
	/// </summary>
	[Collection("start")]
	public class StartTests
	{
		[Fact]
		public void StartReachesTheHomeBaseWithTheResourcesOfTheWorldState()
		{
			using (var server = new GameServer.GameServer().Start())
			{
				GameSession.StartAndAcceptTerms(server.BaseUrl);
				Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
				PlayerLoop.RunFrames(30);
				var shown = Ui.Describe();
				Assert.Contains("StaticCanvas/ScreenLocal(Clone)", shown);
				Assert.Contains("StaticCanvas/ScreenMain(Clone)/_wood/_valueText \"1 500\"", shown);
				Assert.Contains("StaticCanvas/ScreenMain(Clone)/_iron/_valueText \"500\"", shown);
			}
		}

		[Fact]
		public void ServerNotAnsweringEndsInTheReloadDialogWithTheStatusTasksCode()
		{
			string closedUrl;
			using (var server = new GameServer.GameServer().Start())
				closedUrl = server.BaseUrl;
			GameSession.StartAndAcceptTerms(closedUrl);
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("TopCanvas/SimpleDialog(Clone)") != null, 3000));
			Assert.Contains("TopCanvas/SimpleDialog(Clone)/_commonBlock/_label \"Something went wrong. Error code: 110000-GS\"", Ui.Describe());
			Assert.NotEqual(GameState.Location, GameStateManager.GameState);
		}
	}
}
