using System;
using System.IO;
using System.Text.Json;
using Player;
using Prime31;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>A start from the link of a campaign with an offer pack (the Facebook stand-in's app link): the offer
	/// shows at the start, which the user closes.</summary>
	public class OfferLinkSession : IDisposable
	{
		public const string OfferLink = "https://evtedor.example/open?dlcampaign=welcome_pack";
		public GameSession Game { get; }
		/// <summary>What showed when the start was done.</summary>
		public string ShownAtStart { get; }

		public OfferLinkSession()
		{
			Environment.SetEnvironmentVariable("EVTEDOR_FB_APP_LINK", OfferLink);
			try
			{
				Game = new GameSession();
			}
			finally
			{
				Environment.SetEnvironmentVariable("EVTEDOR_FB_APP_LINK", null);
			}
			ShownAtStart = Ui.Describe();
			Game.Send("OfferDialog(Clone)", "Close");
		}

		/// <summary>The starts of later tests are not opened from this link (AppLinkService keeps it for the process).</summary>
		public void Dispose()
		{
			Game.Dispose();
			LinkedSession.ForgetLinks();
		}
	}

	/// <summary>
	/// The shop and its purchases, offers and sales from one start: a buff bought for premium currency, a pack the
	/// player cannot afford, a black market built and its lot bought, a premium pack for money (cancelled by the store; with the test's own call, refused by
	/// the receipt check), the offer of the start's link, the resource sale of the headquarters' first upgrade, and the
	/// plain packs where no payment wall comes. Each job closes what it opened; together they spend less premium
	/// currency than a new player has.
	/// </summary>
	[Collection("start")]
	public class ShopTests : IClassFixture<OfferLinkSession>
	{
		private const string Premium = "ScreenPlayerMarket(Clone)/_premiumMarketContent/_scrollRect/content/_itemPrefab(Clone)";
		private const string Pack = Premium + "#2", Subscription = Premium + "#3", Chest = Premium + "#4", Shield = Premium + "#9";

		private readonly OfferLinkSession _session;
		private readonly GameSession _game;

		public ShopTests(OfferLinkSession session)
		{
			_session = session;
			_game = session.Game;
		}

		[Fact]
		public void AShieldBoughtInThePremiumTabProtectsTheBase()
		{
			var real = Bar("real");
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			var shown = Ui.Describe();
			foreach (var item in new[] { "real_500_name", "LOTTERY_CHEST_NAME", "BUFF_SHIELD_NAME", "BUILDERS_BASE_MARKET_TITLE" })
				Assert.Contains(item, shown);
			Assert.StartsWith("called", _game.Send(Shield, "OnClick"));
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_resourcesBlock/_okButton [button] \"20\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			PlayerLoop.RunFrames(20);

			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_shieldStatusText \"23h 59m\"", Ui.Describe());
			Assert.Equal(real - 20, Bar("real"));
		}

		[Fact]
		public void ABlackMarketBuiltFromTheShopSellsItsLotForBucks()
		{
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			Tap("ScreenPlayerMarket(Clone)/_tabsManager/Support/_button");
			Assert.StartsWith("called", _game.Send(ShopItem("BLACK_MARKET_NAME"), "OnClick"));
			Tap("MapItemBase(Clone)");
			Tap("Button_Accept/_button");
			// Its second of building is sped up for nothing.
			Tap("Button_SpeedUp/_button");
			Tap("Button_BlackMarket/_button");
			const string Lot = "StaticCanvas/BlackMarketDialog(Clone)/_itemsContainer/_itemPrefab(Clone)";
			Assert.Contains(Lot + "/_name \"LOTTERY_TOKEN_NAME\"", Ui.Describe());
			Assert.Contains(Lot + "/_availableValue \"3\"", Ui.Describe());
			var bucks = Bar("bucks");

			Assert.StartsWith("called", _game.Send("BlackMarketDialog(Clone)/_itemsContainer/_itemPrefab(Clone)", "OnClicked"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.Contains(Lot + "/_availableValue \"2\"", Ui.Describe());
			Assert.Equal(bucks - 30, Bar("bucks"));
			_game.Send("BlackMarketDialog(Clone)", "Close");
			Tap(Located("blackMarket"));
		}

		[Fact]
		public void AGuerillaFacilityBuiltFromTheShopOpensItsMarket()
		{
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			Tap("ScreenPlayerMarket(Clone)/_tabsManager/Support/_button");
			Assert.StartsWith("called", _game.Send(ShopItem("GUERILLA_FACILITY_NAME"), "OnClick"));
			Tap("MapItemBase(Clone)");
			Tap("Button_Accept/_button");
			Tap("Button_SpeedUp/_button");
			Tap("Button_GuerillaMarket/_button");
			Assert.Contains("StaticCanvas/ScreenGuerillaMarket(Clone)/_tabLabelText \"guerilla_support_market_type_label\"", Ui.Describe());

			Tap("ScreenGuerillaMarket(Clone)/_tabsManager/GuerillaDefense/_button");
			Assert.Contains("StaticCanvas/ScreenGuerillaMarket(Clone)/_tabLabelText \"guerilla_defence_market_type_label\"", Ui.Describe());
			_game.Send("ScreenGuerillaMarket(Clone)", "Close");
			Tap(Located("guerillaFacility"));
		}

		[Fact]
		public void APackOfChestsThePlayerCannotAffordLeadsToThePremiumPacks()
		{
			var real = Bar("real");
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			Assert.StartsWith("called", _game.Send(Chest, "OnClick"));
			Assert.Contains("StaticCanvas/ChestInfoDialog(Clone)/_multipleButton/_priceText \"250\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("ChestInfoDialog(Clone)", "BuyPack"));

			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_title \"NOT_ENOUGTH_REAL_DIALOG_LABEL\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			var shown = Ui.Describe();
			Assert.DoesNotContain("ChestInfoDialog(Clone)", shown);
			Assert.Contains(Premium + "/_bottomText \"real_500_name\"", shown);
			Assert.Equal(real, Bar("real"));
			_game.Send("ScreenPlayerMarket(Clone)", "Close");
		}

		[Fact]
		public void APremiumPackForMoneyIsCancelledByTheStoreAndCreditsNothing()
		{
			var real = Bar("real");
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			Assert.StartsWith("called", _game.Send(Pack, "OnClick"));
			PlayerLoop.RunFrames(20);

			Assert.Contains("StaticCanvas/ScreenMessage(Clone)/_alert \"purchasing_item_error\"", Ui.Describe());
			Assert.Equal(real, Bar("real"));
			_game.Send("ScreenPlayerMarket(Clone)", "Close");
		}

		[Fact]
		public void APurchaseTheStoreLetsThroughIsRefusedByTheReceiptCheck()
		{
			var real = Bar("real");
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			GoogleIAB.SucceedPurchasesInTest = true;
			try
			{
				Assert.StartsWith("called", _game.Send(Pack, "OnClick"));
				Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("\"purchasing_item_error\""), 900));
			}
			finally
			{
				GoogleIAB.SucceedPurchasesInTest = false;
				// The store's account keeps the purchase the client could not consume; later starts begin without it.
				GoogleIAB.consumeProduct("real_pack_1");
			}
			Assert.Equal(real, Bar("real"));
			// The server's state, once it has the client's commands, holds as much and no pending payment.
			Assert.True(PlayerLoop.RunUntil(() => Real() == real, 600));
			Assert.False(Self().TryGetProperty("pendingPayments", out _));
			_game.Send("ScreenPlayerMarket(Clone)", "Close");
		}

		[Fact]
		public void TheOfferOfTheLinkShowsAtStartAndItsPurchaseForMoneyIsCancelled()
		{
			Assert.Contains("StaticCanvas/OfferDialog(Clone)/_profitLabelText \"300%\"", _session.ShownAtStart);
			var real = Bar("real");
			Assert.StartsWith("called", _game.Send("ScreenMain(Clone)", "LocalOfferPressed"));
			Assert.Contains("StaticCanvas/OfferDialog(Clone)/_realRewardText \"100\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send("OfferDialog(Clone)", "OnBuy"));
			PlayerLoop.RunFrames(20);

			Assert.Contains("StaticCanvas/ScreenMessage(Clone)/_alert \"purchasing_item_error\"", Ui.Describe());
			Assert.Equal(real, Bar("real"));
			_game.Send("OfferDialog(Clone)", "Close");
		}

		[Fact]
		public void TheSubscriptionIsSoldForMoneyAndTheStoreCancelsIt()
		{
			// The subscription's truck stands at the base; without a subscription it is empty and a tap gives nothing.
			Assert.StartsWith("called", _game.Send("TruckCollector(Clone)", "OnClicked"));
			Assert.DoesNotContain("SubscriptionDialog(Clone)", Ui.Describe());
			var real = Bar("real");
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			Assert.Contains(Premium + "/_topText \"20 a day for 30 days\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send(Subscription, "OnClick"));
			PlayerLoop.RunFrames(20);

			Assert.Contains("StaticCanvas/ScreenMessage(Clone)/_alert \"purchasing_item_error\"", Ui.Describe());
			Assert.Equal(real, Bar("real"));
			Assert.True(!Self().TryGetProperty("subscription", out var subscription) || subscription.ValueKind == JsonValueKind.Null);
			_game.Send("ScreenPlayerMarket(Clone)", "Close");
		}

		[Fact]
		public void TheResourceSaleOfTheFirstHeadquartersUpgradeIsBoughtForPremiumCurrency()
		{
			Tap("Location/headquarters-0");
			Tap("Button_Upgrade/_button");
			Assert.StartsWith("called", _game.Send("UpgradeDialog(Clone)", "OnUpgradeClicked"));
			Tap("Button_SpeedUp/_button");
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			PlayerLoop.RunFrames(20);
			Assert.Contains("StaticCanvas/ResourceSaleDialog(Clone)/_discountedPrice \"20\"", Ui.Describe());
			// The home screen's bars.
			int real = Bar("real"), stone = Bar("stone");

			Assert.StartsWith("called", _game.Send("ResourceSaleDialog(Clone)", "Buy"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnOk"));
			PlayerLoop.RunFrames(20);
			Assert.Contains("StaticCanvas/ScreenMessage(Clone)/_warning \"resource_sale_resources_bought\"", Ui.Describe());
			Assert.Equal(real - 20, Bar("real"));
			Assert.Equal(stone + 3250, Bar("stone"));
			Tap("Location/headquarters-0");
		}

		[Fact]
		public void WithNoPaymentWallTheShopOffersThePlainPremiumPacks()
		{
			Assert.StartsWith("called", _game.Send("ScreenMain(Clone)", "OnAddRealsClicked"));
			var shown = Ui.Describe();
			Assert.Contains("StaticCanvas/ScreenPlayerMarket(Clone)/_tabLabelText \"inapp_market_type_label\"", shown);
			Assert.Contains(Premium + "/_bottomText \"real_500_name\"", shown);
			_game.Send("ScreenPlayerMarket(Clone)", "Close");
		}

		/// <summary>The path of the home base's building of this type (its id follows the buildings built before it).</summary>
		private static string Located(string type)
		{
			return System.Text.RegularExpressions.Regex.Match(Ui.Describe(), "Location/" + type + "-\\d+").Value;
		}

		/// <summary>The path of the shop's building of this name in the tab shown.</summary>
		internal static string ShopItem(string name)
		{
			const string Item = "ScreenPlayerMarket(Clone)/_marketElementsContent/_scrollRect/content/_itemPrefab(Clone)";
			var names = System.Text.RegularExpressions.Regex.Matches(Ui.Describe(), System.Text.RegularExpressions.Regex.Escape(Item) + "/_nameText \"(\\w+)\"");
			for (var i = 0; i < names.Count; i++)
				if (names[i].Groups[1].Value == name)
					return Item + "#" + (i + 1);
			return Item + " (no " + name + ")";
		}

		internal static void Tap(string path)
		{
			Assert.StartsWith("clicked", Ui.Click(path));
			PlayerLoop.RunFrames(10);
		}

		/// <summary>The amount of a resource on the home screen's bar.</summary>
		internal static int Bar(string resource)
		{
			var match = System.Text.RegularExpressions.Regex.Match(Ui.Describe(), "ScreenMain\\(Clone\\)/_" + resource + "/_valueText \"([\\d ]+)\"");
			return int.Parse(match.Groups[1].Value.Replace(" ", ""));
		}

		private JsonElement Self()
		{
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
		}

		private int Real()
		{
			return Self().GetProperty("player").GetProperty("resources").GetProperty("real").GetInt32();
		}
	}
	/// <summary>A start where the operators' definitions have the global offer running (its window, in
	/// `offerSettings.global`, reaches now; a pack whose restriction the player meets listed before `global_pack`,
	/// which replaces it): the offer shows at the start, which the user closes.</summary>
	public class GlobalOfferSession : IDisposable
	{
		public GameServer.GameServer Server { get; }
		public GameSession Game { get; }
		/// <summary>What showed when the start was done.</summary>
		public string ShownAtStart { get; }

		public GlobalOfferSession()
		{
			var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			Server = GameSession.StartOnDefinitions(defs => defs
				.Replace("\"startTime\": 0,\n\t\t\t\"offers\": [", "\"startTime\": " + now + ",\n\t\t\t\"offers\": [\n\t\t\t\t\"welcome_pack\",")
				.Replace("\"welcome_pack\": {\n\t\t\t\"tier\"", "\"welcome_pack\": {\n\t\t\t\"restriction\": {\"playerLevel\": 1},\n\t\t\t\"tier\"")
				.Replace("\"global_pack\"\n\t\t\t],\n\t\t\t\"duration\": 0", "\"global_pack\"\n\t\t\t],\n\t\t\t\"duration\": 86400000"));
			ShownAtStart = Ui.Describe();
			Ui.Send("OfferDialog(Clone)", "Close");
			PlayerLoop.RunFrames(10);
		}

		public void Dispose()
		{
			GameSession.End(Server);
		}
	}

	/// <summary>
	/// What the operators schedule and what later players see: the global offer of the definitions' window (bought for
	/// money: cancelled by the store), the subscription's dialog from the truck of a subscription that ended, and a sale,
	/// which starts for a player past the main tutorial (the sale of the lottery chest, bought for premium currency).
	/// The last two load the player's state with the state tools, so they run after the first, in the order written.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.InOrderWritten", "Evtedor.Tests")]
	public class ShopOffersSalesTests : IClassFixture<GlobalOfferSession>
	{
		private readonly GlobalOfferSession _session;

		public ShopOffersSalesTests(GlobalOfferSession session)
		{
			_session = session;
		}

		[Fact]
		public void TheGlobalOfferShowsAtStartAndItsPurchaseForMoneyIsCancelled()
		{
			Assert.Contains("StaticCanvas/OfferDialog(Clone)/_profitLabelText \"150%\"", _session.ShownAtStart);
			var real = ShopTests.Bar("real");
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_globalOffer/_countdownLabel/_text", Ui.Describe());
			Assert.StartsWith("called", Send("ScreenMain(Clone)", "GlobalOfferPressed"));
			Assert.Contains("StaticCanvas/OfferDialog(Clone)/_realBonusText \"50\"", Ui.Describe());
			Assert.StartsWith("called", Send("OfferDialog(Clone)", "OnBuy"));
			PlayerLoop.RunFrames(20);

			Assert.Contains("StaticCanvas/ScreenMessage(Clone)/_alert \"purchasing_item_error\"", Ui.Describe());
			Assert.Equal(real, ShopTests.Bar("real"));
			Send("OfferDialog(Clone)", "Close");
		}

		[Fact]
		public void ATruckOfASubscriptionThatEndedOpensTheSubscriptionDialog()
		{
			// A player's subscription whose day's reward waits on its truck and which ends in ten seconds, loaded with the
			// state tools (the name's stage done, so the next session starts no tutorial).
			var end = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 10000;
			Load("subscription-ending", "\"subscription\": {\"endTime\": " + end + ", \"nextCollectTime\": 0, \"dailyResources\": {\"real\": 20}, \"points\": 10, \"timeZone\": 0}, "
				+ "\"tutorialStagesDone\": {\"enterName0\": true}");
			Assert.True(PlayerLoop.RunUntil(() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() > end + 500, 3000));

			Assert.StartsWith("called", Send("TruckCollector(Clone)", "OnClicked"));
			Assert.Contains("StaticCanvas/SubscriptionDialog(Clone)/_pointsEarned \"10\"", Ui.Describe());
			Assert.StartsWith("called", Send("SubscriptionDialog(Clone)", "OnActivateClicked"));
			Assert.Contains("StaticCanvas/ScreenPlayerMarket(Clone)/_tabLabelText \"inapp_market_type_label\"", Ui.Describe());
			Send("ScreenPlayerMarket(Clone)", "Close");
		}

		[Fact]
		public void ASaleForAPlayerPastTheMainTutorialSellsTheLotteryChestForLess()
		{
			const string Chest = "ScreenPlayerMarket(Clone)/_premiumMarketContent/_scrollRect/content/_itemPrefab(Clone)#4";
			// The player's state with the main tutorial's last stage and the name's stage done (a player past both, whose
			// next session starts no tutorial), loaded with the state tools.
			Load("past-tutorial", "\"tutorialStagesDone\": {\"stage10\": true, \"enterName0\": true}");
			var real = ShopTests.Bar("real");

			Assert.StartsWith("called", Send("ScreenLocal(Clone)", "OpenShopButton"));
			Assert.StartsWith("called", Send(Chest, "OnClick"));
			Assert.Contains("StaticCanvas/ChestInfoDialog(Clone)/_oneButton/_oldPriceText \"60\"", Ui.Describe());
			Assert.Contains("StaticCanvas/ChestInfoDialog(Clone)/_oneButton/_priceText \"40\"", Ui.Describe());
			Assert.StartsWith("called", Send("ChestInfoDialog(Clone)", "BuyOne"));
			Assert.StartsWith("called", Send("SimpleDialog(Clone)", "OnOk"));
			PlayerLoop.RunFrames(20);
			Assert.Equal(real - 40, ShopTests.Bar("real"));
		}

		/// <summary>The player's state saved, its done tutorial stages replaced by these fields, and
		/// loaded under this name with the state tools: the game starts again.</summary>
		private static void Load(string name, string fields)
		{
			Assert.StartsWith("saved the state of ", Editor.States("save " + name + "-before"));
			var path = Path.Combine(Application.persistentDataPath, "StatesDev");
			var saved = File.ReadAllText(Path.Combine(path, name + "-before.json"));
			File.WriteAllText(Path.Combine(path, name + ".json"), System.Text.RegularExpressions.Regex.Replace(saved, "\"tutorialStagesDone\": \\{[^}]*\\}", fields));
			Assert.EndsWith("the game starts again", Editor.States("load " + name));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState != GameState.Location, 100));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && Ui.Find("ScreenMain(Clone)/_real") != null, 3000));
			PlayerLoop.RunFrames(30);
		}

		private static string Send(string path, string method)
		{
			var answer = Ui.Send(path, method);
			PlayerLoop.RunFrames(10);
			return answer;
		}
	}
}
