using System.Text.Json;
using Player;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// Clans, from the home base: a clan's name refused, a clan created, its carrier bought from its bank,
	/// donations (the bank's log, the clan chest), the carrier's buildings bought, upgraded and moved with the
	/// bank's resources, a perk researched in its laboratory, its members managed up to leaving it, a closed clan
	/// found and joined by request, and the member's next sessions' tutorial stages. Other players are other devices
	/// over the server's routes (OtherPlayer).
	/// The tests run in the order written: each goes on from the clan the one before left.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.InOrderWritten", "Evtedor.Tests")]
	public class ClansTests : IClassFixture<ClansTests.Session>
	{
		/// <summary>The start, and the other players: the leader of the closed clan Hawks and two players that join the player's clan.</summary>
		public class Session : GameSession
		{
			public OtherPlayer Hawk, Wolf, Cub;
		}

		private readonly Session _game;

		public ClansTests(Session game)
		{
			_game = game;
		}

		/// <summary>The player's state on the server (the device of the start registered first).</summary>
		private JsonElement Self
		{
			get { return JsonDocument.Parse(_game.Server.StateJson("1")).RootElement.GetProperty("self"); }
		}

		private static bool Shows(string text)
		{
			return Ui.Describe().Contains(text);
		}

		private void OpenTheCreateTab()
		{
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenClanButton"));
			Assert.StartsWith("clicked", Ui.Click("ClanDialog(Clone)/_tabsManager/Alliance/_button"));
			PlayerLoop.RunFrames(5);
		}

		private void Create(string name)
		{
			Ui.Type("_editClanPrefab(Clone)/_nameField/_field", name);
			Assert.StartsWith("called", _game.Send("_editClanPrefab(Clone)", "OnUpdateClicked"));
		}

		[Fact]
		public void AShortOrTakenClanNameIsRefused()
		{
			_game.Hawk = new OtherPlayer(_game.Server.BaseUrl);
			Assert.Contains("\"name\":\"Hawks\"", _game.Hawk.Execute("createClan", "[\"Hawks\",\"\",false,0,0,0,false]"));
			OpenTheCreateTab();

			Create("Haw");
			Assert.Contains("_nameWarning \"A clan name has at least 4 letters.\"", Ui.Describe());
			Create("Hawks");
			Assert.True(PlayerLoop.RunUntil(() => Shows("SimpleDialog(Clone)/_commonBlock/_label \"A clan of this name exists already.\""), 300));
			Assert.False(Self.TryGetProperty("clanId", out _));
			_game.Send("SimpleDialog(Clone)", "OnOk");
			_game.Send("ClanDialog(Clone)", "Close");
		}

		[Fact]
		public void CreatingAClanMakesThePlayerItsLeader()
		{
			OpenTheCreateTab();
			Assert.Contains("_editClanPrefab(Clone)/_price \"30\"", Ui.Describe());
			// The logo: the second front chosen in the logo dialog.
			Assert.StartsWith("called", _game.Send("_editClanPrefab(Clone)", "OnLogoClicked"));
			Assert.StartsWith("called", _game.Send("ClanLogoDialog(Clone)/_frontSelector/_scroller/content/_logoPartPrefab(Clone)#2", "OnClicked"));
			Assert.StartsWith("called", _game.Send("ClanLogoDialog(Clone)", "OnDoneClicked"));
			Create("Wolves");
			Assert.True(PlayerLoop.RunUntil(() => Shows("ClanInfoDialog(Clone)/_title \"WOLVES\""), 300));
			Assert.True(PlayerLoop.RunUntil(() => Shows("_clanMemberPrefab(Clone)/_role \"leader\""), 300));
			Assert.Contains("_clanInfoPrefab(Clone)/_membersValue \"1/30\"", Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => Self.TryGetProperty("clanId", out _), 600));
			Assert.Equal("leader", Self.GetProperty("clanRole").GetString());
			Assert.Equal(20, Self.GetProperty("player").GetProperty("resources").GetProperty("bucks").GetInt32());
			Assert.Equal(1, JsonDocument.Parse(_game.Server.ClanJson("clan2")).RootElement.GetProperty("logo").GetInt32() >> 24);
		}

		[Fact]
		public void TheClansBankPaysForItsCarrier()
		{
			// The clan's info has no map yet: its button offers the carrier, which the clan's bank pays for.
			Assert.StartsWith("called", _game.Send("_clanInfoPrefab(Clone)", "OnGotoClicked"));
			Ui.Type("RestoreCarrierDialog(Clone)/_inputField/_field", "10");
			Assert.StartsWith("called", _game.Send("RestoreCarrierDialog(Clone)", "OnContributeClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("RestoreCarrierDialog(Clone)/_remain \"0\""), 300));
			Assert.StartsWith("called", _game.Send("RestoreCarrierDialog(Clone)", "OnBuyCarrierClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurCarrier && Shows("ScreenCarrierMain(Clone)/_clanNameLabel \"Wolves\""), 600));
			Assert.NotNull(Ui.Find("Location/clanHeadquarters-1"));

			Assert.StartsWith("called", _game.Send("ScreenCarrier(Clone)", "OnMarketClicked"));
			Assert.Contains("ScreenClanMarket(Clone)/_tabsManager/ClanEconomy/_button", Ui.Describe());
			_game.Send("ScreenClanMarket(Clone)", "Close");
		}

		[Fact]
		public void DonationsFillTheBankItsLogAndTheClanChest()
		{
			_game.Wolf = new OtherPlayer(_game.Server.BaseUrl);
			_game.Wolf.Execute("joinClan", "[\"clan2\",\"\"]");
			_game.Wolf.Execute("tryAddClanChestPoints", "[" + System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ",15]");

			Assert.StartsWith("called", _game.Send("ScreenCarrierMain(Clone)", "OnAddToBankClicked"));
			Ui.Type("_resourceDonatePrefab(Clone)/_inputValue#2", "100");
			_game.Send("_resourceDonatePrefab(Clone)#2", "OnInputValueChanged");
			Assert.StartsWith("called", _game.Send("ClanBankDialog(Clone)/_donateContent", "OnDonate"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.True(PlayerLoop.RunUntil(() => Self.GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32() == 1400, 600));
			Assert.Equal(100, Self.GetProperty("clanDonateResources").GetProperty("wood").GetInt32());

			Assert.StartsWith("clicked", Ui.Click("ClanBankDialog(Clone)/_tabsManager/Log/_button"));
			// The top of the donors first, then the history.
			Assert.True(PlayerLoop.RunUntil(() => Shows("_donateLogContent/_scroller/content/_topElementPrefab(Clone)/_placeText \"1\""), 300));
			Ui.Click("_donateLogContent/_tabsManager/History/_button");
			Assert.True(PlayerLoop.RunUntil(() => Shows("_historyElementPrefab(Clone)/_resources/_resourceContainer/_resourcePrefab(Clone)/_text \"100\""), 300));
			_game.Send("ClanBankDialog(Clone)", "Close");

			// The donation's answer brought the clan's news: the chest has the points the other member earned.
			Assert.StartsWith("called", _game.Send("ScreenCarrier(Clone)", "OnClansClicked"));
			Assert.StartsWith("clicked", Ui.Click("ClanInfoDialog(Clone)/_tabsManager/ClanChest/_button"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("_clanChestContent/_chestLevel \"1/2\""), 300));
			Assert.True(PlayerLoop.RunUntil(() => Shows("_clanChestContent/_chestProgress/_valueText \"5\""), 100));
		}

		[Fact]
		public void TheEndedWeeksClanChestIsCollected()
		{
			// The week is over: the state tools move the clan's chest (15 points: the first chest's 10 reached) a week back.
			Assert.StartsWith("saved the state of the clan clan2", Editor.States("clan-save clan2 chest"));
			var file = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "StatesDev", "chest.json");
			var state = System.Text.Json.Nodes.JsonNode.Parse(System.IO.File.ReadAllText(file));
			foreach (var time in new[] { "startTime", "endTime" })
				state["clanChest"][time] = state["clanChest"][time].GetValue<double>() - 604800000;
			System.IO.File.WriteAllText(file, state.ToJsonString());
			Assert.Equal("loaded the state chest into the clan clan2", Editor.States("clan-load clan2 chest"));
			// The other member's client asks at the week's end; the settings saved, their answer brings the player the clan's news.
			_game.Wolf.Execute("updateClanChest");
			Ui.Click("ClanInfoDialog(Clone)/_tabsManager/Settings/_button");
			Ui.Type("_editClanPrefab(Clone)/_descField/_field", "Chests every week");
			Assert.StartsWith("called", _game.Send("_editClanPrefab(Clone)", "OnUpdateClicked"));
			Ui.Click("ClanInfoDialog(Clone)/_tabsManager/ClanChest/_button");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("_clanChestContent/_collectButton") != null, 300));
			Assert.StartsWith("called", _game.Send("ClanInfoDialog(Clone)/_clanChestContent", "CollectReward"));
			Assert.True(PlayerLoop.RunUntil(() => Self.GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32() == 1500, 300));
			Assert.Equal("collected", Clan.GetProperty("clanChest").GetProperty("members").GetProperty("1").GetProperty("reward").GetString());
		}

		private const string MarketItem = "ScreenClanMarket(Clone)/_marketElementsContent/_scrollRect/content/_itemPrefab(Clone)";

		/// <summary>The clan's state on the server.</summary>
		private JsonElement Clan
		{
			get { return JsonDocument.Parse(_game.Server.ClanJson("clan2")).RootElement; }
		}

		/// <summary>The first building of the clan market's tab taken into the buy tool and placed.</summary>
		private void BuyFromTheClanMarket(string tab)
		{
			Assert.StartsWith("called", _game.Send("ScreenCarrier(Clone)", "OnMarketClicked"));
			Ui.Click("ScreenClanMarket(Clone)/_tabsManager/" + tab + "/_button");
			PlayerLoop.RunFrames(5);
			Assert.StartsWith("called", _game.Send(MarketItem, "OnClick"));
			Assert.StartsWith("clicked", Ui.Click("MapItemBase(Clone)"));
			PlayerLoop.RunFrames(5);
			Assert.StartsWith("clicked", Ui.Click("Button_Accept/_button"));
		}

		[Fact]
		public void TheCarriersBuildingsAreBoughtUpgradedAndMovedWithTheBanksResources()
		{
			_game.Send("ClanInfoDialog(Clone)", "Close");
			_game.Wolf.Execute("donateResources", "[{\"wood\":400},false]");
			BuyFromTheClanMarket("ClanEconomy");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("Location/clanFactory-2") != null, 300));
			Assert.Equal(400, Clan.GetProperty("resources").GetProperty("wood").GetInt32());

			// Its menu's upgrade: the clan's upgrade dialog, paid from the bank.
			Assert.StartsWith("clicked", Ui.Click("Button_Upgrade/_button"));
			Assert.StartsWith("called", _game.Send("UpgradeDialog(Clone)", "OnUpgradeClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Clan.GetProperty("map").GetProperty("items").GetProperty("2").GetProperty("level").GetInt32() == 1, 300));
			Assert.Equal(300, Clan.GetProperty("resources").GetProperty("wood").GetInt32());
			// The upgrade's exp raises the clan's level (defs clanLevels).
			Assert.Equal(10, Clan.GetProperty("exp").GetInt32());
			Assert.True(PlayerLoop.RunUntil(() => Shows("ScreenCarrierMain(Clone)/_levelLabel \"2\""), 300));
			// The next level's 1000 wood are more than the bank holds: the client's own answer.
			Ui.Click("Location/clanFactory-2");
			Assert.StartsWith("clicked", Ui.Click("Button_Upgrade/_button"));
			Assert.StartsWith("called", _game.Send("UpgradeDialog(Clone)", "OnUpgradeClicked"));
			Assert.Contains("SimpleDialog(Clone)/_commonBlock/_label \"clan_resources_not_enough\"", Ui.Describe());
			_game.Send("SimpleDialog(Clone)", "Close");

			// Selected, it moves where it is dragged.
			Ui.Click("Location/clanFactory-2");
			Assert.StartsWith("dragged", Program.Drag("Location/clanFactory-2", 10, 10));
			Assert.True(PlayerLoop.RunUntil(() => Clan.GetProperty("map").GetProperty("items").GetProperty("2").GetProperty("coords").GetProperty("x").GetInt32() == 10, 300));
			Ui.Click("Location/clanFactory-2");
		}

		[Fact]
		public void TheFactorysAmmoIsBoughtForPremiumCurrency()
		{
			// The factory's menu: its ticks for premium currency (one for 20, ten for 200; the player has 100).
			Ui.Click("Location/clanFactory-2");
			if (Ui.Find("Button_AmmoFactorySpeedUp/_button") == null)
				Ui.Click("Location/clanFactory-2");
			// The menu's buttons wait while a server command is under way (the UI's lock).
			Assert.True(PlayerLoop.RunUntil(() => Ui.Click("Button_AmmoFactorySpeedUp/_button").StartsWith("clicked"), 300));
			const string item = "AmmoFactoryDialog(Clone)/_itemsContainer/_itemPrefab(Clone)";
			Assert.Contains(item + "/_priceText \"20\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send(item, "OnSpeedUpButtonClick"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			Assert.True(PlayerLoop.RunUntil(() => Clan.GetProperty("resources").TryGetProperty("ammo", out var ammo) && ammo.GetInt32() == 20, 300), Ui.Describe());
			Assert.Equal(80, Self.GetProperty("player").GetProperty("resources").GetProperty("real").GetInt32());
			// Ten ticks cost more than the player has: the client's own answer, nothing bought.
			Assert.StartsWith("called", _game.Send(item + "#2", "OnSpeedUpButtonClick"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			Assert.True(Shows("SimpleDialog(Clone)/_title \"NOT_ENOUGTH_REAL_DIALOG_LABEL\""), Ui.Describe());
			_game.Send("SimpleDialog(Clone)#2", "Close");
			PlayerLoop.RunFrames(30);
			Assert.Equal(20, Clan.GetProperty("resources").GetProperty("ammo").GetInt32());
			Assert.DoesNotContain("SimpleDialog(Clone)", Ui.Describe());
			_game.Send("AmmoFactoryDialog(Clone)", "Close");
		}

		[Fact]
		public void TheLaboratoryResearchesAPerkForTheMembers()
		{
			BuyFromTheClanMarket("ClanSupport");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("Location/clanClub-3") != null && !Common.UiLockController.Locked, 300));
			// Placed, the club is selected: a tap closes its menu, the next opens it, and its button the laboratory.
			Ui.Click("Location/clanClub-3");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("Button_Research/_button") == null, 100));
			Ui.Click("Location/clanClub-3");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Click("Button_Research/_button").StartsWith("clicked"), 100), Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => Shows("LaboratoryWindow(Clone)/_tabTitle \"laboratory_window_tab_economy\""), 100));
			Assert.StartsWith("clicked", Ui.Click("LaboratoryWindow(Clone)/_container/_perksLayoutPrefab(Clone)/_perkPrefab(Clone)/_button"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("called", _game.Send("LaboratoryPerkWindow(Clone)", "OnUpgrade"));
			// Researched (two seconds), the perk is each member's: their training grounds hold five more places.
			Assert.True(PlayerLoop.RunUntil(() => Shows("_infoDetailsContainer/_infoDetailsPrefab(Clone)/_value \"+5\""), 600));
			Assert.Equal(0, Clan.GetProperty("perksTrees").GetProperty("economy").GetProperty("drill").GetInt32());
			_game.Send("LaboratoryPerkWindow(Clone)", "Close");
			// The clan's info (its server commands send the player's batch first): the server has the player's perk too.
			Assert.StartsWith("called", _game.Send("ScreenCarrier(Clone)", "OnClansClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Self.TryGetProperty("clanPerksTrees", out var trees) && trees.GetProperty("economy").GetProperty("drill").GetInt32() == 0, 100));
		}

		[Fact]
		public void TheDrillPerkWidensTheTrainingGroundAtHome()
		{
			// At home the training dialog offers the ground's ten places and the perk's five, priced as the server trains them.
			_game.Send("ClanInfoDialog(Clone)", "Close");
			Assert.StartsWith("called", _game.Send("ScreenCarrier(Clone)", "OnGotoMapClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && Ui.Find("Location/trainingGround-4") != null, 600));
			Assert.StartsWith("clicked", Ui.Click("Location/trainingGround-4"));
			Ui.Click("Button_BuyUnits/_button");
			Assert.True(PlayerLoop.RunUntil(() => Shows("TrainingDialog(Clone)/_squadEmptySpaces \"+15\""), 100), Ui.Describe());
			Assert.Contains("TrainingDialog(Clone)/_priceField/_valueLabel \"30\"", Ui.Describe());
			_game.Send("TrainingDialog(Clone)", "Close");
			// Back on the carrier, with the clan's info.
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenClanButton"));
			Assert.StartsWith("called", _game.Send("_clanInfoPrefab(Clone)", "OnGotoClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurCarrier && Ui.Find("ScreenCarrier(Clone)") != null && Ui.Find("ScreenLoading(Clone)") == null, 600));
			Assert.StartsWith("called", _game.Send("ScreenCarrier(Clone)", "OnClansClicked"));
		}

		[Fact]
		public void TheLeaderManagesItsMembersAndLeaves()
		{
			_game.Cub = new OtherPlayer(_game.Server.BaseUrl);
			_game.Cub.Execute("joinClan", "[\"clan2\",\"\"]");
			// The settings saved (the clan closed from its type's list), their answer brings the clan's news: the third member.
			Ui.Click("ClanInfoDialog(Clone)/_tabsManager/Settings/_button");
			PlayerLoop.RunFrames(5);
			Assert.StartsWith("clicked", Ui.Click("_editClanPrefab(Clone)/_typeDropdown/_button"));
			Assert.StartsWith("clicked", Ui.Click("_typeDropdown/_list/_itemPrefab(Clone)/_button#2"));
			Ui.Type("_editClanPrefab(Clone)/_descField/_field", "We hunt at night");
			Assert.StartsWith("called", _game.Send("_editClanPrefab(Clone)", "OnUpdateClicked"));
			PlayerLoop.RunFrames(30);
			Ui.Click("ClanInfoDialog(Clone)/_tabsManager/Members/_button");
			Assert.True(PlayerLoop.RunUntil(() => Shows("_clanInfoPrefab(Clone)/_membersValue \"3/30\""), 300));
			Assert.Contains("_descriptionValue \"We hunt at night\"", Ui.Describe());
			Assert.False(Clan.GetProperty("open").GetBoolean());

			// The second member's role: officer, from its row's list of roles.
			Assert.StartsWith("clicked", Ui.Click("_clanMemberPrefab(Clone)/_roleDropdown/_button#2"));
			Assert.StartsWith("clicked", Ui.Click("_roleDropdown/_list/_itemPrefab(Clone)/_button#2"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("_roleDropdown/_selectedText \"officer\""), 300));
			// The third member removed, from its tooltip's buttons; the wars' button offers the state it would change to.
			Assert.StartsWith("clicked", Ui.Click("_clanMemberPrefab(Clone)/_tooltip#3"));
			Assert.Contains("ClanMemberTooltip(Clone)/_buttonPrefab(Clone) [button] \"clan_button_not_warring\"", Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("ClanMemberTooltip(Clone)/_buttonPrefab(Clone)#3"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("_clanInfoPrefab(Clone)/_membersValue \"2/30\""), 300));

			// Leaving, the leader hands the clan to the officer, then leaves it as a coleader.
			Ui.Click("ClanInfoDialog(Clone)/_tabsManager/Settings/_button");
			Assert.StartsWith("called", _game.Send("_editClanPrefab(Clone)", "OnLeave"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("SelectClanMemberWindow(Clone)/_scroller/content/_elementPrefab(Clone)/_role \"officer\""), 300));
			Assert.StartsWith("called", _game.Send("SelectClanMemberWindow(Clone)/_scroller/content/_elementPrefab(Clone)", "OnButton"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			// On the carrier, the player's new role reloads it.
			Assert.True(PlayerLoop.RunUntil(() => Self.GetProperty("clanRole").GetString() == "coleader", 300));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurCarrier && Ui.Find("ScreenCarrier(Clone)") != null && Ui.Find("ScreenLoading(Clone)") == null, 600));
			Assert.StartsWith("called", _game.Send("ScreenCarrier(Clone)", "OnClansClicked"));
			Ui.Click("ClanInfoDialog(Clone)/_tabsManager/Settings/_button");
			// The coleader saves another description: the clan stays closed.
			PlayerLoop.RunFrames(5);
			Ui.Type("_editClanPrefab(Clone)/_descField/_field", "We hunt by day");
			Assert.StartsWith("called", _game.Send("_editClanPrefab(Clone)", "OnUpdateClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Clan.GetProperty("description").GetString() == "We hunt by day", 300));
			Assert.False(Clan.GetProperty("open").GetBoolean(), "the clan was reopened by saving its description");
			Assert.StartsWith("called", _game.Send("_editClanPrefab(Clone)", "OnLeave"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && !Self.TryGetProperty("clanId", out _), 600));
			// The officer, told with its next answer, is the leader.
			_game.Wolf.Execute("changeClan", "[\"\",true,0,0,0]");
			Assert.Contains("\"clanRole\":\"leader\"", _game.Wolf.StateJson());
		}

		[Fact]
		public void AClosedClanIsFoundAndJoinedByRequest()
		{
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenClanButton"));
			Assert.StartsWith("clicked", Ui.Click("ClanDialog(Clone)/_searchContent/_onlyOpenToggle"));
			_game.Send("ClanDialog(Clone)/_searchContent", "OnOnlyOpenToggleChanged");
			Ui.Type("ClanDialog(Clone)/_searchContent/_allianceField/_field", "hawks");
			_game.Send("ClanDialog(Clone)/_searchContent", "OnSearchClicked");
			Assert.True(PlayerLoop.RunUntil(() => Shows("_allianceItemPrefab(Clone)/_nameText \"HAWKS\""), 300));
			Assert.DoesNotContain("_nameText \"WOLVES\"", Ui.Describe());

			_game.Send("_allianceItemPrefab(Clone)", "OnClicked");
			Assert.True(PlayerLoop.RunUntil(() => Shows("_clanRequestFormPrefab(Clone)/_header \"clan_send_request_header\""), 300));
			Ui.Type("_clanRequestFormPrefab(Clone)/_inputField/_field", "Let me in");
			_game.Send("_clanRequestFormPrefab(Clone)", "OnButtonClicked");
			Assert.True(PlayerLoop.RunUntil(() => Shows("_clanRequestFormPrefab(Clone)/_header \"clan_cancel_request_header\""), 300));
			Assert.Equal("clan1", Self.GetProperty("clanRequestId").GetString());

			// The leader accepts; the clan's info, asked again, has the player among its members, which sends its batch: its answer joins it.
			_game.Hawk.Execute("acceptClanRequest", "[\"" + Self.GetProperty("userId").GetString() + "\"]");
			_game.Send("ClanInfoDialog(Clone)", "OnBackButtonClicked");
			_game.Send("_allianceItemPrefab(Clone)", "OnClicked");
			Assert.True(PlayerLoop.RunUntil(() => Shows("ScreenMessage(Clone)/_warning \"You are a member of Hawks now.\""), 300));
			Assert.True(PlayerLoop.RunUntil(() => Self.TryGetProperty("clanId", out var clanId) && clanId.GetString() == "clan1", 600));
			Assert.Equal("soldier", Self.GetProperty("clanRole").GetString());
		}

		[Fact]
		public void AClanMembersNextSessionsStartTheirTutorialStages()
		{
			// The next session has the name tutorial, which a new player's state holds for it.
			Assert.Equal("the app starts again", StartScene.Restart());
			Assert.True(PlayerLoop.RunUntil(() => Shows("TutorialDialog(Clone)/_shortMessageText \"tutorial_enter_name_hello\""), 3000));
			// The one after has the clan chat's stage, whose script skips it: the home screen's buttons are free.
			Assert.Equal("the app starts again", StartScene.Restart());
			Assert.True(PlayerLoop.RunUntil(() => Self.GetProperty("tutorialStagesDone").TryGetProperty("clan3-chat", out _), 3000));
			Assert.True(PlayerLoop.RunUntil(() => Shows("ScreenLocal(Clone)/GlobalMapButton [button]"), 300));
		}
	}
}
