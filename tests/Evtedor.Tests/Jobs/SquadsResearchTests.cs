using System;
using System.Text.Json;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// The training ground's squad and the academy's research, from one start, in the order written: the
	/// squad is strengthened (its infantry, a video finishing the training), is then full of infantry (the
	/// refusal), is trained anew as tanks (the squads menu's video finishing it), and the infantry is
	/// researched with the bucks left (50 - 20 - 10 - 20).
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.InOrderWritten", "Evtedor.Tests")]
	public class SquadsResearchTests : IClassFixture<GameSession>
	{
		private const string Ground = "Location/trainingGround-4";
		private const string UnitItem = "UnitSelectDialog(Clone)/_grid/_itemPrefab(Clone)";

		private readonly GameSession _game;

		public SquadsResearchTests(GameSession game)
		{
			_game = game;
		}

		[Fact]
		public void StrengthenedWithAVideoTheSquadIsFullAtOnce()
		{
			Tap(Ground);
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)/_trainSquadsMenu", "OnStrengthenSquads"));
			var shown = Ui.Describe();
			Assert.Contains("StrengthenSquadsDialog(Clone)/_unitsGrid/_unitTemplate(Clone)/_textCount \"10\"", shown);
			Assert.Contains("StrengthenSquadsDialog(Clone)/_textPriceAd \"20\"", shown);
			Assert.Contains("StrengthenSquadsDialog(Clone)/_adSpeedupButton [button]", shown);
			// The squad is paid and trains; IronSource's stand-in plays the video, whose credit finishes the training.
			Assert.StartsWith("called", _game.Send("StrengthenSquadsDialog(Clone)", "OnAdButtonClicked"));
			Assert.True(OnServer(() => Squad().GetProperty("units").GetProperty("count").GetInt32() == 10 && Bucks() == 30));
			Assert.False(Squad().GetProperty("units").TryGetProperty("trainingCount", out _));
		}

		[Fact]
		public void ASquadFullOfItsUnitTakesNoMoreOfIt()
		{
			OpenUnitSelect();
			Assert.Contains(UnitItem + "/_restriction \"training_ground_already_full\"", Ui.Describe());
			// Its button only plays the restriction's animation: nothing is paid, nothing trains.
			Assert.StartsWith("called", _game.Send(UnitItem, "Train"));
			Assert.NotNull(Ui.Find("UnitSelectDialog(Clone)"));
			Assert.True(OnServer(() => Bucks() == 30));
			Assert.Equal(10, Squad().GetProperty("units").GetProperty("count").GetInt32());
			Assert.StartsWith("called", _game.Send("UnitSelectDialog(Clone)", "Back"));
			Assert.StartsWith("called", _game.Send("TrainingDialog(Clone)", "Close"));
		}

		[Fact]
		public void ASquadTrainedAsTanksIsReadyAfterTheSquadsMenusVideo()
		{
			OpenUnitSelect();
			var shown = Ui.Describe();
			Assert.Contains(UnitItem + "/_unitSpace \"2\"", shown);
			// Two tanks for 30 bucks, less the 20 the infantry they replace cost.
			Assert.Contains(UnitItem + "/_price \"10\"", shown);
			Assert.StartsWith("called", _game.Send(UnitItem + "#2", "Train"));
			shown = Ui.Describe();
			Assert.Contains("TrainingDialog(Clone)/_squadName \"tank_name\"", shown);
			Assert.Contains("TrainingDialog(Clone)/_trainingTimer/_valueLabel \"02:00\"", shown);
			Assert.Equal(20, Amount("bucks"));
			Assert.StartsWith("called", _game.Send("TrainingDialog(Clone)", "Close"));

			// The selected ground's squads menu offers the speed-up, for premium currency or a video.
			Tap(Ground);
			Assert.Contains("ScreenLocal(Clone)/_trainSquadsMenu/_speedupTrainingPrice \"1\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)/_trainSquadsMenu", "OnSpeedupTraining"));
			Assert.Contains("SimpleDialog(Clone)/_resourcesBlock/_adText \"ad_squad_speedup\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnAd"));
			Assert.True(OnServer(() => Squad().GetProperty("units").GetProperty("defId").GetString() == "tank"
				&& Squad().GetProperty("units").GetProperty("count").GetInt32() == 2 && Bucks() == 20));
			Assert.Null(Ui.Find("MapItemUI_trainingGround-4/_progressBarPrefab(Clone)"));
			Assert.Equal(100, Amount("real"));
		}

		[Fact]
		public void AResearchedUnitRisesALevelWhenItsTimeIsUp()
		{
			Tap("Location/trainingCamp-3");
			Tap("Button_Research/_button");
			var shown = Ui.Describe();
			Assert.Contains("ResearchDialog(Clone)/_grid/ResearchItem(Clone)/_price \"20\"", shown);
			Assert.Contains("ResearchDialog(Clone)/_grid/ResearchItem(Clone)/_price \"500\"", shown);
			Tap("ResearchDialog(Clone)/_grid/ResearchItem(Clone)/_upgradeButton");
			shown = Ui.Describe();
			Assert.Contains("ResearchItemUpgradeDialog(Clone)/_title \"INFANTRY_NAME\"", shown);
			Assert.Contains("ResearchItemUpgradeDialog(Clone)/_goldPrice/_valueLabel \"20\"", shown);
			Assert.Contains("ResearchItemUpgradeDialog(Clone)/_upgradeDuration \"00:10\"", shown);
			Assert.StartsWith("called", _game.Send("ResearchItemUpgradeDialog(Clone)", "OnUpgradeClicked", "false"));
			Assert.Contains("ResearchDialog(Clone)/_grid/ResearchItem(Clone)/_description \"research_unit_upgrading\"", Ui.Describe());
			Assert.Equal(0, Amount("bucks"));
			Assert.True(OnServer(() => State().GetProperty("map").GetProperty("items").GetProperty("3").GetProperty("state").GetProperty("stateId").GetString() == "researching"));

			// The academy's timer ends the research ten seconds on (of the clock): the infantry is at its top level.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("ResearchItem(Clone)/_description \"research_top_level\""), 450));
			Assert.True(OnServer(() => State().GetProperty("self").GetProperty("units").TryGetProperty("infantry", out var infantry)
				&& infantry.GetProperty("level").GetInt32() == 1));
			Assert.StartsWith("called", _game.Send("ResearchDialog(Clone)", "OnCloseClicked"));
		}

		private void OpenUnitSelect()
		{
			Tap(Ground);
			Tap("Button_BuyUnits/_button");
			Assert.StartsWith("called", _game.Send("TrainingDialog(Clone)", "OnSquadChangeClicked"));
		}

		private static void Tap(string path)
		{
			Assert.StartsWith("clicked", Ui.Click(path));
			PlayerLoop.RunFrames(10);
		}

		private static int Amount(string resource)
		{
			var text = System.Text.RegularExpressions.Regex.Match(Ui.Describe(), "ScreenMain\\(Clone\\)/_" + resource + "/_valueText \"([^\"]*)\"").Groups[1].Value;
			return int.Parse(text.Replace(" ", ""));
		}

		private JsonElement State()
		{
			using var state = JsonDocument.Parse(_game.Server.StateJson());
			return state.RootElement.Clone();
		}

		/// <summary>The training ground's squad on the server.</summary>
		private JsonElement Squad()
		{
			return State().GetProperty("self").GetProperty("squads").GetProperty("4");
		}

		private int Bucks()
		{
			return State().GetProperty("self").GetProperty("player").GetProperty("resources").GetProperty("bucks").GetInt32();
		}

		/// <summary>Whether the server's state comes to show it, once the client has sent its batch (the frames run
		/// unpaced meanwhile).</summary>
		private static bool OnServer(System.Func<bool> shows)
		{
			PlayerLoop.Paced = false;
			try
			{
				return PlayerLoop.RunUntil(shows, 3000);
			}
			finally
			{
				PlayerLoop.Paced = true;
			}
		}
	}

	/// <summary>A start whose tank asks a player level and a clan level the new player has not, and a headquarters level it has.</summary>
	public class LockedTankSession : IDisposable
	{
		public GameServer.GameServer Server { get; } = GameSession.StartOnDefinitions(defs => defs.Replace("\"tank\": {",
			"\"tank\": {\n\t\t\t\"restriction\": {\"playerLevel\": 50, \"clanLevel\": 1, \"mapItems\": {\"headquarters\": 0}},"));

		public void Dispose()
		{
			GameSession.End(Server);
		}
	}

	/// <summary>The unit choice names no unmet condition the locked tank does not have.</summary>
	[Collection("start")]
	public class LockedUnitTests : IClassFixture<LockedTankSession>
	{
		[Fact]
		public void ATankLockedByPlayerAndClanLevelsAsksNoHeadquartersUpgrade()
		{
			Assert.StartsWith("clicked", Ui.Click("Location/trainingGround-4"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("Button_BuyUnits/_button"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("called", Ui.Send("TrainingDialog(Clone)", "OnSquadChangeClicked"));
			var shown = Ui.Describe();
			Assert.Contains("UnitSelectDialog(Clone)/_grid/_itemPrefab(Clone)/_price \"30\"", shown);
			Assert.DoesNotContain("need_to_upgrade_headquarters", shown);
		}
	}
}
