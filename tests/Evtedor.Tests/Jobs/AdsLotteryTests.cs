using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Elravan.Gui;
using Evtedor.Gui.Controllers.Lottery;
using Evtedor.Services.ViewServices;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Evtedor.Tests
{
	/// <summary>
	/// Rewarded video (the sporting boat, the shop's video offer), the home screen's offerwall and the
	/// wheel lottery, from the home base, with the definitions' providers (IronSource's). The tests
	/// run in the order written: the second one asks for a video once the first has used the day's.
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

		[Fact]
		public void TheWheelShowsTheSectorsTheServerDrewAndSpinsOnlyInALotteryEvent()
		{
			// The wheel's openers (the black market's menu button, a token on the heroes screen) need a black market
			// in the base: the test opens it as they do, through the client's GUI manager.
			var guiManager = (IGuiManager) typeof(GameStateManager).GetField("_guiManager", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			guiManager.TryGetOrCreate<WheelLotteryPresentation>(DisplayMode.Screen).Init();
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("WheelLotteryPresentation(Clone)/_startButton [button]\n"), 100));
			var shown = Ui.Describe();
			Assert.Contains("StaticCanvas/WheelLotteryPresentation(Clone)/_playButtonValue \"1\"", shown);
			Assert.Contains("StaticCanvas/WheelLotteryPresentation(Clone)/_resetButtonValue \"2\"", shown);
			var wheel = Regex.Match(_game.Server.StateJson(), "\"wheelLottery\":\\{.*?\"rewardCategorys\":\\[(.*?)\\]\\}").Groups[1].Value;
			Assert.Equal(2, Regex.Matches(wheel, "\"heroBoostConsumable\"").Count);
			// No lottery event runs (an NPC chain's): the client's own answer to a spin.
			Assert.StartsWith("called", _game.Send("WheelLotteryPresentation(Clone)", "OnPlayButtonClick"));
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_commonBlock/_label \"lottery_timeover_text\"", Ui.Describe());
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
				var data = Directory.CreateTempSubdirectory("evtedor-test-data-").FullName;
				foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "GameServerData")))
					File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
				var defs = Path.Combine(data, "defs.json");
				File.WriteAllText(defs, File.ReadAllText(defs)
					.Replace("\"ironSourceAdVideo\": true", "\"ironSourceAdVideo\": false").Replace("\"ironSourceOfferwall\": true", "\"ironSourceOfferwall\": false")
					.Replace("\"testVideoAd\": false", "\"testVideoAd\": true").Replace("\"testAdOfferwall\": false", "\"testAdOfferwall\": true"));
				Server = new GameServer.GameServer(data).Start();
				GameSession.StartAndAcceptTerms(Server.BaseUrl);
				Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
				PlayerLoop.RunFrames(30);
			}

			public void Dispose()
			{
				Server.Dispose();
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
