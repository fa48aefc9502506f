using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Evtedor.Tests
{
	/// <summary>
	/// Rewarded video (the sporting boat, the shop's video offer, a building's speed-up, a won battle's
	/// bonus), the home screen's offerwall and the wheel lottery (the hero screen's and the black market's
	/// openers), from the home base, with the definitions' providers (IronSource's). The tests run in the
	/// order written: the second one asks for a video once the first has used the day's; the hero screen's
	/// opener builds the black market; the wheel spins the boat's tokens and its reset runs short of those left.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.InOrderWritten", "Evtedor.Tests")]
	public class AdsLotteryTests : IClassFixture<GameSession>
	{
		private readonly GameSession _game;

		public AdsLotteryTests(GameSession game)
		{
			_game = game;
		}

		[Fact]
		public void TheSportingBoatsVideoGivesThePrizeTheServerDrew()
		{
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("Location/Home(Clone)/SportingBoat") != null, 100));
			Assert.StartsWith("clicked", Ui.Click("Location/Home(Clone)/SportingBoat"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("VideoOfferDialog(Clone)/_rewardsContainer/_prizePrefab(Clone)/_countText") != null, 200));
			var prize = Regex.Match(Ui.Describe(), "_rewardsContainer/_prizePrefab\\(Clone\\)/_countText \"(\\d)\"").Groups[1].Value;
			Assert.StartsWith("called", _game.Send("VideoOfferDialog(Clone)", "OnPlay"));
			// IronSource's stand-in plays the video to its end; the server credits it in the answer to the next batch.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("VideoOfferDialog(Clone)/_rewardsTakenContainer/_prizePrefab(Clone)/_countText") != null, 200));
			_game.Send("VideoOfferDialog(Clone)", "OnTake");
			Assert.True(PlayerLoop.RunUntil(() => _game.Server.StateJson().Contains("\"lotteryToken\":" + prize), 400));
			Assert.Contains("\"videoOffersViewCounts\":{\"FyberBoat\":1}", _game.Server.StateJson());
		}

		[Fact]
		public void AfterTheDaysVideoTheShopsVideoOfferHasNone()
		{
			// The day's video of the boat's placement is used (the test before): the boat is gone from the base.
			Assert.Null(Ui.Find("Location/Home(Clone)/SportingBoat"));
			_game.Send("ScreenLocal(Clone)", "OpenShopButton");
			Assert.StartsWith("called", _game.Send("ScreenPlayerMarket(Clone)", "OnVideoOffer"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("VideoOfferDialog(Clone)/_notAvailableBlock") != null, 100));
			Assert.Null(Ui.Find("VideoOfferDialog(Clone)/_watchBlock"));
			Assert.Null(Ui.Find("VideoOfferDialog(Clone)/_watchedBlock"));
			_game.Send("VideoOfferDialog(Clone)", "Close");
		}

		[Fact]
		public void TheHomeScreensOfferwallOpensAndClosesWithoutCredits()
		{
			var said = new List<string>();
			Application.LogCallback listen = (message, stack, type) => said.Add(message);
			Application.logMessageReceived += listen;
			try
			{
				Assert.NotNull(Ui.Find("ScreenMain(Clone)/_offerwall"));
				Assert.StartsWith("called", _game.Send("ScreenMain(Clone)", "OnOfferwallClicked"));
				PlayerLoop.RunFrames(60);
			}
			finally
			{
				Application.logMessageReceived -= listen;
			}
			Assert.Contains(said, line => line.Contains("IS: OfferwallOpenedEvent"));
			Assert.Contains(said, line => line.Contains("IS: OfferwallClosedEvent"));
			Assert.NotNull(Ui.Find("ScreenMain(Clone)/_offerwall"));
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_real/_valueText \"100\"", Ui.Describe());
			Assert.Contains("\"real\":100", _game.Server.StateJson());
		}

		private JsonElement Self()
		{
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
		}

		private int Tokens()
		{
			return Self().TryGetProperty("heroBoostConsumables", out var owned) && owned.TryGetProperty("lotteryToken", out var count) ? count.GetInt32() : 0;
		}

		private JsonElement Wheel()
		{
			return Self().GetProperty("lotteryData").GetProperty("wheelLottery");
		}

		private void SpendTheHeroScreensLotteryToken()
		{
			_game.Send("ScreenLocal(Clone)", "OpenHeroButton");
			Ui.Click("ScreenHeroSelect(Clone)/_tabsManager/Consumable/_button");
			Assert.StartsWith("called", _game.Send("ScreenHeroSelect(Clone)/_consumablesContent/_scrollRect/content/lotteryToken", "OnClicked"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
		}

		[Fact]
		public void TheHeroScreensLotteryTokenOpensTheWheelOnceABlackMarketIsBuilt()
		{
			// Without a black market the token's Yes asks for one and opens the shop's Support tab to build it.
			SpendTheHeroScreensLotteryToken();
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_commonBlock/_label \"wheel_lottery_dialog_required_black_market\"", Ui.Describe());
			_game.Send("SimpleDialog(Clone)", "OnYes");
			_game.Send(ShopTests.ShopItem("BLACK_MARKET_NAME"), "OnClick");
			Ui.Click("MapItemBase(Clone)");
			Assert.StartsWith("clicked", Ui.Click("Button_Accept/_button"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("Button_WheelLottery/_button") != null, 300));
			// Built, the day's NPC chain (bandits) running its lottery: the token's Yes opens the wheel.
			SpendTheHeroScreensLotteryToken();
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("WheelLotteryPresentation(Clone)/_startButton [button]\n"), 200));
			Assert.Null(Ui.Find("ScreenHeroSelect(Clone)"));
			_game.Send("WheelLotteryPresentation(Clone)", "Close");
			PlayerLoop.RunFrames(10);
		}

		[Fact]
		public void TheBlackMarketsWheelSpinsAndResetsDuringTheChainsLottery()
		{
			// The black market the test before built; the day's NPC chain (bandits) activates the lottery.
			Assert.StartsWith("clicked", Ui.Click("Location/blackMarket-7"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("Button_WheelLottery/_button") != null, 300));
			Assert.StartsWith("clicked", Ui.Click("Button_WheelLottery/_button"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("WheelLotteryPresentation(Clone)/_startButton [button]\n"), 200));
			Assert.Contains("StaticCanvas/WheelLotteryPresentation(Clone)/_playButtonValue \"1\"", Ui.Describe());

			// A spin (one token, the boat's prize): the server draws a sector of the wheel it drew and gives its reward.
			var tokens = Tokens();
			_game.Send("WheelLotteryPresentation(Clone)", "OnPlayButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("FolderMedal(Clone)/_containers0/BoostHeroCard(Clone)/_name") != null, 300));
			var wheel = Wheel();
			var won = wheel.GetProperty("rewardCategorys")[wheel.GetProperty("currentSectorId").GetInt32()].GetProperty("reward").GetProperty("heroBoostConsumable");
			Assert.Equal(tokens - 1 + won.GetProperty("count").GetInt32(), Tokens());
			_game.Send("UiEffectModal(Clone)", "OnClick");
			_game.Send("UiEffectModal(Clone)", "OnClick");

			// A reset (two tokens): a new wheel, no sector drawn on it yet.
			tokens = Tokens();
			_game.Send("WheelLotteryPresentation(Clone)", "OnResetButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => Tokens() == tokens - 2, 300));
			Assert.False(Wheel().TryGetProperty("currentSectorId", out _));
			Assert.Contains("StaticCanvas/WheelLotteryPresentation(Clone)/_tokens \"" + (tokens - 2) + "\"", Ui.Describe());
		}

		[Fact]
		public void AResetWithTooFewTokensAsksForThePremiumCurrencyTheyCost()
		{
			while (Tokens() >= 2)
			{
				var tokens = Tokens();
				_game.Send("WheelLotteryPresentation(Clone)", "OnResetButtonClick");
				Assert.True(PlayerLoop.RunUntil(() => Tokens() == tokens - 2, 300));
				PlayerLoop.RunFrames(30);
			}
			// The tokens missing, at 10 premium each: the client asks before it spends any.
			var price = (2 - Tokens()) * 10;
			_game.Send("WheelLotteryPresentation(Clone)", "OnResetButtonClick");
			var shown = Ui.Describe();
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_title \"REAL_USAGE_DIALOG_LABEL\"", shown);
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_resourcesBlock/_okButton [button] \"" + price + "\"", shown);
			_game.Send("SimpleDialog(Clone)", "OnClose");
			PlayerLoop.RunFrames(30);
			Assert.Equal(100, Self().GetProperty("player").GetProperty("resources").GetProperty("real").GetInt32());
			Assert.StartsWith("called", _game.Send("WheelLotteryPresentation(Clone)", "Close"));
			PlayerLoop.RunFrames(10);
		}

		[Fact]
		public void AVideoSpeedsUpABuildingsUpgrade()
		{
			Assert.StartsWith("clicked", Ui.Click("Location/headquarters-0"));
			Ui.Click("Button_Upgrade/_button");
			_game.Send("UpgradeDialog(Clone)", "OnUpgradeClicked");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("Button_SpeedUpAd/_button") != null, 100));
			// An hour's upgrade; IronSource's stand-in plays the video, whose credit takes its ten minutes off.
			Assert.StartsWith("clicked", Ui.Click("Button_SpeedUpAd/_button"));
			Assert.True(PlayerLoop.RunUntil(() => JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("map").GetProperty("items").GetProperty("0").GetProperty("state") is var state
				&& state.GetProperty("endTime").GetDouble() - state.GetProperty("startTime").GetDouble() == 3000000, 400));
		}

		[Fact]
		public void AVideoAfterAWonBattleAddsHalfItsReward()
		{
			_game.Send("ScreenLocal(Clone)", "GotoFight");
			_game.Send("ScreenGlobal(Clone)/_trainSquadsMenu", "OnStrengthenSquads");
			_game.Send("StrengthenSquadsDialog(Clone)", "OnAdButtonClicked"); // the squad hired, its training ended by a video
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("squads").GetProperty("4").GetProperty("units") is var units
				&& units.GetProperty("count").GetInt32() > 0 && !units.TryGetProperty("trainingCount", out _), 900));
			Ui.Click("GlobalMap/Cells/1x0");
			PlayerLoop.RunFrames(5);
			_game.Send("_cellPopupPrefab(Clone)", "OnClicked");
			PlayerLoop.RunFrames(20);
			Ui.Click("GlobalMap/zone1");
			PlayerLoop.RunFrames(10);
			Ui.Click("GlobalItemPopup/StartBattle");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenBattle(Clone)/_squadsContainer/_squadButtonPrefab(Clone)") != null, 900));
			Ui.Click("ScreenBattle(Clone)/_squadsContainer/_squadButtonPrefab(Clone)");
			Ui.Click("Battle/Home(Clone)", new Vector3(6, 0, 2));
			for (var i = 0; i < 2; i++)
			{
				_game.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerDown");
				_game.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerUp");
			}
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("BattleEndDialog(Clone)/_titleText") != null, 3000));
			PlayerLoop.RunFrames(30);
			Assert.Contains("StaticCanvas/BattleEndDialog(Clone)/_gridRewardItemContainer/_gridRewardItemPrefab(Clone)/_countText \"300\"", Ui.Describe());
			var wood = Self().GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32();

			// The won battle's bonus (half its reward) for a video: the end dialog's video button.
			Assert.NotNull(Ui.Find("BattleEndDialog(Clone)/_freeReinforceButton"));
			Assert.StartsWith("called", _game.Send("BattleEndDialog(Clone)", "OnFreeReinforceButtonClick"));
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32() == wood + 150, 400));
			Assert.Contains("StaticCanvas/BattleEndDialog(Clone)/_gridRewardItemContainer/_gridRewardItemPrefab(Clone)/_countText \"450\"", Ui.Describe());
			Assert.Null(Ui.Find("BattleEndDialog(Clone)/_freeReinforceButton"));
		}
	}

	/// <summary>The test ad providers (their dialogs) named in the definitions in place of IronSource's.</summary>
	[Collection("start")]
	public class TestAdProvidersTests : IClassFixture<TestAdProvidersTests.Session>
	{
		private readonly Session _game;

		public TestAdProvidersTests(Session game)
		{
			_game = game;
		}

		[Fact]
		public void TheTestDialogsShowAndGiveTheReward()
		{
			PlayerLoop.Paced = false; // the test video's credit comes with the batch the timer sends
			try
			{
				Assert.True(PlayerLoop.RunUntil(() => Ui.Find("Location/Home(Clone)/SportingBoat") != null, 300));
				Ui.Click("Location/Home(Clone)/SportingBoat");
				Assert.True(PlayerLoop.RunUntil(() => Ui.Find("VideoOfferDialog(Clone)/_rewardsContainer/_prizePrefab(Clone)/_countText") != null, 300));
				Ui.Send("VideoOfferDialog(Clone)", "OnPlay");
				Assert.StartsWith("called", Ui.Send("TestAdDialog(Clone)", "onAdWached"));
				Assert.True(PlayerLoop.RunUntil(() => Ui.Find("VideoOfferDialog(Clone)/_rewardsTakenContainer/_prizePrefab(Clone)/_countText") != null, 1000));
				Ui.Send("VideoOfferDialog(Clone)", "OnTake");
				Assert.True(PlayerLoop.RunUntil(() => _game.Server.StateJson().Contains("\"videoOffersViewCounts\":{\"TestBoat\":1}"), 1000));
				Assert.Matches("\"lotteryToken\":[23]", _game.Server.StateJson());

				Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenMain(Clone)/_offerwall") != null, 300));
				Ui.Send("ScreenMain(Clone)", "OnOfferwallClicked");
				PlayerLoop.RunFrames(10);
				Assert.StartsWith("called", Ui.Send("TestAdOfferWallDialog(Clone)", "OnOfferCompleteNow5"));
				PlayerLoop.RunFrames(10);
				Assert.Contains("StaticCanvas/ScreenMessage(Clone)/_warning \"offerwall_reward_text\"", Ui.Describe());
				Ui.Send("TestAdOfferWallDialog(Clone)", "OnAdClose");
			}
			finally
			{
				PlayerLoop.Paced = true;
			}
		}

		/// <summary>The start, with the server's definitions switching the ad providers.</summary>
		public class Session : IDisposable
		{
			public GameServer.GameServer Server { get; }

			public Session()
			{
				Server = GameSession.StartOnDefinitions(defs => defs
					.Replace("\"ironSourceAdVideo\": true", "\"ironSourceAdVideo\": false").Replace("\"ironSourceOfferwall\": true", "\"ironSourceOfferwall\": false")
					.Replace("\"testVideoAd\": false", "\"testVideoAd\": true").Replace("\"testAdOfferwall\": false", "\"testAdOfferwall\": true"));
			}

			public void Dispose()
			{
				GameSession.End(Server);
			}
		}
	}

	/// <summary>Runs a class's tests in the order they are written.</summary>
	public class InOrderWritten : ITestCaseOrderer
	{
		public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
		{
			return testCases.OrderBy(t => t.TestMethod.Method.ToRuntimeMethod().MetadataToken);
		}
	}
}
