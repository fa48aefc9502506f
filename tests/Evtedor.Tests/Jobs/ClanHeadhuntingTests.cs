using System;
using System.Text.Json;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// Clan headhunting, from the home base: the player's squad hired and its clan (Wolves) made before the event
	/// of the definitions (clanHeadhunting.startTime, set a few seconds ahead of the start), which starts while
	/// the tests wait: the clan's group is made (GetHhStatus, updateClanHeadhunting) and the board shows its bases.
	/// The event's one day is shortened (resetDuration) so that the last test waits little for its end and its final reward.
	/// The tests run in the order written: each goes on from the event the one before left.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.InOrderWritten", "Evtedor.Tests")]
	public class ClanHeadhuntingTests : IClassFixture<ClanHeadhuntingTests.Session>
	{
		private const string Board = "ClanHeadhuntingInfoDialog(Clone)/_clanHuntingBoardContent/_scroller/content/ClanHhNpcItem(Clone)";

		/// <summary>The start with the event a few seconds ahead, the squad hired, the clan made, the event started.</summary>
		public class Session : IDisposable
		{
			public GameServer.GameServer Server { get; }

			public Session()
			{
				var start = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 30000; // the start and the clan made in it, on a slow machine too
				Server = GameSession.StartOnDefinitions(text =>
				{
					var at = text.IndexOf("\"startTime\": 0", text.IndexOf("\"clanHeadhunting\"", StringComparison.Ordinal), StringComparison.Ordinal);
					text = text.Substring(0, at) + "\"startTime\": " + start + text.Substring(at + "\"startTime\": 0".Length);
					// The event's one day shortened (75 s, the tests before the final reward fit in it on a slow machine too): its end is waited for.
					at = text.IndexOf("\"resetDuration\": 120000", at, StringComparison.Ordinal);
					return text.Substring(0, at) + "\"resetDuration\": 75000" + text.Substring(at + "\"resetDuration\": 120000".Length);
				});

				Send("ScreenLocal(Clone)", "GotoFight");
				Send("ScreenGlobal(Clone)/_trainSquadsMenu", "OnStrengthenSquads");
				Send("StrengthenSquadsDialog(Clone)", "OnHireButtonClicked");
				Send("ScreenGlobal(Clone)", "GotoHome");
				Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && Ui.Find("ScreenLocal(Clone)") != null, 600));
				Send("ScreenLocal(Clone)", "OpenClanButton");
				Ui.Click("ClanDialog(Clone)/_tabsManager/Alliance/_button");
				PlayerLoop.RunFrames(5);
				Ui.Type("_editClanPrefab(Clone)/_nameField/_field", "Wolves");
				Send("_editClanPrefab(Clone)", "OnUpdateClicked");
				Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("ClanInfoDialog(Clone)/_title \"WOLVES\""), 300));
				Assert.True(start > DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), "the clan is made before the event");
				// The event starts: the client's check of the matching finds it over and the server makes the clan's group.
				Assert.True(PlayerLoop.RunUntil(() => Clan.TryGetProperty("rivalGroupId", out _), 2400));
				// The squad trained (its training time run out), on the server too.
				Assert.True(PlayerLoop.RunUntil(() => JsonDocument.Parse(Server.StateJson()).RootElement.GetProperty("self").GetProperty("squads").GetProperty("4").GetProperty("units") is var units
					&& units.GetProperty("count").GetInt32() > 0 && !units.TryGetProperty("trainingCount", out _), 900));
			}

			public JsonElement Clan
			{
				get { return JsonDocument.Parse(Server.ClanJson("clan1")).RootElement.GetProperty("clanHeadhunting"); }
			}

			public string Send(string path, string method)
			{
				var answer = Ui.Send(path, method);
				PlayerLoop.RunFrames(10);
				return answer;
			}

			public void Dispose()
			{
				GameSession.End(Server);
			}
		}

		private readonly Session _game;

		public ClanHeadhuntingTests(Session game)
		{
			_game = game;
		}

		private static bool Shows(string text)
		{
			return Ui.Describe().Contains(text);
		}

		/// <summary>The clan's info on its headhunting tab: the board.</summary>
		private void OpenBoard()
		{
			Assert.StartsWith("called", _game.Send(GameStateManager.GameState == GameState.OurCarrier ? "ScreenCarrier(Clone)" : "ScreenLocal(Clone)",
				GameStateManager.GameState == GameState.OurCarrier ? "OnClansClicked" : "OpenClanButton"));
			Assert.StartsWith("clicked", Ui.Click("ClanInfoDialog(Clone)/_tabsManager/ClanHeadhanting/_button"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find(Board) != null, 300));
		}

		/// <summary>Taps the object once it can be tapped (the buttons wait while a server command is under way).</summary>
		private static void Tap(string path)
		{
			var answer = "";
			Assert.True(PlayerLoop.RunUntil(() => (answer = Ui.Click(path)).StartsWith("clicked"), 300), answer);
			PlayerLoop.RunFrames(5);
		}

		private string Base(int index, string field)
		{
			return _game.Clan.GetProperty("bases")[index].GetProperty(field).GetString();
		}

		[Fact]
		public void TheBoardShowsTheBasesOfTheEvent()
		{
			OpenBoard();
			var shown = Ui.Describe();
			Assert.Contains(Board + "/_name \"Bandit Camp\"", shown);
			Assert.Contains(Board + "/_points \"20\"", shown);
			Assert.Contains(Board + "/_name \"Bandit Fort\"", shown);
			Assert.Contains(Board + "/_points \"10\"", shown);
			Assert.Contains("_clanHuntingBoardContent/_attempts \"clan_hh_attempts_count 1/1\"", shown);
		}

		[Fact]
		public void AResetWithoutTheClansCarrierIsRefused()
		{
			Assert.StartsWith("clicked", Ui.Click(Board + "/_resetBtn#2"));
			PlayerLoop.RunFrames(5);
			Assert.Contains("ScreenMessage(Clone)/_alert \"clan_hh_bese_not_builded\"", Ui.Describe());
			Assert.Equal("active", Base(1, "status"));
		}

		[Fact]
		public void AWonBaseBringsItsPointsToTheMemberAndTheClan()
		{
			Assert.StartsWith("clicked", Ui.Click(Board + "/_attackBtn"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenPreview(Clone)/_attackButton") != null, 600));
			PlayerLoop.RunFrames(30);
			Assert.StartsWith("clicked", Ui.Click("ScreenPreview(Clone)/_attackButton"));
			GameSession.WinTheBattle();

			var shown = Ui.Describe();
			Assert.Contains("_ratingItemPrefab(Clone)/_value \"+20\"", shown);
			Assert.Equal(20, _game.Clan.GetProperty("points").GetInt32());
			Assert.Equal(20, _game.Clan.GetProperty("members").GetProperty("1").GetProperty("points").GetInt32());
			Assert.Equal(0, _game.Clan.GetProperty("members").GetProperty("1").GetProperty("attacksCount").GetInt32());
			Assert.Equal("excluded", Base(0, "status"));
			_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && Ui.Find("ScreenLocal(Clone)") != null, 600));
		}

		[Fact]
		public void ABaseIsResetForAnotherOpponentAndItsSearchSpedUp()
		{
			// The clan's carrier, bought from its bank (the player's bucks gone, the premium currency pays them).
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenClanButton"));
			Assert.StartsWith("called", _game.Send("_clanInfoPrefab(Clone)", "OnGotoClicked"));
			Ui.Type("RestoreCarrierDialog(Clone)/_inputField/_field", "10");
			Assert.StartsWith("called", _game.Send("RestoreCarrierDialog(Clone)", "OnContributeClicked"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("RestoreCarrierDialog(Clone)/_remain \"0\""), 300));
			Assert.StartsWith("called", _game.Send("RestoreCarrierDialog(Clone)", "OnBuyCarrierClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurCarrier && Ui.Find("ScreenCarrier(Clone)") != null, 600));

			OpenBoard();
			Assert.StartsWith("clicked", Ui.Click(Board + "/_resetBtn#2"));
			PlayerLoop.RunFrames(5);
			Assert.Contains("SimpleDialog(Clone)/_commonBlock/_label \"clan_hh_ammo_spend_warning 00:30\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.True(PlayerLoop.RunUntil(() => Base(1, "status") == "searching", 300));
			Assert.True(PlayerLoop.RunUntil(() => Shows(Board + "/_timer/_valueLabel \"00:2"), 300));

			Tap(Board + "/_speedupBtn#2");
			Assert.True(PlayerLoop.RunUntil(() => Base(1, "status") == "active", 300));
			// The next opponent is a base the clan has not beaten: Bandit Camp was won, Bandit Fort comes again.
			Assert.Equal("npc_fort", Base(1, "id"));
			Assert.True(PlayerLoop.RunUntil(() => Shows(Board + "/_name \"Bandit Camp\"") && Shows(Board + "/_name \"Bandit Fort\""), 300));
		}

		[Fact]
		public void TheChestOfAMilestoneReachedIsCollected()
		{
			Tap("ClanHeadhuntingInfoDialog(Clone)/_competitionBtn");
			Tap("UserMilestoneView(Clone)/_chestButton");
			Assert.True(PlayerLoop.RunUntil(() => Shows("_tooltip/_lastRewardItemContainer/_rewardItemPrefab(Clone)/_countText \"100\""), 300));
			Assert.Contains("MilestoneInfoView(Clone)/_tooltip/_pointsText \"10\"", Ui.Describe());
			var wood = JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self").GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32();

			Tap("MilestoneInfoView(Clone)/_tooltip/_collectBtn");
			Assert.True(PlayerLoop.RunUntil(() => _game.Clan.GetProperty("members").GetProperty("1").GetProperty("receivedRewardIdxs").GetArrayLength() == 1, 300));
			Assert.Equal(wood + 100, JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self").GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32());
		}

		[Fact]
		public void TheEventOverItsFinalRewardsStatueIsPlacedOnTheHomeBase()
		{
			// The event ends: the client's update after it (updateClanHeadhunting) has the clan's result, its place's reward.
			var wood = JsonDocument.Parse(_game.Server.ClanJson("clan1")).RootElement.GetProperty("resources").TryGetProperty("wood", out var held) ? held.GetInt32() : 0;
			Assert.True(PlayerLoop.RunUntil(() => _game.Clan.TryGetProperty("result", out _), 9000));
			Assert.Equal(0, _game.Clan.GetProperty("result").GetProperty("place").GetInt32());
			Assert.Equal(wood + 300, JsonDocument.Parse(_game.Server.ClanJson("clan1")).RootElement.GetProperty("resources").GetProperty("wood").GetInt32());

			// Home from the carrier: the main screen's final reward.
			Assert.StartsWith("called", _game.Send("ScreenCarrier(Clone)", "OnGotoMapClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && Ui.Find("ScreenMain(Clone)/_headhuntingFinalReward") != null, 600), Ui.Describe());
			Assert.StartsWith("called", _game.Send("ScreenMain(Clone)", "OnHeadhuntingFinalRewardPressed"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("FinalRewardDialog(Clone)/_stateText \"Your clan took place 1. Take its reward.\""), 100), Ui.Describe());
			Tap("FinalRewardDialogItem(Clone)/_takeRewardButton");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("MapItemBase(Clone)") != null, 300), Ui.Describe());
			Tap("MapItemBase(Clone)");
			Tap("Button_Accept/_button");
			Assert.True(PlayerLoop.RunUntil(() => _game.Clan.GetProperty("members").GetProperty("1").TryGetProperty("finalRewardCollected", out _), 300), Ui.Describe());
			Assert.Contains(JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("map").GetProperty("items").EnumerateObject(),
				item => item.Value.GetProperty("defId").GetString() == "statueGold" && item.Value.GetProperty("state").GetProperty("stateId").GetString() == "idle");
			Assert.True(PlayerLoop.RunUntil(() => Shows("Location/statueGold-"), 300));
		}
	}
}
