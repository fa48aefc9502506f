using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// Battles from the global map: an attack with no squads, an NPC base beaten (its reward and the
	/// server's state), another deploy lost as the simulation has it, the lost battle's offer, and a
	/// player's base found by the enemy search, beaten from a second device and, with a cannon by the landing
	/// point, lost from a third. They run in the order written: the squads trained for the first battle fight
	/// the second, whose end dialog holds the offer.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.WrittenOrder", "Evtedor.Tests")]
	public class BattleJobTests : IClassFixture<GameSession>
	{
		private const string SquadButton = "ScreenBattle(Clone)/_squadsContainer/_squadButtonPrefab(Clone)";
		private const string EndDialog = "StaticCanvas/BattleEndDialog(Clone)";

		private readonly GameSession _game;

		public BattleJobTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>The squad the player hired is trained (its training time runs out), on the server too.</summary>
		private void SquadTrained()
		{
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("squads").GetProperty("4").GetProperty("units") is var units
				&& units.GetProperty("count").GetInt32() > 0 && !units.TryGetProperty("trainingCount", out _), 900));
		}

		[Fact]
		public void AnAttackWithNoSquadsIsRefused()
		{
			OpenMap();
			Explore("1x0");
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/zone1"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("GlobalItemPopup/StartBattle"));
			PlayerLoop.RunFrames(10);

			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_commonBlock/_label \"battle_no_units_dialog_text\"", Ui.Describe());
			_game.Send("SimpleDialog(Clone)", "OnNo");
			Assert.Equal(GameState.GlobalMap, GameStateManager.GameState);
		}

		[Fact]
		public void AnNpcBaseIsBeatenForItsRewardAndTheServerFollows()
		{
			OpenMap();
			Assert.StartsWith("called", _game.Send("ScreenGlobal(Clone)/_trainSquadsMenu", "OnStrengthenSquads"));
			Assert.StartsWith("called", _game.Send("StrengthenSquadsDialog(Clone)", "OnHireButtonClicked"));
			SquadTrained();

			Fight("zone1", 6, 2);

			var shown = Ui.Describe();
			Assert.Contains(EndDialog + "/_titleText \"battle_end_title_win\"", shown);
			Assert.True(shown.Contains("_gridRewardItemPrefab(Clone)/_countText \"300\""), shown);
			// The battle's end reached the server: the reward, the NPC rating, the cell taken.
			var self = Self();
			Assert.Equal(1800, self.GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32());
			// 50 bucks, less 20 for the cell, 20 for the squad and 5 for the attack, and 20 won.
			Assert.Equal(25, self.GetProperty("player").GetProperty("resources").GetProperty("bucks").GetInt32());
			Assert.Equal(10, self.GetProperty("player").GetProperty("npcRating").GetInt32());
			Assert.Equal("1", Cell("zone1").GetProperty("playerId").GetString());

			_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.GlobalMap, 600));
		}

		[Fact]
		public void ADeployUnderTheCannonIsLostAsTheSimulationHasIt()
		{
			OpenMap();
			Explore("0x1");

			Fight("zone5", 33, 2);

			// The end dialog tells what the battle's simulation came to: lost, the whole squad with it.
			var result = evtedor.battle.State.instance.getResult();
			Assert.False(result.victory);
			var losses = result.squads.get(4).losses.units;
			Assert.Equal(10, losses);
			var shown = Ui.Describe();
			Assert.Contains(EndDialog + "/_titleText \"battle_end_title_lose\"", shown);
			Assert.Contains("_lossItemPrefab(Clone)/_countText \"" + losses + "\"", shown);
			// The server replayed the same battle: no cell taken, the NPC rating lower.
			var self = Self();
			Assert.Equal(5, self.GetProperty("player").GetProperty("npcRating").GetInt32());
			Assert.False(Cell("zone5").TryGetProperty("playerId", out _));
			// The squad's losses left it: none of its riflemen are left.
			Assert.Equal(0, self.GetProperty("squads").GetProperty("4").GetProperty("units").GetProperty("count").GetInt32());
		}

		[Fact]
		public void TheLostBattlesOfferLeadsToWhatItOffers()
		{
			// The offer the shared logic chose after the lost battle (a squad without a hero) shows on its end dialog.
			Assert.Equal("LackOfHero", Self().GetProperty("battleOfferId").GetString());
			Assert.Contains("_battleOfferPanelPrefab(Clone)/text \"battle_offer_LackOfHero\"", Ui.Describe());

			Assert.StartsWith("called", _game.Send("_battleOfferPanelPrefab(Clone)", "ButtonClickHandler"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && Ui.Find("ScreenPlayerMarket(Clone)") != null, 600), GameStateManager.GameState + Ui.Describe());
		}

		[Fact]
		public void APlayersBaseFoundByTheEnemySearchIsBeaten()
		{
			AnotherDeviceFindsTheFirstPlayersBase();

			Fight("zone5", 18, 2);

			var shown = Ui.Describe();
			Assert.Contains(EndDialog + "/_titleText \"battle_end_title_win\"", shown);
			Assert.Contains("_ratingItemPrefab(Clone)/_value \"+1\"", shown);
			Assert.Equal("2", Cell("zone5").GetProperty("playerId").GetString());
		}

		[Fact]
		public void ABattleLostOnAPlayersBaseEndsWithItsDialog()
		{
			// The tester's state tools put a cannon by the landing point on the first player's base.
			var first = _game.Server.LinksOf("1")["ODIN"];
			Assert.StartsWith("saved the state of ", Player.Editor.States("save guarded " + first));
			var path = Path.Combine(UnityEngine.Application.persistentDataPath, "StatesDev", "guarded.json");
			var state = JsonNode.Parse(File.ReadAllText(path));
			var id = state["map"]["lastItemId"].GetValue<int>() + 1;
			state["map"]["items"][id.ToString()] = JsonNode.Parse("{\"itemId\":" + id + ",\"defId\":\"cannon\",\"level\":0,\"coords\":{\"x\":18,\"y\":10},\"state\":{\"stateId\":\"idle\",\"startTime\":0,\"endTime\":0}}");
			state["map"]["lastItemId"] = id;
			File.WriteAllText(path, state.ToJsonString());
			Assert.StartsWith("loaded the state guarded", Player.Editor.States("load guarded " + first));
			AnotherDeviceFindsTheFirstPlayersBase();

			Fight("zone5", 18, 2);

			Assert.Contains(EndDialog + "/_titleText \"battle_end_title_lose\"", Ui.Describe());
			_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.GlobalMap, 600));
		}

		/// <summary>Another player, on a device of its own, trains its squad and explores zone5, where the enemy search
		/// finds the first player's base, the one the server holds.</summary>
		private void AnotherDeviceFindsTheFirstPlayersBase()
		{
			GameSession.StartAndAcceptTerms(_game.Server.BaseUrl);
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			PlayerLoop.RunFrames(30);
			OpenMap();
			_game.Send("ScreenGlobal(Clone)/_trainSquadsMenu", "OnStrengthenSquads");
			_game.Send("StrengthenSquadsDialog(Clone)", "OnHireButtonClicked");
			SquadTrained();
			Explore("0x1");
			// The enemy can be changed once its period is over.
			PlayerLoop.RunFrames(90);
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/zone5"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("GlobalItemPopup/ChangeEnemy"));
			Assert.True(PlayerLoop.RunUntil(() => Cell("zone5").TryGetProperty("playerMapId", out _), 600));
			Assert.Equal("1", Cell("zone5").GetProperty("playerId").GetString());
			PlayerLoop.RunFrames(10);
		}

		private JsonElement Self()
		{
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
		}

		/// <summary>The cell among the player's open cells on the server (an empty object where it is not open).</summary>
		private JsonElement Cell(string cellId)
		{
			return Self().GetProperty("globalMap").GetProperty("openCells").TryGetProperty(cellId, out var cell) ? cell : JsonDocument.Parse("{}").RootElement;
		}

		private void OpenMap()
		{
			if (GameStateManager.GameState != GameState.GlobalMap)
				_game.Send("ScreenLocal(Clone)", "GotoFight");
			Assert.Equal(GameState.GlobalMap, GameStateManager.GameState);
		}

		private void Explore(string place)
		{
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/Cells/" + place));
			PlayerLoop.RunFrames(5);
			Assert.StartsWith("called", _game.Send("_cellPopupPrefab(Clone)", "OnClicked"));
			PlayerLoop.RunFrames(20);
		}

		/// <summary>Attacks the cell, lands the squad at the point of the battle's ground, speeds the battle up
		/// and waits for its end dialog.</summary>
		private void Fight(string cell, int x, int y)
		{
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/" + cell));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("GlobalItemPopup/StartBattle"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find(SquadButton) != null, 900));
			Assert.StartsWith("clicked", Ui.Click(SquadButton));
			Assert.StartsWith("clicked", Ui.Click("Battle/Home(Clone)", new UnityEngine.Vector3(x, 0, y)));
			for (var i = 0; i < 2; i++)
			{
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerDown");
				Ui.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerUp");
			}
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("BattleEndDialog(Clone)/_titleText") != null, 3000));
			PlayerLoop.RunFrames(30);
		}
	}
}
