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
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.InOrderWritten", "Evtedor.Tests")]
	public class ClanWarTests : IClassFixture<ClanWarTests.Session>
	{
		/// <summary>The start, and the leader of the enemy clan.</summary>
		public class Session : GameSession
		{
			public OtherPlayer Hawk;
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

		[Fact]
		public void MatchmakingFindsTheWarAgainstAnotherClan()
		{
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
		public void TheClanGlobalMapShowsBothClansOfTheWar()
		{
			// Each clan's bank pays for its carrier, the other clan's over the server's routes.
			Assert.Contains("\"clanBaseLocation\"", _game.Hawk.Execute("donateResources", "[{\"bucks\":10},false]") + _game.Hawk.Execute("createCarrier"));
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenClanButton"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("_clanInfoPrefab(Clone)") != null, 300));
			Assert.StartsWith("called", _game.Send("_clanInfoPrefab(Clone)", "OnGotoClicked"));
			Ui.Type("RestoreCarrierDialog(Clone)/_inputField/_field", "10");
			Assert.StartsWith("called", _game.Send("RestoreCarrierDialog(Clone)", "OnContributeClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("RestoreCarrierDialog(Clone)/_remain \"0\""), 300));
			Assert.StartsWith("called", _game.Send("RestoreCarrierDialog(Clone)", "OnBuyCarrierClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurCarrier && Ui.Find("ScreenCarrierMain(Clone)") != null, 600));

			Assert.StartsWith("called", _game.Send("ScreenCarrierMain(Clone)", "OnClanWarPressed"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanGlobalMap && Shows("_enemyClanName \"Hawks\""), 600));
			Assert.Contains("ScreenWar(Clone)/_warPanelContainer/_warInfoPanelPrefab(Clone)/_ownClanName \"Wolves\"", Ui.Describe());
			Assert.NotNull(Ui.Find("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/_mainItemPosition/(Clone)"));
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
			// The client's tickClanWar, once the first period's stageDurations have passed.
			Assert.True(PlayerLoop.RunUntil(() => Clan.GetProperty("war").GetProperty("stage").GetProperty("id").GetString() == "secondPeriod", 2400));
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
			Assert.StartsWith("clicked", Ui.Click("ScreenPreview(Clone)/_attackButton"));
			Assert.StartsWith("called", _game.Send("ClanWarUnitsDialog(Clone)/_squadsContainer/_squadPrefab(Clone)", "UnitChangeClick"));
			Assert.StartsWith("called", _game.Send("UnitSelectDialog(Clone)/_grid/_itemPrefab(Clone)", "Train"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			Assert.StartsWith("called", _game.Send("ScreenPreview(Clone)", "StartClanBattle"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenBattle(Clone)") != null && Ui.Find("ScreenLoading(Clone)") == null, 600));
			Assert.StartsWith("clicked", Ui.Click("Battle/Carrier(Clone)", new UnityEngine.Vector3(0, 0, 0)));
			for (var i = 0; i < 2; i++)
			{
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerDown");
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerUp");
			}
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
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/Place2/(Clone)") != null, 600));
			Assert.StartsWith("clicked", Ui.Click("ClanGlobalMap/ClanBattleLevel(Clone)/_enemyClanPlacement/Place2/(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("called", _game.Send("LightShipGlobalItemPopup", "OnVisitClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanWarPlayerBasePreview && Ui.Find("ScreenPreview(Clone)") != null, 600));
			Assert.StartsWith("clicked", Ui.Click("ScreenPreview(Clone)/_attackButton"));
			Assert.StartsWith("called", _game.Send("ClanWarUnitsDialog(Clone)/_squadsContainer/_squadPrefab(Clone)", "UnitChangeClick"));
			Assert.StartsWith("called", _game.Send("UnitSelectDialog(Clone)/_grid/_itemPrefab(Clone)", "Train"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			Assert.StartsWith("called", _game.Send("ScreenPreview(Clone)", "StartClanBattle"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenBattle(Clone)") != null && Ui.Find("ScreenLoading(Clone)") == null, 600));
			Assert.StartsWith("clicked", Ui.Click("Battle/Home(Clone)", new UnityEngine.Vector3(6, 0, 2)));
			for (var i = 0; i < 2; i++)
			{
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerDown");
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerUp");
			}
			Assert.True(PlayerLoop.RunUntil(() => Shows("BattleEndDialog(Clone)/_clanWarPointsEarned \"10\""), 1500));
			Assert.Equal(40, Clan.GetProperty("war").GetProperty("points").GetInt32());
			Assert.Equal(1, JsonDocument.Parse(_game.Server.ClanJson("clan2")).RootElement.GetProperty("war").GetProperty("members").GetProperty("2").GetProperty("winsCount").GetInt32());
			Assert.StartsWith("called", _game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.ClanGlobalMap, 600));
		}

		[Fact]
		public void TheWarsEndShowsAndItsRewardIsTaken()
		{
			// The client's tickClanWar ends the war once its second period has passed; its applyLastWarResult gives the
			// member its share and the war's end report.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ClanWarEndWindow(Clone)") != null, 6000));
			Assert.Contains("ClanWarEndWindow(Clone)/_clanName1 \"Wolves\"", Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("ClanWarEndWindow(Clone)/_clanRewardsContainer/_rewardPrefab(Clone)/_countText \"300\""), 30));
			Assert.Equal(Clan.GetProperty("lastWarResultInfo").GetProperty("warId").GetInt32(),
				JsonDocument.Parse(_game.Server.StateJson("1")).RootElement.GetProperty("self").GetProperty("lastClanWarId").GetInt32());
			Assert.Equal(300, Clan.GetProperty("unusedReward").GetProperty("wood").GetInt32());
			// Closing it leads to the clan's carrier.
			Assert.StartsWith("called", _game.Send("ClanWarEndWindow(Clone)", "Close"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurCarrier, 600));
		}
	}
}
