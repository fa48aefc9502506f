using System;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// The start as the Player runs it, shared by the tests of a class: the game server stand-in, a blank
	/// device pointed at it through the client's config override, the terms accepted on their screen and
	/// the loading tasks, up to the home base. A later start reloads the app as the client does.
	/// </summary>
	public class GameSession : IDisposable
	{
		public GameServer.GameServer Server { get; }

		public GameSession() : this(null)
		{
		}

		/// <summary>A start on a device whose config override holds these settings (JSON) besides the server's address.</summary>
		protected GameSession(string config)
		{
			Server = new GameServer.GameServer().Start();
			StartAndAcceptTerms(Server.BaseUrl, config, Server.ChatHost, Server.ChatPort);
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			PlayerLoop.RunFrames(30);
		}

		public static void StartAndAcceptTerms(string serverUrl, string config = null, string chatHost = null, int chatPort = 0)
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("evtedor-test-").FullName);
			if (config != null)
				File.WriteAllText(Path.Combine(Application.persistentDataPath, "config.json"), config);
			Player.StartScene.PointClientAt(serverUrl, chatHost, chatPort);
			PlayerLoop.StartScene = Player.StartScene.Build;
			if (UnityEngine.Object.FindObjectOfType<Core>() != null)
			{
				GameStateManager.ReloadApp("next test");
				PlayerLoop.Frame();
			}
			else
			{
				Player.StartScene.Build();
			}
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("TermsDialog(Clone)/_proceedButton") != null, 300));
			foreach (var toggle in new[] { "_termsToggleObject", "_privacyToggleObject", "_cookiesToggleObject", "_proceedButton" })
				Assert.StartsWith("clicked", Ui.Click("TermsDialog(Clone)/" + toggle));
		}

		/// <summary>A server on a copy of the stand-in's data whose definitions edit changes, and the start on it, up to the home base.</summary>
		public static GameServer.GameServer StartOnDefinitions(Func<string, string> edit)
		{
			var data = Directory.CreateTempSubdirectory("evtedor-test-data-").FullName;
			foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "GameServerData")))
				File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
			var defs = Path.Combine(data, "defs.json");
			File.WriteAllText(defs, edit(File.ReadAllText(defs)));
			var server = new GameServer.GameServer(data).Start();
			StartAndAcceptTerms(server.BaseUrl);
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			PlayerLoop.RunFrames(30);
			return server;
		}

		/// <summary>The headquarters' upgrade from its menu, sped up for premium currency.</summary>
		public void UpgradeHeadquarters()
		{
			Assert.StartsWith("clicked", Ui.Click("Location/headquarters-0"));
			Ui.Click("Button_Upgrade/_button");
			Assert.StartsWith("called", Send("UpgradeDialog(Clone)", "OnUpgradeClicked"));
			Ui.Click("Button_SpeedUp/_button");
			Assert.StartsWith("called", Send("SimpleDialog(Clone)", "OnOk"));
		}

		/// <summary>The battle started: the squad landed at x 2 (6: by an NPC base's headquarters), sped up, wins it.</summary>
		public static void WinTheBattle(int x = 6)
		{
			const string squadButton = "ScreenBattle(Clone)/_squadsContainer/_squadButtonPrefab(Clone)";
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find(squadButton) != null, 900));
			Ui.Click(squadButton);
			Assert.StartsWith("clicked", Ui.Click("Battle/Home(Clone)", new Vector3(x, 0, 2)));
			for (var i = 0; i < 2; i++)
			{
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerDown");
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerUp");
			}
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("BattleEndDialog(Clone)/_titleText") != null, 3000));
			PlayerLoop.RunFrames(30);
			Assert.Contains("BattleEndDialog(Clone)/_titleText \"battle_end_title_win\"", Ui.Describe());
		}

		/// <summary>The tester's clan state tools: the clan's state saved, changed by edit and loaded into the clan (its members get the change).</summary>
		public static void EditClanState(string clanId, Action<JsonNode> edit)
		{
			Assert.StartsWith("saved the state of the clan", Player.Editor.States("clan-save " + clanId + " edited"));
			var path = Path.Combine(Application.persistentDataPath, "StatesDev", "edited.json");
			var state = JsonNode.Parse(File.ReadAllText(path));
			edit(state);
			File.WriteAllText(path, state.ToJsonString());
			Assert.StartsWith("loaded the state", Player.Editor.States("clan-load " + clanId + " edited"));
		}

		/// <summary>The Player's `send`, then a few frames for what it opens.</summary>
		public string Send(string path, string method, string arguments = "")
		{
			var answer = Ui.Send(path, method, arguments);
			PlayerLoop.RunFrames(10);
			return answer;
		}

		public void Dispose()
		{
			End(Server);
		}

		/// <summary>A session's end: the app closed (OnApplicationQuit: its chat with it), then its server stopped.</summary>
		public static void End(GameServer.GameServer server)
		{
			PlayerLoop.Broadcast("OnApplicationQuit");
			server.Dispose();
		}
	}
}
