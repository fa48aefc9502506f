using System.Linq;
using System.Text.Json;
using Player;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// Battle reports from the home base: another player's attack on the player's base (an other device
	/// over the server's routes) reported with what was lost, its replay, a visit to that player's base,
	/// the revenge on a second aggressor, and the first battle's replay, kept across the revenge on another player's base.
	/// They run in the order written: the squad hired first fights the revenge.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.WrittenOrder", "Evtedor.Tests")]
	public class ReportsReplaysTests : IClassFixture<GameSession>
	{
		private const string Reports = "_battleReportsPrefab(Clone)/_scroller/content/_cellPrefab(Clone)";
		private readonly GameSession _game;

		public ReportsReplaysTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>The player's state on the server (the device of the start registered first).</summary>
		private JsonElement Self
		{
			get { return JsonDocument.Parse(_game.Server.StateJson("1")).RootElement.GetProperty("self"); }
		}

		/// <summary>Another player attacks the player's base and wins it: the new report shows with the player's next
		/// answer from the server, whose state has it once the client's next batch used it; the client has that batch's answer.</summary>
		private void AttackedBy(int reports)
		{
			Assert.Equal("{}", new OtherPlayer(_game.Server.BaseUrl).Attack(18, 2));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_battleReportsCounter/_couterText \"1\""), 300));
			Assert.True(PlayerLoop.RunUntil(() => Self.GetProperty("battleReports").EnumerateObject().Count() == reports, 600));
			// The batch's answer reaches the client (its commands wait for it).
			PlayerLoop.RunFrames(30);
		}

		/// <summary>Opens the report list and taps the n-th report (the newest first).</summary>
		private void OpenReport(int n)
		{
			Assert.StartsWith("called", _game.Send("ScreenMain(Clone)", "OnBattleReportsButton"));
			Assert.StartsWith("called", _game.Send(Reports + "#" + n, "OnTap"));
		}

		[Fact]
		public void AnotherPlayersAttackIsReportedWithWhatWasLost()
		{
			// The squad the revenge will need, trained while the reports are read.
			_game.Send("ScreenLocal(Clone)", "GotoFight");
			_game.Send("ScreenGlobal(Clone)/_trainSquadsMenu", "OnStrengthenSquads");
			_game.Send("StrengthenSquadsDialog(Clone)", "OnHireButtonClicked");
			_game.Send("ScreenGlobal(Clone)", "GotoHome");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 600));

			AttackedBy(1);

			var report = Self.GetProperty("battleReports").GetProperty("0");
			Assert.True(report.GetProperty("success").GetBoolean());
			Assert.Equal("2", report.GetProperty("aggressorId").GetString());
			Assert.Equal(0, Self.GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32());
			OpenReport(1);
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_battleReportsCounter/_couterText \"0\""), 60), Ui.Describe());
			var shown = Ui.Describe();
			Assert.Contains(Reports + "/_text \"battle_report_title_playerBase_win\"", shown);
			Assert.Contains("BattleReportInfo(Clone)/_lostWood \"1 500\"", shown);
			Assert.Contains("_squadReportCellPrefab(Clone)/_unitCount \"x10\"", shown);
		}

		[Fact]
		public void TheReplayPlaysTheBattleToItsResult()
		{
			Assert.StartsWith("called", _game.Send("BattleReportInfo(Clone)", "OnReplayClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenReplay(Clone)/_speedUpButton") != null, 900));
			for (var i = 0; i < 2; i++)
			{
				Ui.Send("ScreenReplay(Clone)/_speedUpButton", "OnSpeedupPointerDown");
				Ui.Send("ScreenReplay(Clone)/_speedUpButton", "OnSpeedupPointerUp");
			}
			Assert.True(PlayerLoop.RunUntil(() => evtedor.battle.State.instance != null && evtedor.battle.State.instance.getResult() != null, 3000));
			PlayerLoop.RunFrames(10);

			// The simulation replayed what the server kept and came to the report's result: the base lost.
			Assert.True(evtedor.battle.State.instance.getResult().victory);
			Assert.Contains("ScreenReplay(Clone)/_playAgainButtonLabel \"replay_again\"", Ui.Describe());
			_game.Send("ScreenReplay(Clone)", "OnBackButtonClicked");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 600));
		}

		[Fact]
		public void AnotherPlayersBaseIsVisitedFromTheTop()
		{
			_game.Send("ScreenLocal(Clone)", "OpenTopButton");
			Assert.StartsWith("clicked", Ui.Click("TopDialog(Clone)/_tabsManager/Top/_button"));
			PlayerLoop.RunFrames(30);
			// The aggressor leads the top by the rating it won.
			Assert.StartsWith("clicked", Ui.Click("_scroller/content/_playerFramePrefab(Clone)/_buttonHelpTooltip#1"));
			PlayerLoop.RunFrames(5);
			Assert.StartsWith("clicked", Ui.Click("HelpTooltipButton(Clone)/_buttonPrefab(Clone)"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenPreview(Clone)") != null, 600));

			Assert.NotNull(Ui.Find("ScreenPreview(Clone)").GetComponent<Gui.Controllers.PreviewScreens.ScreenForeignPreview>());
			Assert.Equal("home2", JsonDocument.Parse(_game.Server.StateJson("1")).RootElement.GetProperty("map").GetProperty("id").GetString());
			Assert.StartsWith("clicked", Ui.Click("ScreenPreview(Clone)/_homeButton"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 600));
		}

		[Fact]
		public void ASecondAggressorIsRevengedForWhatItTook()
		{
			AttackedBy(2);
			OpenReport(1);
			Assert.StartsWith("called", _game.Send("BattleReportInfo(Clone)", "OnPreviewClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenPreview(Clone)/_attackButton") != null, 600));
			Assert.NotNull(Ui.Find("ScreenPreview(Clone)").GetComponent<Gui.Controllers.PreviewScreens.ScreenRevengePreview>());

			Assert.StartsWith("clicked", Ui.Click("ScreenPreview(Clone)/_attackButton"));
			PlayerLoop.RunFrames(10);
			// The attack's bucks were plundered: premium currency pays for them.
			_game.Send("SimpleDialog(Clone)", "OnOk");
			GameSession.WinTheBattle(18);
			// The report newest first is the second aggressor's (id 1): revenged.
			Assert.True(Self.GetProperty("battleReports").GetProperty("1").GetProperty("successfullRevenge").GetBoolean());
			_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 900));
		}

		[Fact]
		public void TheFirstBattlesReplayIsKeptAcrossTheRevengeOnAnotherPlayer()
		{
			// The server keeps each player's replays as the player keeps its reports (two): the revenge, a battle
			// on the second aggressor's base, leaves the player the first battle's.
			OpenReport(2);
			Assert.StartsWith("called", _game.Send("BattleReportInfo(Clone)", "OnReplayClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenReplay(Clone)/_speedUpButton") != null, 900), Ui.Describe());
		}
	}

	/// <summary>
	/// An older client (version 0.9.0) previews the base of the player who attacked it, which plays the
	/// build's version: the server answers a version conflict and the client shows its conflict message.
	/// </summary>
	[Collection("start")]
	public class ReportsOlderClientTests : IClassFixture<ReportsOlderClientTests.OlderClient>
	{
		public class OlderClient : GameSession
		{
			public OlderClient() : base("{\"version\":\"0.9.0\"}")
			{
			}
		}

		private readonly OlderClient _game;

		public ReportsOlderClientTests(OlderClient game)
		{
			_game = game;
		}

		[Fact]
		public void ANewerPlayersBaseIsAVersionConflict()
		{
			Assert.Equal("{}", new OtherPlayer(_game.Server.BaseUrl).Attack(18, 2));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_battleReportsCounter/_couterText \"1\""), 300));
			_game.Send("ScreenMain(Clone)", "OnBattleReportsButton");
			_game.Send("_battleReportsPrefab(Clone)/_scroller/content/_cellPrefab(Clone)", "OnTap");
			Assert.StartsWith("called", _game.Send("BattleReportInfo(Clone)", "OnPreviewClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("SimpleDialog(Clone)/_title") != null, 300));

			var shown = Ui.Describe();
			Assert.Contains("SimpleDialog(Clone)/_title \"VERSION_CONFLICT\"", shown);
			Assert.Contains("SimpleDialog(Clone)/_commonBlock/_yesButton [button] \"update_game_button\"", shown);
			Assert.Equal(GameState.Location, GameStateManager.GameState);
		}
	}
}
