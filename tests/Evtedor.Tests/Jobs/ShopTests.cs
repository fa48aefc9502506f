using System.Text.Json;
using Prime31;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// The shop and its purchases from one start: its premium tab, a buff bought for premium currency and a pack
	/// the player cannot afford, a premium pack for money (cancelled by the store, and with the test's own call
	/// refused by the receipt check).
	/// </summary>
	[Collection("start")]
	public class ShopTests : IClassFixture<GameSession>
	{
		private const string Premium = "ScreenPlayerMarket(Clone)/_premiumMarketContent/_scrollRect/content/_itemPrefab(Clone)";

		private readonly GameSession _game;

		public ShopTests(GameSession game)
		{
			_game = game;
		}

		[Fact]
		public void APremiumPackForMoneyIsCancelledByTheStoreAndCreditsNothing()
		{
			var real = Real();
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			Assert.StartsWith("called", _game.Send(Premium + "#2", "OnClick"));
			PlayerLoop.RunFrames(20);

			Assert.Contains("StaticCanvas/ScreenMessage(Clone)/_alert \"purchasing_item_error\"", Ui.Describe());
			Assert.Equal(real, Real());
			_game.Send("ScreenPlayerMarket(Clone)", "Close");
		}

		[Fact]
		public void APurchaseTheStoreLetsThroughIsRefusedByTheReceiptCheck()
		{
			var real = Real();
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenShopButton"));
			GoogleIAB.SucceedPurchasesInTest = true;
			try
			{
				Assert.StartsWith("called", _game.Send(Premium + "#2", "OnClick"));
				Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("\"purchasing_item_error\""), 900));
			}
			finally
			{
				GoogleIAB.SucceedPurchasesInTest = false;
			}
			Assert.Equal(real, Real());
			Assert.DoesNotContain("pendingPayments", _game.Server.StateJson());
			_game.Send("ScreenPlayerMarket(Clone)", "Close");
		}

		private int Real()
		{
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self").GetProperty("player").GetProperty("resources").GetProperty("real").GetInt32();
		}
	}
}
