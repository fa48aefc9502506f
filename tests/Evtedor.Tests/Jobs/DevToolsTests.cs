/*
 * Drives the game's developer and tester helpers on a device whose config override turns on
 * isTester and showDebugInfo. These are the debug charts, the test window, touch drawing, the
 * editor's state tools, the chat tester and other editor helpers. Editor calls return text that
 * the tests assert on, while saved states are read and edited as files under StatesDev in the
 * persistent data path. Chat traffic is checked through the Unity log, with a listener added and
 * removed around each use. The tests share one TesterSession and run in declared order, and the
 * last one switches to a second device and back.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Elravan.Common;
using JsonFx.Json;
using Player;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>A tester's device: isTester and showDebugInfo set in the config override.</summary>
	public class TesterSession : GameSession
	{
		/// <summary>
		/// Passes the config override to GameSession, so every test of DevToolsTests runs as a
		/// tester.
		/// </summary>
		public TesterSession() : base("{\"isTester\":true,\"showDebugInfo\":true}")
		{
		}
	}

	/// <summary>The developers' and testers' tools: in the game, the editor's state tools over the admin routes, the other helpers.</summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.WrittenOrder", "Evtedor.Tests")]
	public class DevToolsTests : IClassFixture<TesterSession>
	{
		private readonly TesterSession _game;

		public DevToolsTests(TesterSession game)
		{
			_game = game;
		}

		[Fact]
		public void ATesterSeesTheDebugChartsTheTestWindowAndTheTouches()
		{
			// With showDebugInfo, the FPS chart is drawn as a label.
			Assert.Contains("DebugCharts(Clone)/_fpsChart [gui label] \": 30.00\"", Ui.Describe());
			_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
			// The click answers with the full path under StaticCanvas.
			Assert.Equal("clicked StaticCanvas/OptionsDialog(Clone)/_testButton", Ui.Click("OptionsDialog(Clone)/_testButton"));
			PlayerLoop.RunFrames(5);
			Assert.NotNull(Ui.Find("TestsView(Clone)"));
			_game.Send("TestsView(Clone)", "Close");
			Assert.StartsWith("called OptionsDialog.OnClose()", _game.Send("OptionsDialog(Clone)", "OnClose"));

			Editor.Add("DrawTouches");
			Ui.Touch(new Vector2(100, 200));
			PlayerLoop.RunFrames(3);
			// With DrawTouches added, a touch at (100, 200) is drawn as a cross from (90,190) to
			// (110,210) and from (90,210) to (110,190), 10 pixels each way.
			Assert.Contains("DebugDrawer [gui lines] \"2: (90,190)-(110,210) (90,210)-(110,190)\"", Ui.Describe());
			// Releases the touch, so later tests see none.
			Ui.Touch(null);
		}

		[Fact]
		public void TheStateToolsSaveLoadAndLinkPlayersStates()
		{
			Assert.StartsWith("saved the state of ", Editor.States("save me"));
			// Developers' states edited from the saved one: more wood; one cell open on the global map.
			var path = Path.Combine(Application.persistentDataPath, "StatesDev");
			var saved = File.ReadAllText(Path.Combine(path, "me.json"));
			// The replace matches the saved file's exact layout, "wood": 1500 with a space. Any
			// other layout leaves the file unchanged, and the 4 000 check then fails.
			File.WriteAllText(Path.Combine(path, "rich.json"), saved.Replace("\"wood\": 1500", "\"wood\": 4000"));
			// The new cell is put first in openCells and followed by a comma, so the saved object
			// must already hold a cell for the file to stay valid JSON.
			File.WriteAllText(Path.Combine(path, "explorer.json"), saved.Replace("\"openCells\": {", "\"openCells\": {\"c1\": {\"cellId\": \"c1\", \"npcMapId\": \"npc1\"}, "));

			Assert.EndsWith("the game starts again", Editor.States("load rich"));
			// Waiting to leave Location first keeps the next wait from passing on the state from
			// before the reload.
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState != GameState.Location, 100));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && Ui.Find("ScreenMain(Clone)/_wood") != null, 3000));
			PlayerLoop.RunFrames(30);
			// The loaded 4000 wood is shown as 4 000.
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_wood/_valueText \"4 000\"", Ui.Describe());

			Assert.Equal("loaded the state explorer into friend", Editor.States("load explorer friend"));
			Assert.StartsWith("the open cells of friend lead to the base of ", Editor.States("link friend"));
			// After the link, friend's open cell c1 leads to player 1's home base, as the server's
			// state for player 2 shows.
			Assert.Contains("\"c1\":{\"cellId\":\"c1\",\"playerMapId\":\"home1\",\"playerId\":\"1\"}", _game.Server.StateJson("2"));

			// A clan the server does not hold takes no state: none of it to save.
			Editor.States("clan-load 7 rich");
			Assert.Equal("no state of the clan 7", Editor.States("clan-save 7 clan7"));
		}

		[Fact]
		public void LoadingAStateByANameNeverSavedIsRefused()
		{
			Assert.Equal("Cant find state with name nothing", Editor.States("load nothing"));
			// A refused load does not restart the game.
			Assert.Equal(GameState.Location, GameStateManager.GameState);
		}

		[Fact]
		public void TheChatTestersMessageComesBack()
		{
			// The editor's user gives the tester this device's user and current session (PlayerPrefs: sessionInfo).
			var session = JsonReader.Deserialize<UncaughtExceptionManager.SessionInfo>(PlayerPrefs.GetString("sessionInfo"));
			var said = new ConcurrentQueue<string>();
			Application.LogCallback listen = (message, stack, type) => said.Enqueue(message);
			Application.logMessageReceived += listen;
			try
			{
				Editor.Add("ChatTester");
				// Two frames let the added helper start before its fields are set.
				PlayerLoop.RunFrames(2);
				Assert.StartsWith("set ChatTester.UserId", Editor.Set("ChatTester UserId " + session.UserId));
				Assert.StartsWith("set ChatTester.AuthKey", Editor.Set("ChatTester AuthKey " + session.SessionId));
				Assert.Equal("pressed ChatTester/Connect", Ui.Click("ChatTester/Connect"));
				// The chat's authComplete reply reaches the log.
				Assert.True(PlayerLoop.RunUntil(() => said.Any(l => l.Contains("{\"type\":\"authComplete\"}")), 300));
				Assert.Equal("pressed ChatTester/Send", Ui.Click("ChatTester/Send"));
				// The sent text comes back on the Country channel with this device's user id.
				Assert.True(PlayerLoop.RunUntil(() => said.Any(l => l.Contains("\"channel\":\"Country\",\"message\":") && l.Contains("\"text\":\"test msg\",\"userId\":\"" + session.UserId + "\"")), 300));
				Assert.Equal("pressed ChatTester/Disconnect", Ui.Click("ChatTester/Disconnect"));
				PlayerLoop.RunFrames(2);
			}
			finally
			{
				Application.logMessageReceived -= listen;
				// The helper is destroyed even on failure, so it does not stay in the scene for
				// later tests.
				Object.Destroy(Ui.Find("ChatTester"));
			}
		}

		[Fact]
		public void TheOtherHelpersRunFromTheEditor()
		{
			Editor.Add("LocaleReverseUpdater");
			// Touches the screen's centre; the LocaleView box over the wood value then shows
			// "???".
			Ui.Touch(new Vector2(Screen.width / 2f, Screen.height / 2f));
			PlayerLoop.RunFrames(3);
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_wood/_valueText/LocaleView [gui box] \"???\"", Ui.Describe());
			Ui.Touch(null);
			Object.Destroy(Ui.Find("LocaleReverseUpdater"));

			Assert.Equal("started TestScenario", Editor.Scenario("TestScenario"));
			PlayerLoop.RunFrames(5);
			_game.Send("SimpleDialog(Clone)", "OnYes");
			_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
			// The scenario answers the opening of the options with its own dialog.
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_commonBlock/_label \"Why opened OPTIONS?\"", Ui.Describe());
			_game.Send("SimpleDialog(Clone)", "OnNo");
			_game.Send("OptionsDialog(Clone)", "OnClose");

			Editor.Add("UnityLoaderTest");
			PlayerLoop.RunFrames(2);
			// The loader test fetches cdn/test.jpg from the server, and its label then reads "1".
			Assert.StartsWith("set UnityLoaderTest.Url", Editor.Set("UnityLoaderTest Url " + _game.Server.BaseUrl + "cdn/test.jpg"));
			Assert.Equal("pressed UnityLoaderTest/Unity", Ui.Click("UnityLoaderTest/Unity"));
			PlayerLoop.RunFrames(10);
			Assert.Contains("UnityLoaderTest [gui label] \"1\"", Ui.Describe());
			Object.Destroy(Ui.Find("UnityLoaderTest"));
		}

		[Fact]
		public void EachDevicesStateToolsSaveItsOwnPlayer()
		{
			// A second device (a player of its own), then the first again: each saves its own player's state.
			var first = Application.persistentDataPath;
			GameSession.StartAndAcceptTerms(_game.Server.BaseUrl, "{\"isTester\":true,\"showDebugInfo\":true}");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			var second = SavedUser();
			// On the second device, the state tool saves the second device's player.
			Assert.Equal(DeviceUser(), second);
			// Pointing the data path back at the first device before the restart makes the client
			// start on it.
			System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", first);
			Assert.Equal("the app starts again", StartScene.Restart());
			// The wait ends once the restarted client is signed in as a user other than the second
			// one.
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && DeviceUser() != second, 3000));
			Assert.Equal(DeviceUser(), SavedUser());
		}

		private static string DeviceUser()
		{
			// The user id stored in authData for the device's current sign-in.
			return JsonReader.Deserialize<Elravan.Auth.AuthData>(PlayerPrefs.GetString("authData")).UserId;
		}

		/// <summary>`states save mine` on this device: the user whose state it saved.</summary>
		private static string SavedUser()
		{
			Assert.StartsWith("saved the state of ", Editor.States("save mine"));
			// Reads self.userId from the file the save just wrote.
			return System.Text.Json.JsonDocument.Parse(File.ReadAllText(Path.Combine(Application.persistentDataPath, "StatesDev", "mine.json")))
				.RootElement.GetProperty("self").GetProperty("userId").GetString();
		}
	}
}
