using System.Text.Json;
using Player;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// The clan war, from the home base: the player's clan (Wolves) searches an enemy and finds the clan of another
	/// player (Hawks, over the server's routes), the war's stages pass by the clanWar definitions, attacks are refused
	/// when the rules refuse them. The tests run in the order written: each goes on from the war the one before left.
	/// A period's end is brought about with the tester's clan state tools (EndTheStage), not waited for.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.InOrderWritten", "Evtedor.Tests")]
	public class ClanWarTests : IClassFixture<ClanWarTests.Session>
	{
		/// <summary>The start, and the leader of the enemy clan. The device pings the server on a tap a second after its
		/// last answer (its config's pingTimeout), so that a change of the clan made aside comes at once.</summary>
		public class Session : GameSession
		{
			public OtherPlayer Hawk;

			public Session() : base("{\"pingTimeout\":1}")
			{
			}
		}

		private readonly Session _game;

		public ClanWarTests(Session game)
		{
			_game = game;
		}

		/// <summary>The player's clan on the server.</summary>
		private JsonElement Clan
		{
			get { return JsonDocument.Parse(_game.Server.ClanJson("clan1")).RootElement; }
		}

		private static bool Shows(string text)
		{
			return Ui.Describe().Contains(text);
		}

		/// <summary>The war's stage over now: the tester's clan state tools end it, a tap has the client ping the server, whose
		/// answer brings the change; the client's tickClanWar moves the war on, until the state it leads to.</summary>
		private static bool EndTheStage(System.Func<bool> then)
		{
			GameSession.EditClanState("clan1", clan => clan["war"]["stage"]["endTime"] = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
			return PlayerLoop.RunUntil(() => then() || Ui.Tap() == null, 600);
		}

		/// <summary>From a preview of the war: the attack's squad gets its units (setClanWarUnits), the battle starts
		/// (StartClanBattle), the squad lands at the point of the battle's ground, the battle is sped up. The units are paid in
		/// bucks; where they fall short, the rest in premium currency once confirmed.</summary>
		private void Attack(string ground, UnityEngine.Vector3 at, bool bucksShort)
		{
			Assert.StartsWith("clicked", Ui.Click("ScreenPreview(Clone)/_attackButton"));
			Assert.StartsWith("called", _game.Send("ClanWarUnitsDialog(Clone)/_squadsContainer/_squadPrefab(Clone)", "UnitChangeClick"));
			Assert.StartsWith("called", _game.Send("UnitSelectDialog(Clone)/_grid/_itemPrefab(Clone)", "Train"));
			if (bucksShort)
				Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			Assert.StartsWith("called", _game.Send("ScreenPreview(Clone)", "StartClanBattle"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenBattle(Clone)") != null && Ui.Find("ScreenLoading(Clone)") == null, 600));
			Assert.StartsWith("clicked", Ui.Click(ground, at));
			for (var i = 0; i < 2; i++)
			{
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerDown");
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerUp");
			}
		}

		/// <summary>The enemy member's ship on the war's map, its popup, its base's preview.</summary>
		private void PreviewEnemyMember()
		{
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/Place2/(Clone)") != null, 600));
			Assert.StartsWith("clicked", Ui.Click("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/Place2/(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("called", _game.Send("LightShipGlobalItemPopup", "OnVisitClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanWarPlayerBasePreview && Ui.Find("ScreenPreview(Clone)") != null, 600));
		}

		[Fact]
		public void MatchmakingFindsTheWarAgainstAnotherClan()
		{
			// The player's own squad, hired at once for premium currency (the bucks go to the clan and its carrier).
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)/_trainSquadsMenu", "OnStrengthenSquads"));
			Assert.StartsWith("called", _game.Send("StrengthenSquadsDialog(Clone)", "OnInstantlyHireButtonClicked"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenClanButton"));
			Assert.StartsWith("clicked", Ui.Click("ClanDialog(Clone)/_tabsManager/Alliance/_button"));
			PlayerLoop.RunFrames(5);
			Ui.Type("_editClanPrefab(Clone)/_nameField/_field", "Wolves");
			Assert.StartsWith("called", _game.Send("_editClanPrefab(Clone)", "OnUpdateClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("ClanInfoDialog(Clone)/_title \"WOLVES\""), 300));
			_game.Send("ClanInfoDialog(Clone)", "Close");
			_game.Hawk = new OtherPlayer(_game.Server.BaseUrl);
			Assert.Contains("\"name\":\"Hawks\"", _game.Hawk.Execute("createClan", "[\"Hawks\",\"\",false,0,0,0,false]"));
			Assert.Contains("findingEnemy", _game.Hawk.Execute("startClanMatchmaking"));

			Assert.StartsWith("called", _game.Send("ScreenMain(Clone)", "OnClanWarPressed"));
			Assert.NotNull(Ui.Find("SimpleDialog(Clone)"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.True(PlayerLoop.RunUntil(() => Clan.TryGetProperty("war", out _), 600));
			Assert.Equal("clan2", Clan.GetProperty("war").GetProperty("enemyClanId").GetString());
			Assert.True(PlayerLoop.RunUntil(() => Shows("ScreenMain(Clone)/_clanWar/_countdown/_text"), 300));
		}
	

		[Fact]
		public void TheCarriersDeployTransportTellsTheAttacks()
		{
			// The clan's bank pays for its carrier; its deploy transport's info (DeployTransportDialog): the member's attacks.
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenClanButton"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("_clanInfoPrefab(Clone)") != null, 300));
			Assert.StartsWith("called", _game.Send("_clanInfoPrefab(Clone)", "OnGotoClicked"));
			Ui.Type("RestoreCarrierDialog(Clone)/_inputField/_field", "10");
			Assert.StartsWith("called", _game.Send("RestoreCarrierDialog(Clone)", "OnContributeClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("RestoreCarrierDialog(Clone)/_remain \"0\""), 300));
			Assert.StartsWith("called", _game.Send("RestoreCarrierDialog(Clone)", "OnBuyCarrierClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurCarrier && Ui.Find("ScreenCarrierMain(Clone)") != null, 600));
			Assert.StartsWith("clicked", Ui.Click("Location/deployTransport-0"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("Button_Info/_button"));
			PlayerLoop.RunFrames(10);
			Assert.Contains("DeployTransportDialog(Clone)/_availableValue \"2\"", Ui.Describe());
			Assert.Contains("DeployTransportDialog(Clone)/_firstPeriodCount \"+2\"", Ui.Describe());
			_game.Send("DeployTransportDialog(Clone)", "Close");
		}

		[Fact]
		public void TheClanGlobalMapShowsBothClansOfTheWar()
		{
			// The other clan's bank pays for its carrier over the server's routes.
			Assert.Contains("\"clanBaseLocation\"", _game.Hawk.Execute("donateResources", "[{\"bucks\":10},false]") + _game.Hawk.Execute("createCarrier"));
			Assert.StartsWith("called", _game.Send("ScreenCarrierMain(Clone)", "OnClanWarPressed"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanGlobalMap && Shows("_enemyClanName \"Hawks\""), 600));
			Assert.Contains("ScreenWar(Clone)/_warPanelContainer/_warInfoPanelPrefab(Clone)/_ownClanName \"Wolves\"", Ui.Describe());
			Assert.NotNull(Ui.Find("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/_mainItemPosition/(Clone)"));
		}

		[Fact]
		public void TheWarsStartReportShowsTheEnemyClan()
		{
			// The war's start report (clanWarBegin), its cell tapped: the enemy clan's name and members; its scouting opens that clan's info.
			const string cell = "ScreenWar(Clone)/_battleReportsContainer/_battleReportsPrefab(Clone)/_scroller/content/_cellPrefab(Clone)";
			Assert.StartsWith("called", _game.Send("ScreenWar(Clone)", "OnBattleReportsButton"));
			Assert.StartsWith("called", _game.Send(cell, "OnTap"));
			Assert.Contains("BattleReportClanWarBegin(Clone)/_clanName \"Hawks\"", Ui.Describe());
			Assert.Contains("BattleReportClanWarBegin(Clone)/_members/value \"1\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("BattleReportClanWarBegin(Clone)", "OnScout"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("ClanInfoDialog(Clone)/_title \"HAWKS\""), 300));
			_game.Send("ClanInfoDialog(Clone)", "Close");
			_game.Send(cell, "OnTap");
			_game.Send("ScreenWar(Clone)", "OnBattleReportsButton");
		}

		[Fact]
		public void TheFirstPeriodsDistrictShowsItsBaseAndIsWonForItsReward()
		{
			// The district the clanWarStarted service made (clanWarFirstPeriodBases): its popup and its base's preview.
			Assert.StartsWith("clicked", Ui.Click("ClanGlobalMap/ClanBattleLevel(Clone)/_firstDayPlacement/Place0/_firstDayItemPrefab(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.Contains("GlobalItemPopup/_title \"Bandit Camp\"", Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("GlobalItemPopup/PreviewBase"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.MapPreview && Ui.Find("ScreenPreview(Clone)") != null, 600));
			Assert.Contains("ScreenPreview(Clone)/_rewardItemsContainer/RowRewardElementView(Clone)/_countText \"300\"", Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("ScreenPreview(Clone)/_homeButton"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanGlobalMap && Ui.Find("ClanGlobalMap/ClanBattleLevel(Clone)/_firstDayPlacement/Place0/_firstDayItemPrefab(Clone)") != null, 600));
			// Its battle (the popup's StartBattle), fought with the player's own squad: won for the district's reward, the district done.
			Assert.StartsWith("clicked", Ui.Click("ClanGlobalMap/ClanBattleLevel(Clone)/_firstDayPlacement/Place0/_firstDayItemPrefab(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("GlobalItemPopup/StartBattle"));
			GameSession.WinTheBattle();
			Assert.Contains("BattleEndDialog(Clone)/_gridRewardItemContainer/_gridRewardItemPrefab(Clone)/_countText \"300\"", Ui.Describe());
			var self = JsonDocument.Parse(_game.Server.StateJson("1")).RootElement.GetProperty("self");
			Assert.True(self.GetProperty("clanWarFirstPeriod").GetProperty("districts").GetProperty("0").GetProperty("state").GetProperty("done").GetBoolean());
			Assert.Equal(1800, self.GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32());
			Assert.StartsWith("called", _game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanGlobalMap && Ui.Find("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/_mainItemPosition/(Clone)") != null, 600));
		}

		[Fact]
		public void AttackingTheEnemyCarrierInTheFirstPeriodIsRefused()
		{
			Assert.Equal("firstPeriod", Clan.GetProperty("war").GetProperty("stage").GetProperty("id").GetString());
			Assert.StartsWith("clicked", Ui.Click("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/_mainItemPosition/(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("called", _game.Send("HeavyShipGlobalItemPopup", "OnVisitClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanWarCarrierPreview && Ui.Find("ScreenPreview(Clone)") != null, 600));

			Assert.StartsWith("called", _game.Send("ScreenPreview(Clone)", "StartClanBattle"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("SimpleDialog(Clone)/_commonBlock/_label \"clan_unknown_logic_error\""), 300));
			Assert.Equal(0, Clan.GetProperty("war").GetProperty("members").GetProperty("1").GetProperty("attacksUsed").GetInt32());
			_game.Send("SimpleDialog(Clone)", "OnOk");
		}

		[Fact]
		public void TheWarTicksIntoItsSecondPeriod()
		{
			// The first period over (its stageDurations): the client's tickClanWar.
			Assert.True(EndTheStage(() => Clan.GetProperty("war").GetProperty("stage").GetProperty("id").GetString() == "secondPeriod"));
			Assert.Equal("secondPeriod", JsonDocument.Parse(_game.Server.ClanJson("clan2")).RootElement.GetProperty("war").GetProperty("stage").GetProperty("id").GetString());
		}
	
		[Fact]
		public void TheEnemyCarrierIsDestroyedInTheSecondPeriod()
		{
			// A second preview of the carrier in the session; the attack's squad gets its units, the battle destroys the headquarters.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/_mainItemPosition/(Clone)") != null, 600), Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/_mainItemPosition/(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("called", _game.Send("HeavyShipGlobalItemPopup", "OnVisitClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanWarCarrierPreview && Ui.Find("ScreenPreview(Clone)") != null, 600));
			Attack("Battle/Carrier(Clone)", new UnityEngine.Vector3(0, 0, 0), false);
			Assert.True(PlayerLoop.RunUntil(() => Shows("BattleEndDialog(Clone)/_clanWarPointsEarned \"30\""), 1500));
			Assert.Equal(0, Clan.GetProperty("war").GetProperty("enemyCarrierHealth").GetInt32());
			Assert.Equal(30, Clan.GetProperty("war").GetProperty("points").GetInt32());
			Assert.StartsWith("called", _game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanGlobalMap, 600));
		}

		[Fact]
		public void AnEnemyMembersBaseIsBeatenForTheWinsPoints()
		{
			// The enemy member's ship, its base's preview; the attack's squad gets its units, the battle is won at its base.
			PreviewEnemyMember();
			Attack("Battle/Home(Clone)", new UnityEngine.Vector3(6, 0, 2), true);
			Assert.True(PlayerLoop.RunUntil(() => Shows("BattleEndDialog(Clone)/_clanWarPointsEarned \"10\""), 1500));
			Assert.Equal(40, Clan.GetProperty("war").GetProperty("points").GetInt32());
			Assert.Equal(1, JsonDocument.Parse(_game.Server.ClanJson("clan2")).RootElement.GetProperty("war").GetProperty("members").GetProperty("2").GetProperty("winsCount").GetInt32());
			Assert.StartsWith("called", _game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanGlobalMap, 600));
		}

		[Fact]
		public void AnAttackWithNoneLeftIsRefused()
		{
			// Both attacks of the war used (clanWar.defaultAttacksCount): the server refuses a third, the client says so.
			PreviewEnemyMember();
			Assert.StartsWith("called", _game.Send("ScreenPreview(Clone)", "StartClanBattle"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("SimpleDialog(Clone)/_commonBlock/_label \"clan_unknown_logic_error\""), 300));
			Assert.Equal(2, Clan.GetProperty("war").GetProperty("members").GetProperty("1").GetProperty("attacksUsed").GetInt32());
			_game.Send("SimpleDialog(Clone)", "OnOk");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanGlobalMap && Ui.Find("ScreenWar(Clone)") != null, 600));
		}

		[Fact]
		public void TheWarsTopAndHelpShow()
		{
			// The war's top (both clans' members, the points and damage of each), the war's help (clan.descriptions).
			Assert.StartsWith("called", _game.Send("ScreenWar(Clone)", "OnDamageTopClicked"));
			Assert.Matches("WarTopDialog\\(Clone\\)/\\S*/_damage \"10 000\"", Ui.Describe());
			_game.Send("WarTopDialog(Clone)", "Close");
			Assert.StartsWith("called", _game.Send("ScreenWar(Clone)", "OnHelpClicked"));
			Assert.Matches("WarHelpDialog\\(Clone\\)/\\S* \"clan_war_help_scout_day\"", Ui.Describe());
			_game.Send("WarHelpDialog(Clone)", "Close");
		}

		[Fact]
		public void TheWarsTopCountsTheWonAttacks()
		{
			// Each battle of the war left its report (clanWarBattleCarrier, clanWarBattleBase): the member's attacks won and lost, the enemy member's defences.
			Assert.StartsWith("called", _game.Send("ScreenWar(Clone)", "OnDamageTopClicked"));
			Assert.Matches("WarTopDialog\\(Clone\\)/\\S*/_successFailedAttacks \"2/0\"", Ui.Describe());
			Assert.Matches("WarTopDialog\\(Clone\\)/\\S*/_successFailedDefenses \"0/1\"", Ui.Describe());
			_game.Send("WarTopDialog(Clone)", "Close");
		}

		[Fact]
		public void AWarBattlesReportShowsItsDamageAndPoints()
		{
			// The reports' list (the newest first), the carrier battle's cell tapped: its window with the damage and the points.
			const string cell = "ScreenWar(Clone)/_battleReportsContainer/_battleReportsPrefab(Clone)/_scroller/content/_cellPrefab(Clone)#2";
			Assert.StartsWith("called", _game.Send("ScreenWar(Clone)", "OnBattleReportsButton"));
			Assert.StartsWith("called", _game.Send(cell, "OnTap"));
			Assert.Contains("BattleReportClanWarBattle(Clone)/_damage/value \"10 000\"", Ui.Describe());
			Assert.Contains("BattleReportClanWarBattle(Clone)/_points/value \"30\"", Ui.Describe());
			_game.Send(cell, "OnTap");
			_game.Send("ScreenWar(Clone)", "OnBattleReportsButton");
		}

		[Fact]
		public void TheWarsEndShowsAndItsRewardIsTaken()
		{
			// The second period over: the client's tickClanWar ends the war; its applyLastWarResult gives the member its
			// share and the war's end report.
			Assert.True(EndTheStage(() => Ui.Find("ClanWarEndWindow(Clone)") != null));
			Assert.Contains("ClanWarEndWindow(Clone)/_clanName1 \"Wolves\"", Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("ClanWarEndWindow(Clone)/_clanRewardsContainer/_rewardPrefab(Clone)/_countText \"300\""), 30));
			Assert.Equal(Clan.GetProperty("lastWarResultInfo").GetProperty("warId").GetInt32(),
				JsonDocument.Parse(_game.Server.StateJson("1")).RootElement.GetProperty("self").GetProperty("lastClanWarId").GetInt32());
			Assert.Equal(300, Clan.GetProperty("unusedReward").GetProperty("wood").GetInt32());
			// Closing it leads to the clan's carrier.
			Assert.StartsWith("called", _game.Send("ClanWarEndWindow(Clone)", "Close"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurCarrier, 600));
			// There the reward's truck comes; tapped, it sends useClanWarReward: the reward goes to the clan's bank.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("Location/Pickup0") != null, 600), Ui.Describe());
			var wood = Clan.GetProperty("resources").TryGetProperty("wood", out var w) ? w.GetInt32() : 0;
			Assert.StartsWith("called", _game.Send("Location/Pickup0", "OnClicked"));
			Assert.True(PlayerLoop.RunUntil(() => !Clan.GetProperty("unusedReward").TryGetProperty("wood", out _), 600));
			Assert.Equal(wood + 300, Clan.GetProperty("resources").GetProperty("wood").GetInt32());
		}
	}
}
