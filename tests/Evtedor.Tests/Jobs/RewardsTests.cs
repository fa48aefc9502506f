using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine.Host;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Evtedor.Tests
{
	/// <summary>Runs a class's jobs in the order of their names, where one builds on what another did.</summary>
	public class ByNameOrderer : ITestCaseOrderer
	{
		public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
		{
			return testCases.OrderBy(t => t.TestMethod.Method.Name);
		}
	}

	/// <summary>Missions and the task list, achievements, daily rewards: from the home base, in one session (the last loads a state, which starts the next).</summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.ByNameOrderer", "Evtedor.Tests")]
	public class RewardsTests : IClassFixture<GameSession>
	{
		private const string Mission = "ScreenMain(Clone)/_taskList/_missions/_container/_elementPrefab(Clone)";
		private readonly GameSession _game;

		public RewardsTests(GameSession game)
		{
			_game = game;
		}

		private JsonElement Self()
		{
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
		}

		[Fact]
		public void A_MissionQuestToOpenAChestIsCompletedAndItsRewardClaimed()
		{
			_game.Send("ScreenMain(Clone)", "OnTasksButtonClick");
			Assert.Contains(Mission + "/_descriptionText \"tap_to_start\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send(Mission, "ToggleHandler", "true"));
			Assert.Contains(Mission + "/_stageNameCounterText \"first_mission_name (1/1)\"", Ui.Describe());
			_game.Send(Mission, "ToggleHandler", "true");
			Assert.Contains("ScreenMain(Clone)/_taskList/_missions/_tooltip/_descriptionText \"open_chest_quest_long\"", Ui.Describe());
			_game.Send(Mission, "ToggleHandler", "false");
			_game.Send("ScreenLocal(Clone)/_freeDailyPanel/_chestItemPrefab(Clone)", "OnClick");
			// The quest done, the element offers its reward instead of showing it to come.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find(Mission + "/_reward/_resourceRewardCount") == null, 300));
			_game.Send("UiEffectModal(Clone)", "OnClick");
			_game.Send("UiEffectModal(Clone)", "OnClick");
			_game.Send(Mission, "TakeReward");
			Assert.Contains(Mission + "/_descriptionText \"wait_for_new_mission\"", Ui.Describe());
			Assert.Contains("ScreenMain(Clone)/_wood/_valueText \"1 700\"", Ui.Describe());
		}

		[Fact]
		public void B_AchievementReachedByTheOpenedChestIsClaimed()
		{
			const string item = "AchievementsDialog(Clone)/_achievementsList/_itemContainer/_itemPrefab(Clone)";
			_game.Send("ScreenLocal(Clone)", "OpenAchievementsButton");
			_game.Send("AchievementsDialog(Clone)", "OnAchievementsClicked");
			Assert.Contains(item + "/_completeText \"achievements_dialog_item_reward_ready\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send(item, "Click"));
			Assert.Contains(item + "/_takeRewardButton [button, disabled]", Ui.Describe());
			Assert.Contains(item + "/_realCountText \"20\"", Ui.Describe());
			Assert.Contains("ScreenMain(Clone)/_real/_valueText \"105\"", Ui.Describe());
		}

		[Fact]
		public void C_TodaysDailyRewardIsClaimedAndTomorrowsWaits()
		{
			_game.Send("ScreenMain(Clone)", "CloseTasks");
			_game.Send("ScreenMain(Clone)", "OnTasksButtonClick");
			Ui.Click("_taskList/_dailyRewards/_toggle");
			_game.Send("_taskList/_dailyRewards", "ToogleHandler");
			Assert.Contains("DailyRewardDialog(Clone)/_rowsContainer/_rowPrefab(Clone)/_commonItemPrefab(Clone)/_claimText \"Day 1\"", Ui.Describe());
			_game.Send("DailyRewardDialog(Clone)/_rowsContainer/_rowPrefab(Clone)/_commonItemPrefab(Clone)", "OnClick");
			var shown = Ui.Describe();
			Assert.Contains("ScreenMain(Clone)/_taskList/_dailyRewards/_titleText \"Day 2\"", shown);
			Assert.Contains("ScreenMain(Clone)/_taskList/_dailyRewards/_countdownText \"Next in ", shown);
			Assert.Contains("ScreenMain(Clone)/_real/_valueText \"110\"", shown);
		}

		[Fact]
		public void D_TomorrowsDailyRewardTappedTodayShowsItsCountdownAndClaimsNothing()
		{
			_game.Send("DailyRewardDialog(Clone)", "Close");
			Ui.Click("_taskList/_dailyRewards/_toggle");
			_game.Send("_taskList/_dailyRewards", "ToogleHandler");
			Assert.Null(Ui.Find("DailyRewardDialog(Clone)"));
			Assert.Contains("ScreenMain(Clone)/_taskList/_dailyRewards/_countdownText \"Next in ", Ui.Describe());
			// The day's claim reaches the server with the next batch; only day 1 is claimed there.
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("dailyRewardsChainData").GetProperty("claimedIds").GetArrayLength() > 0, 600));
			Assert.Equal(new[] { 1 }, Self().GetProperty("dailyRewardsChainData").GetProperty("claimedIds").EnumerateArray().Select(e => e.GetInt32()));
		}

		[Fact]
		public void E_FreePanelHiddenDuringTheTutorialComesBackWithWhatIsLeftAfterIt()
		{
			// The free chest and days 1 and 2 waiting (the global map's stage done): loaded, the next session starts the name tutorial.
			Assert.StartsWith("saved the state of ", Player.Editor.States("save days"));
			var path = Path.Combine(UnityEngine.Application.persistentDataPath, "StatesDev", "days.json");
			var state = JsonNode.Parse(File.ReadAllText(path));
			state["self"]["freeChest"]["regular"]["time"] = 0;
			state["self"]["dailyRewardsChainData"]["streakCount"] = 2;
			state["self"]["dailyRewardsChainData"]["claimedIds"] = new JsonArray();
			state["self"]["tutorialStagesDone"]["openGlobalMap0"] = true;
			File.WriteAllText(path, state.ToJsonString());
			Assert.EndsWith("the game starts again", Player.Editor.States("load days"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState != GameState.Location, 100));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("tutorial_enter_name_hello"), 3000));
			// Day 1 claimed while the tutorial runs: the panel hides.
			ClaimDay(1);
			Assert.DoesNotContain("_freeDailyPanel/_chestItemPrefab(Clone)", Ui.Describe());
			Ui.Tap();
			PlayerLoop.RunFrames(10);
			Ui.Type("NameDialog(Clone)/_nameField", "Rex");
			_game.Send("NameDialog(Clone)", "OnChanged");
			_game.Send("NameDialog(Clone)", "OnDoneClicked");
			Assert.True(PlayerLoop.RunUntil(() => _game.Server.StateJson().Contains("\"enterName0\":true"), 900));
			// Day 2 claimed once the name ended the tutorial: the panel shows again with the free chest left.
			ClaimDay(2);
			Assert.Contains("ScreenLocal(Clone)/_freeDailyPanel/_chestItemPrefab(Clone)/_claimText \"Free chest\"", Ui.Describe());
		}

		private void ClaimDay(int day)
		{
			_game.Send("_taskList/_dailyRewards", "GoToDailyRewardDialog");
			_game.Send("DailyRewardDialog(Clone)/_rowsContainer/_rowPrefab(Clone)/_commonItemPrefab(Clone)#" + day, "OnClick");
			_game.Send("DailyRewardDialog(Clone)", "Close");
		}
	}
	/// <summary>A start from a link of a campaign with a gift (the Facebook stand-in's app link), and the
	/// free chest: what a chest gives shows and the state holds it.</summary>
	public class LinkedSession : IDisposable
	{
		public const string GiftLink = "https://evtedor.example/open?dlcampaign=welcome_gift";
		public GameSession Game { get; }

		public LinkedSession()
		{
			Environment.SetEnvironmentVariable("EVTEDOR_FB_APP_LINK", GiftLink);
			try
			{
				Game = new GameSession();
			}
			finally
			{
				Environment.SetEnvironmentVariable("EVTEDOR_FB_APP_LINK", null);
			}
		}

		/// <summary>The client keeps the links it was opened from for the rest of the process (AppLinkService's
		/// static store, replayed on a reload); the starts of later tests are not opened from this one.</summary>
		public void Dispose()
		{
			Game.Dispose();
			ForgetLinks();
		}

		internal static void ForgetLinks()
		{
			var links = typeof(Core).Assembly.GetType("Evtedor.Services.ModelServices.AppLinks.AppLinkService")
				.GetField("_links", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			((System.Collections.IList) links).Clear();
		}
	}

	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.ByNameOrderer", "Evtedor.Tests")]
	public class GiftAndChestTests : IClassFixture<LinkedSession>
	{
		private const string Card = "FolderMedal(Clone)/_containers0/BoostHeroCard(Clone)/_name \"MEDAL_NAME\"";
		private readonly GameSession _game;

		public GiftAndChestTests(LinkedSession session)
		{
			_game = session.Game;
		}

		private int Medals()
		{
			var self = JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
			return self.TryGetProperty("heroBoostConsumables", out var consumables) && consumables.TryGetProperty("medal", out var medals) ? medals.GetInt32() : 0;
		}

		[Fact]
		public void A_GiftOfTheCampaignLinkIsTakenAndItsChestOpened()
		{
			Assert.Contains("StaticCanvas/GiftDialog(Clone)/_description \"welcome_gift_text\"", Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("GiftDialog(Clone)/_okButton"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains(Card), 300));
			Assert.Null(Ui.Find("GiftDialog(Clone)"));
			var self = JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
			Assert.False(self.GetProperty("gifts").TryGetProperty("welcome_gift", out _));
			Assert.InRange(Medals(), 1, 2);
			CloseChest();
		}

		[Fact]
		public void B_FreeChestIsOpenedAndWhatCameOutShowsAndStays()
		{
			var before = Medals();
			Assert.Contains("ScreenLocal(Clone)/_freeDailyPanel/_chestItemPrefab(Clone)/_claimText \"Free chest\"", Ui.Describe());
			_game.Send("ScreenLocal(Clone)/_freeDailyPanel/_chestItemPrefab(Clone)", "OnClick");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains(Card), 300));
			Assert.DoesNotContain("\"Free chest\"", Ui.Describe());
			Assert.InRange(Medals() - before, 1, 2);
			CloseChest();
			Assert.DoesNotContain(Card, Ui.Describe());
		}

		[Fact]
		public void C_AGiftOfMedalsShowsWithoutAnErrorAndIsTaken()
		{
			Environment.SetEnvironmentVariable("EVTEDOR_FB_APP_LINK", LinkedSession.GiftLink);
			GameServer.GameServer server;
			try
			{
				server = GameSession.StartOnDefinitions(defs => defs.Replace("\"locale\": \"welcome_gift_text\",\n\t\t\t\"chests\": {\n\t\t\t\t\"free_chest\": 1",
					"\"locale\": \"welcome_gift_text\",\n\t\t\t\"consumables\": {\n\t\t\t\t\"medal\": 2"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("EVTEDOR_FB_APP_LINK", null);
			}
			try
			{
				Assert.Contains("StaticCanvas/GiftDialog(Clone)/_description \"welcome_gift_text\"", Ui.Describe());
				// The gift's dialog let the start end: no session error reported.
				Assert.DoesNotContain(server.Stats, e => e.Contains("sessionError"));
				Assert.StartsWith("clicked", Ui.Click("GiftDialog(Clone)/_okButton"));
				Assert.True(PlayerLoop.RunUntil(() => server.StateJson().Contains("\"heroBoostConsumables\":{\"medal\":2}"), 900));
			}
			finally
			{
				GameSession.End(server);
			}
		}

		/// <summary>The first tap ends the opening's animation, the second closes what came out.</summary>
		private void CloseChest()
		{
			_game.Send("UiEffectModal(Clone)", "OnClick");
			_game.Send("UiEffectModal(Clone)", "OnClick");
		}
	}
}
