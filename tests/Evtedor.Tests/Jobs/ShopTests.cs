using System;
using System.Reflection;
using System.Text.Json;
using Prime31;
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
			var links = typeof(Core).Assembly.GetType("Evtedor.Services.ModelServices.AppLinks.AppLinkService")
				.GetField("_links", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			((System.Collections.IList) links).Clear();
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
		private const string Pack = Premium + "#2", Chest = Premium + "#3", Shield = Premium + "#8";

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
			Assert.StartsWith("called", _game.Send("ScreenPlayerMarket(Clone)/_marketElementsContent/_scrollRect/content/_itemPrefab(Clone)", "OnClick"));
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
			Tap("Location/blackMarket-7");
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

		private static void Tap(string path)
		{
			Assert.StartsWith("clicked", Ui.Click(path));
			PlayerLoop.RunFrames(10);
		}

		/// <summary>The amount of a resource on the home screen's bar.</summary>
		private static int Bar(string resource)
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
}
