using System.Linq;
using System.Text.Json;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// A hero placed on the player's mine, on a start of its own (the mine is won in battle first): a hero from the
	/// premium market's hero chest, the mine explored and its battle won, then the mine's hero slot tapped and the
	/// hero placed there.
	/// </summary>
	[Collection("start")]
	public class HeroesMineTests : IClassFixture<GameSession>
	{
		private readonly GameSession _game;

		public HeroesMineTests(GameSession game)
		{
			_game = game;
		}

		private JsonElement State()
		{
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement;
		}

		private void Call(string path, string method)
		{
			var answer = _game.Send(path, method);
			Assert.True(answer.StartsWith("called"), answer + "\n" + Ui.Describe());
		}

		[Fact]
		public void AHeroPlacedOnTheMineGuardsIt()
		{
			Call("ScreenLocal(Clone)", "OpenShopButton");
			Call("ScreenPlayerMarket(Clone)/_premiumMarketContent/_scrollRect/content/_itemPrefab(Clone)#5", "OnClick");
			Call("ChestInfoDialog(Clone)", "BuyOne");
			Call("SimpleDialog(Clone)", "OnOk");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("UiEffectModal(Clone)") != null, 300));
			Call("UiEffectModal(Clone)", "Close");
			Call("ChestInfoDialog(Clone)", "Close");
			Call("ScreenPlayerMarket(Clone)", "Close");

			// The mine won in battle (as in GlobalMapTests): a squad hired, the mine explored and attacked.
			Call("ScreenLocal(Clone)", "GotoFight");
			Call("ScreenGlobal(Clone)/_trainSquadsMenu", "OnStrengthenSquads");
			Call("StrengthenSquadsDialog(Clone)", "OnHireButtonClicked");
			Assert.True(PlayerLoop.RunUntil(() => State().GetProperty("self").GetProperty("squads").GetProperty("4").GetProperty("units") is var units
				&& units.GetProperty("count").GetInt32() > 0 && !units.TryGetProperty("trainingCount", out _), 900));
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/mine1"));
			PlayerLoop.RunFrames(5);
			Call("_cellPopupPrefab(Clone)", "OnClicked");
			Assert.True(PlayerLoop.RunUntil(() => State().GetProperty("self").GetProperty("globalMap").GetProperty("openCells").TryGetProperty("mine1", out var cell)
				&& cell.TryGetProperty("playerMapId", out _), 600));
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/mine1"));
			PlayerLoop.RunFrames(10);
			Call("MineGlobalItemPopup", "OnAttackClicked");
			GameSession.WinTheBattle();
			Call("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.OurMine && Ui.Find("ScreenMine(Clone)/_nameText") != null, 900));

			// The mine's hero slot: the heroes to choose from; the one tapped takes its place on the mine's map.
			Call("ScreenMine(Clone)/_unitsContainer/_unitItemPrefab(Clone)", "OnButtonClick");
			Call("ScreenHeroSelect(Clone)/_heroesContent/_scrollRect/content/gustavo", "OnClick");
			Assert.StartsWith("clicked", Ui.Click("MapItemBase(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("Button_Accept/_button"));
			PlayerLoop.RunFrames(10);
			var shown = Ui.Describe();
			Assert.Equal(GameState.OurMine, GameStateManager.GameState);
			Assert.Matches(@"Location/heroPlace-\d+ \[tap\]", shown);
			Assert.Matches(@"MapItemUI_heroPlace-\d+/Layout/_labelsPrefab\(Clone\)/CaptionLabel ""gustavo_name""", shown);
			// On the server: the hero on the mine's map, its place among the mine's items.
			PlayerLoop.Paced = false;
			try
			{
				Assert.True(PlayerLoop.RunUntil(() => State().GetProperty("self").GetProperty("heroes").EnumerateObject()
					.Any(h => h.Value.TryGetProperty("mapId", out var mapId) && mapId.GetString() == "mine_mine1"), 3000));
			}
			finally
			{
				PlayerLoop.Paced = true;
			}
			var map = State().GetProperty("map");
			Assert.Equal("mine_mine1", map.GetProperty("id").GetString());
			Assert.Contains(map.GetProperty("items").EnumerateObject(), i => i.Value.GetProperty("defId").GetString() == "heroPlace");
		}
	}
}
