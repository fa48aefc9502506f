using System.Text.Json;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// The global map, from the home base: open it, explore a cell next to the player's base (its
	/// price and popup), preview the NPC base on an explored cell, explore a mine, and the cells the
	/// rules refuse, then a mine won in battle on a second device (a player of its own, whose bucks pay
	/// for the squad and the attack).
	/// Each job explores its own cell; they run in the order written, the second device last.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.WrittenOrder", "Evtedor.Tests")]
	public class GlobalMapTests : IClassFixture<GameSession>
	{
		private readonly GameSession _game;

		public GlobalMapTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>The cell among the player's open cells in the server's state (Undefined if not open).</summary>
		private JsonElement OpenCell(string cellId)
		{
			var openCells = JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self").GetProperty("globalMap").GetProperty("openCells");
			return openCells.TryGetProperty(cellId, out var cell) ? cell : default(JsonElement);
		}

		private void OpenMap()
		{
			if (GameStateManager.GameState != GameState.GlobalMap)
				_game.Send("ScreenLocal(Clone)", "GotoFight");
			Assert.Equal(GameState.GlobalMap, GameStateManager.GameState);
		}

		/// <summary>Taps the place of the cell on the map, then the open button of its popup.</summary>
		private void Explore(string place)
		{
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/Cells/" + place));
			PlayerLoop.RunFrames(5);
			Assert.StartsWith("called CellPopup.OnClicked()", _game.Send("_cellPopupPrefab(Clone)", "OnClicked"));
			PlayerLoop.RunFrames(20);
		}

		[Fact]
		public void ExploringACellOpensItAndItsNeighbours()
		{
			OpenMap();
			Assert.Contains("DynamicCanvas/_globalPersistentContainer/1x0 [button] \"20\"", Ui.Describe());
			Assert.DoesNotContain("_globalPersistentContainer/2x0 ", Ui.Describe());

			Explore("1x0");

			var shown = Ui.Describe();
			Assert.Contains("GlobalMap/zone1 [tap]", shown);
			Assert.DoesNotContain("_globalPersistentContainer/1x0 ", shown);
			Assert.Contains("DynamicCanvas/_globalPersistentContainer/2x0 [button] \"20\"", shown);
			// The explore command reaches the server with the client's next batch.
			Assert.True(PlayerLoop.RunUntil(() => OpenCell("zone1").ValueKind != JsonValueKind.Undefined, 600));
			Assert.Equal("npc_camp", OpenCell("zone1").GetProperty("npcMapId").GetString());

			_game.Send("ScreenGlobal(Clone)", "GotoHome");
			PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 300);
			Assert.Equal(GameState.Location, GameStateManager.GameState);
		}

		[Fact]
		public void AnExploredCellsPopupPreviewsItsNpcBase()
		{
			OpenMap();
			Explore("0x1");
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/zone5"));
			PlayerLoop.RunFrames(10);
			Assert.Contains("GlobalItemPopup/_title \"Bandit Camp\"", Ui.Describe());

			Assert.StartsWith("clicked", Ui.Click("GlobalItemPopup/PreviewBase"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenPreview(Clone)/_attackButton") != null, 300));
			var shown = Ui.Describe();
			Assert.Equal(GameState.MapPreview, GameStateManager.GameState);
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_nameText \"Bandit Camp\"", shown);
			Assert.Contains("StaticCanvas/ScreenPreview(Clone)/_attackPriceLabel \"5\"", shown);

			Assert.StartsWith("clicked", Ui.Click("ScreenPreview(Clone)/_homeButton"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.GlobalMap && Ui.Find("GlobalMap/zone5") != null, 300));
			// Home from the map goes back to the player's own base (the preview switched to the NPC's).
			_game.Send("ScreenGlobal(Clone)", "GotoHome");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 300));
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_nameText \"player\"", Ui.Describe());
		}

		[Fact]
		public void AMineShowsOnTheMapAndOnceExploredItsPopupOffersItsCapture()
		{
			OpenMap();
			Assert.Contains("GlobalMap/mine1 [tap]", Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/mine1"));
			PlayerLoop.RunFrames(5);
			Assert.StartsWith("called CellPopup.OnClicked()", _game.Send("_cellPopupPrefab(Clone)", "OnClicked"));
			PlayerLoop.RunFrames(20);

			Assert.StartsWith("clicked", Ui.Click("GlobalMap/mine1"));
			PlayerLoop.RunFrames(10);
			var shown = Ui.Describe();
			Assert.Contains("MineGlobalItemPopup/_upperText \"mine_capture_text\"", shown);
			Assert.Contains("MineGlobalItemPopup/_attackPriceButtonText \"5\"", shown);
		}

		[Fact]
		public void ACellNotNextToAnOpenOneIsRefused()
		{
			OpenMap();
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/Cells/-2x0"));
			PlayerLoop.RunFrames(5);
			Assert.Contains("StaticCanvas/ScreenMessage(Clone)/_alert \"cell_not_nearest\"", Ui.Describe());
			Assert.Null(Ui.Find("_cellPopupPrefab(Clone)"));
			Assert.Equal(JsonValueKind.Undefined, OpenCell("zone4").ValueKind);
		}

		/// <summary>A new player on a device of its own, its squad trained on the global map.</summary>
		private void NewPlayerWithASquad(bool headquartersUpgraded)
		{
			GameSession.StartAndAcceptTerms(_game.Server.BaseUrl);
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			PlayerLoop.RunFrames(30);
			if (headquartersUpgraded)
			{
				_game.UpgradeHeadquarters();
				Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("levels").GetProperty("headquarters").GetInt32() == 1, 300));
			}
			OpenMap();
			_game.Send("ScreenGlobal(Clone)/_trainSquadsMenu", "OnStrengthenSquads");
			_game.Send("StrengthenSquadsDialog(Clone)", "OnHireButtonClicked");
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("squads").GetProperty("4")
				.GetProperty("units") is var units && units.GetProperty("count").GetInt32() > 0 && !units.TryGetProperty("trainingCount", out _), 900));
		}

		private JsonElement Self()
		{
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
		}

		/// <summary>Explores the mine; the server's opponent search gives it its map, held by the cell's NPC.</summary>
		private void ExploreTheMine()
		{
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/mine1"));
			PlayerLoop.RunFrames(5);
			_game.Send("_cellPopupPrefab(Clone)", "OnClicked");
			Assert.True(PlayerLoop.RunUntil(() => OpenCell("mine1").ValueKind != JsonValueKind.Undefined && OpenCell("mine1").TryGetProperty("playerMapId", out _), 600));
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/mine1"));
			PlayerLoop.RunFrames(10);
		}

		[Fact]
		public void AMineWonInBattleIsThePlayersMine()
		{
			NewPlayerWithASquad(false);
			ExploreTheMine();
			// The popup's attack button (its prefab wires it to the handler).
			Assert.StartsWith("called", _game.Send("MineGlobalItemPopup", "OnAttackClicked"));
			GameSession.WinTheBattle();
			Assert.Contains("_rewardItemPrefab(Clone)/_countText \"100\"", Ui.Describe());
			Assert.Equal("2", OpenCell("mine1").GetProperty("playerId").GetString());

			// The battle's end leads to the player's new mine.
			_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurMine && Ui.Find("ScreenMine(Clone)/_nameText") != null, 900));
			Assert.Contains("StaticCanvas/ScreenMine(Clone)/_nameText \"players_mine_name\"", Ui.Describe());
			Assert.Contains("StaticCanvas/ScreenMine(Clone)/_unitsHeader \"used_heroes\"", Ui.Describe());

			// At home the mine's pickup brings its iron (the mine's capacity, 100): a tap collects it.
			Assert.StartsWith("called", _game.Send("ScreenMine(Clone)", "OnMapButtonClicked"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.GlobalMap, 600));
			_game.Send("ScreenGlobal(Clone)", "GotoHome");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && Ui.Find("Location/Pickup0") != null, 900));
			PlayerLoop.RunFrames(300);
			Assert.StartsWith("called PickupView.OnClicked()", _game.Send("Location/Pickup0", "OnClicked"));
			Assert.True(PlayerLoop.RunUntil(() => JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self").GetProperty("player")
				.GetProperty("resources").GetProperty("iron").GetInt32() == 700, 600));
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_iron/_valueText \"700\"", Ui.Describe());
		}

		[Fact]
		public void TheInformersBaseShowsAfterTheirEventsWinsAndItsFinalBattleEndsTheEvent()
		{
			// The informers event is on from the headquarters' first level. Two won battles bring the
			// two informers (the first starts the event); the next won battle spawns their base on the
			// open informersBase cell (informers1) and takes the informers.
			NewPlayerWithASquad(true);
			foreach (var (place, cell) in new[] { ("1x0", "zone1"), ("2x0", "zone3") })
			{
				Explore(place);
				Assert.StartsWith("clicked", Ui.Click("GlobalMap/" + cell));
				PlayerLoop.RunFrames(10);
				Assert.StartsWith("clicked", Ui.Click("GlobalItemPopup/StartBattle"));
				GameSession.WinTheBattle();
				Assert.Contains("_rewardImagePrefab(Clone)/_description \"informer_desc\"", Ui.Describe());
				_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
				Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.GlobalMap, 600));
				PlayerLoop.RunFrames(30);
				Ui.Click("InformersDialog(Clone)/_closeButton");
			}
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("heroBoostConsumables").GetProperty("informer").GetInt32() >= 2, 600));
			ExploreTheMine();
			_game.Send("MineGlobalItemPopup", "OnAttackClicked");
			GameSession.WinTheBattle();
			_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenMine(Clone)") != null, 900));
			_game.Send("ScreenMine(Clone)", "OnMapButtonClicked");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("GlobalMap/informers1") != null, 900));
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("informers").TryGetProperty("baseCellId", out var id) && id.GetString() == "informers1", 600));
			Assert.False(Self().GetProperty("heroBoostConsumables").TryGetProperty("informer", out var left) && left.GetInt32() > 0);
			Assert.Equal("npc_camp", OpenCell("informers1").GetProperty("npcMapId").GetString());

			// Its popup offers the final battle; won, it ends the event and the base leaves the map.
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/informers1"));
			PlayerLoop.RunFrames(10);
			var shown = Ui.Describe();
			Assert.Contains("GlobalItemPopup/_title \"Bandit Camp\"", shown);
			Assert.Contains("GlobalItemPopup/PreviewBase [button]", shown);
			Assert.StartsWith("clicked", Ui.Click("GlobalItemPopup/StartBattle"));
			GameSession.WinTheBattle();
			// Its reward (200 wood) doubled by the event's option (rewardMultiplier).
			Assert.Contains("_rewardItemPrefab(Clone)/_countText \"400\"", Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("informers").GetProperty("gotReward").GetBoolean(), 600));
			Assert.False(Self().GetProperty("informers").TryGetProperty("baseCellId", out _));
			_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.GlobalMap, 600));
			PlayerLoop.RunFrames(30);
			Assert.Null(Ui.Find("GlobalMap/informers1"));
		}
	}

	/// <summary>
	/// The buff and hero-part cells by the mine, on a start of their own (their explores spend the
	/// bucks the other class's cells need): the hero cell refused while no neighbour is open, then
	/// the mine explored and each cell explored, its reward at stake shown and in the server's state.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.WrittenOrder", "Evtedor.Tests")]
	public class GlobalMapBuffAndHeroCellsTests : IClassFixture<GameSession>
	{
		private readonly GameSession _game;

		public GlobalMapBuffAndHeroCellsTests(GameSession game)
		{
			_game = game;
		}

		private JsonElement Self()
		{
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
		}

		private void OpenMap()
		{
			if (GameStateManager.GameState != GameState.GlobalMap)
				_game.Send("ScreenLocal(Clone)", "GotoFight");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.GlobalMap, 600));
		}

		[Fact]
		public void AHeroCellWithNoOpenNeighbourIsRefused()
		{
			OpenMap();
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/Cells/1x-1"));
			PlayerLoop.RunFrames(5);
			Assert.Contains("HeroCellPopup(Clone)/_description \"cell_not_nearest\"", Ui.Describe());
			Assert.False(Self().GetProperty("globalMap").GetProperty("openCells").TryGetProperty("heroCell1", out _));
		}

		[Fact]
		public void AnExploredTemporaryBuffCellHoldsItsBonusHeroAndConsumable()
		{
			OpenMap();
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/mine1"));
			PlayerLoop.RunFrames(5);
			_game.Send("_cellPopupPrefab(Clone)", "OnClicked");
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/Cells/-1x-1"));
			PlayerLoop.RunFrames(5);
			Assert.StartsWith("called CellPopup.OnClicked()", _game.Send("_cellPopupPrefab(Clone)", "OnClicked"));
			PlayerLoop.RunFrames(20);

			// The explored cell's NPC holds the bonus hero (temporaryBuffCellSettings) and the consumable at stake.
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/buff1"));
			PlayerLoop.RunFrames(10);
			var shown = Ui.Describe();
			Assert.Contains("TemporaryBuffCellPopup/_selectedHero/_resourceAmountText \"+1\"", shown);
			Assert.Contains("TemporaryBuffCellPopup/_rewardConsumable/_resourceAmountText \"2\"", shown);
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("globalMap").GetProperty("openCells").TryGetProperty("buff1", out _), 600));
			Assert.Equal("gustavo", Self().GetProperty("globalMap").GetProperty("openCells").GetProperty("buff1").GetProperty("bonusHero").GetString());
			var consumable = Self().GetProperty("globalMap").GetProperty("openCells").GetProperty("buff1").GetProperty("battleReward").GetProperty("consumables")[0];
			Assert.Equal("medal", consumable.GetProperty("id").GetString());
			Assert.Equal(2, consumable.GetProperty("count").GetInt32());
		}

		[Fact]
		public void AnExploredHeroCellHoldsItsHeroParts()
		{
			OpenMap();
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/Cells/1x-1"));
			PlayerLoop.RunFrames(5);
			Assert.StartsWith("called HeroCellPopup.OnClicked()", _game.Send("HeroCellPopup(Clone)", "OnClicked"));
			PlayerLoop.RunFrames(20);

			// The explored cell's popup: the main hero's parts at stake (the shared logic's reward on the cell).
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/heroCell1"));
			PlayerLoop.RunFrames(10);
			Assert.Contains("HeroCellPopup/_mainElementContainer/_heroIconPrefab(Clone)/_value \"x3\"", Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("globalMap").GetProperty("openCells").TryGetProperty("heroCell1", out _), 600));
			var parts = Self().GetProperty("globalMap").GetProperty("openCells").GetProperty("heroCell1").GetProperty("battleReward").GetProperty("heroCellReward").GetProperty("parts");
			Assert.Equal("gustavo", parts.GetProperty("defId").GetString());
			Assert.Equal(3, parts.GetProperty("amount").GetInt32());
		}

		[Fact]
		public void ABuffCellWonWithItsBonusHeroGivesTheHerosShare()
		{
			// The bonus hero (gustavo, from the premium market's hero chest) leads the training ground's squad.
			_game.Send("ScreenGlobal(Clone)", "GotoHome");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 600));
			_game.Send("ScreenLocal(Clone)", "OpenShopButton");
			const string heroChest = "ScreenPlayerMarket(Clone)/_premiumMarketContent/_scrollRect/content/_itemPrefab(Clone)#5";
			Assert.Contains(Ui.Find(heroChest).GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "HERO_CHEST_NAME");
			_game.Send(heroChest, "OnClick");
			_game.Send("ChestInfoDialog(Clone)", "BuyOne");
			_game.Send("SimpleDialog(Clone)", "OnOk");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("UiEffectModal(Clone)") != null, 300));
			_game.Send("UiEffectModal(Clone)", "Close");
			_game.Send("ChestInfoDialog(Clone)", "Close");
			_game.Send("ScreenPlayerMarket(Clone)", "Close");
			Assert.StartsWith("clicked", Ui.Click("Location/trainingGround-4"));
			Ui.Click("Button_BuyUnits/_button");
			_game.Send("TrainingDialog(Clone)/_heroCardContainer/_heroCardPrefab(Clone)", "DispatchAddHeroClicked");
			// The command goes out; the camera moves to the ground's slot.
			_game.Send("ScreenHeroSelect(Clone)/_heroesContent/_scrollRect/content/gustavo", "OnClick");
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("squads").GetProperty("4").TryGetProperty("heroId", out _), 600));
			Assert.StartsWith("clicked", Ui.Click("Location/trainingGround-4"));
			Ui.Click("Button_BuyUnits/_button");
			_game.Send("TrainingDialog(Clone)", "OnSquadStrengthenClicked");
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("squads").GetProperty("4").GetProperty("units") is var units
				&& units.GetProperty("count").GetInt32() > 0 && !units.TryGetProperty("trainingCount", out _), 900));

			// Won, the cell's two medals grow by the hero's share (half of them, as its popup's "+1" showed).
			OpenMap();
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/buff1"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("TemporaryBuffCellPopup/StartBattle"));
			GameSession.WinTheBattle();
			Assert.Contains("_rewardImagePrefab(Clone)/_count \"x3\"", Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => Self().TryGetProperty("heroBoostConsumables", out var consumables)
				&& consumables.TryGetProperty("medal", out var medals) && medals.GetInt32() == 3, 600));
		}
	}
}
