using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// The home base: build through the shop, upgrade and speed up, move, base layouts and base skins, from one
	/// start. Each job leaves no building selected and no dialog open; each moves its own building.
	/// </summary>
	[Collection("start")]
	public class HomeBaseTests : IClassFixture<GameSession>
	{
		private const string ShopItem = "ScreenPlayerMarket(Clone)/_marketElementsContent/_scrollRect/content/_itemPrefab(Clone)";

		private readonly GameSession _game;

		public HomeBaseTests(GameSession game)
		{
			_game = game;
		}

		[Fact]
		public void ABuildingBoughtInTheShopIsBuiltInTheBaseForItsPrice()
		{
			var stone = Amount("stone");
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			Tap("ScreenPlayerMarket(Clone)/_tabsManager/Economy/_button");
			Assert.Contains(ShopItem + "/_nameText \"WOOD_GENERATOR_NAME\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send(ShopItem, "OnClick"));
			Tap("MapItemBase(Clone)");
			Tap("Button_Accept/_button");
			PlayerLoop.RunFrames(20);

			Assert.Matches(@"Location/woodGenerator-\d+ \[tap\]", Ui.Describe());
			Assert.Equal(stone - 200, Amount("stone"));
			Assert.True(OnServer(() => Items().Any(i => i.GetProperty("defId").GetString() == "woodGenerator"
				&& i.GetProperty("state").GetProperty("stateId").GetString() == "building")));
		}

		[Fact]
		public void ABuildingThePlayerCannotAffordAsksForItsPriceInPremiumCurrency()
		{
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			Tap("ScreenPlayerMarket(Clone)/_tabsManager/Defense/_button");
			Assert.StartsWith("called", _game.Send(ShopItem, "OnClick"));
			Tap("MapItemBase(Clone)");
			Tap("Button_Accept/_button");

			var shown = Ui.Describe();
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_title \"REAL_USAGE_DIALOG_LABEL\"", shown);
			Assert.Matches("StaticCanvas/SimpleDialog\\(Clone\\)/_resourcesBlock/_okButton \\[button\\] \"\\d+\"", shown);
			// The dialog took the place of the buy tool; closing it leaves nothing bought.
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnClose"));
			Assert.Null(Ui.Find("MapItemBase(Clone)"));
			Assert.DoesNotContain(Items(), i => i.GetProperty("defId").GetString() == "cannon");
		}

		[Fact]
		public void AnUpgradeSpedUpForPremiumCurrencyRaisesTheLevel()
		{
			Tap("Location/headquarters-0");
			Tap("Button_Upgrade/_button");
			Assert.Contains("StaticCanvas/UpgradeDialog(Clone)/_upgradeDuration \"1h\"", Ui.Describe());
			// The building stays selected, its menu offering the speed-up.
			Assert.StartsWith("called", _game.Send("UpgradeDialog(Clone)", "OnUpgradeClicked"));
			Tap("Button_SpeedUp/_button");
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_title \"SPEED_UP_DIALOG_LABEL\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			PlayerLoop.RunFrames(20);

			Tap("Location/headquarters-0");
			Assert.Contains("MapItemUI_headquarters-0/Layout/_labelsPrefab(Clone)/LevelLabel \"Level 2\"", Ui.Describe());
			Tap("Location/headquarters-0");
			Assert.True(OnServer(() => Item("headquarters").GetProperty("level").GetInt32() == 1));
		}

		[Fact]
		public void ABuildingDraggedToAFreePlaceStandsThere()
		{
			Tap("Location/buildersBase-1");
			Assert.Equal("dragged Location/buildersBase-1", Player.Program.Drag("Location/buildersBase-1", 32, 8));
			PlayerLoop.RunFrames(20);
			Tap("Location/buildersBase-1");

			Assert.True(OnServer(() => Coords("buildersBase") == (32, 8)));
		}

		[Fact]
		public void ASavedLayoutAppliedPutsTheBuildingsBack()
		{
			OpenLayouts();
			Assert.StartsWith("called", _game.Send("MapLayoutsDialog(Clone)", "Save"));
			Assert.Contains("StaticCanvas/MapLayoutsDialog(Clone)/title \"mapLayouts_slot_prefix 1\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("MapLayoutsDialog(Clone)", "Close"));
			Tap("Location/workshop-5");
			Assert.StartsWith("dragged", Player.Program.Drag("Location/workshop-5", 30, 30));
			PlayerLoop.RunFrames(20);
			Tap("Location/workshop-5");
			Assert.True(OnServer(() => Coords("workshop") == (30, 30)));

			OpenLayouts();
			Assert.StartsWith("called", _game.Send("MapLayoutsDialog(Clone)", "Apply"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.True(OnServer(() => Coords("workshop") == (10, 24)));
		}

		[Fact]
		public void AnOwnedSkinChosenBecomesTheBasesLocation()
		{
			ApplySkin("desert");
			Assert.Contains("Location/Desert(Clone)", Ui.Describe());
			ApplySkin("home");
			Assert.Contains("Location/Home(Clone)", Ui.Describe());
		}

		/// <summary>The skins tab of the achievements dialog, the skin's apply button, yes, and the way home.</summary>
		private void ApplySkin(string skin)
		{
			_game.Send("ScreenLocal(Clone)", "OpenAchievementsButton");
			Tap("AchievementsDialog(Clone)/_tabsManager/Skins/_button");
			// The current skin's card has no apply button, so the first one shown is the other skin's.
			Assert.StartsWith("called SkinItem.OnApplySkinClicked()", _game.Send("_applySkinButton", "OnApplySkinClicked"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location
				&& _game.Server.StateJson().Contains("\"primaryLocation\":\"" + skin + "\"") && Ui.Find("AchievementsDialog(Clone)") != null, 600));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("called", _game.Send("AchievementsDialog(Clone)", "Close"));
		}

		private void OpenLayouts()
		{
			Tap("Location/buildersBase-1");
			Tap("Button_MapLayouts/_button");
			Assert.NotNull(Ui.Find("MapLayoutsDialog(Clone)"));
		}

		private static void Tap(string path)
		{
			Assert.StartsWith("clicked", Ui.Click(path));
			PlayerLoop.RunFrames(10);
		}

		/// <summary>The amount of a resource on the home screen's bar.</summary>
		private static int Amount(string resource)
		{
			var text = Regex.Match(Ui.Describe(), "ScreenMain\\(Clone\\)/_" + resource + "/_valueText \"([^\"]*)\"").Groups[1].Value;
			return int.Parse(text.Replace(" ", ""));
		}

		/// <summary>The map items of the player's base on the server.</summary>
		private JsonElement[] Items()
		{
			using var state = JsonDocument.Parse(_game.Server.StateJson());
			return state.RootElement.GetProperty("map").GetProperty("items").EnumerateObject().Select(p => p.Value.Clone()).ToArray();
		}

		private JsonElement Item(string defId)
		{
			return Items().First(i => i.GetProperty("defId").GetString() == defId);
		}

		private (int, int) Coords(string defId)
		{
			var coords = Item(defId).GetProperty("coords");
			return (coords.GetProperty("x").GetInt32(), coords.GetProperty("y").GetInt32());
		}

		/// <summary>Whether the server's state comes to show it, once the client has sent its batch (every ten
		/// seconds of its time: the frames run unpaced meanwhile).</summary>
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
}
