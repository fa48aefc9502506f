/*
 * Sends purchase and offer analytics to the statistics system and switches the store visibility of
 * promoted in-app products. The constructor subscribes handlers to the game-logic events and the
 * payment manager's purchase event, and Dispose removes those same handlers. A generated offer
 * produces an offer event and reveals the matching promo product. A successful purchase produces a
 * payment event and hides that promo product again. A one-off first-payment event waits on the
 * player's max-purchase data until that data changes.
 */
using System;
using System.Linq;
using Elravan.Log;
using Elravan.Payments;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using JsonFx.Json;
using Evtedor.Statistic.Events;

namespace Evtedor.Statistic {
	public class PaymentListener : IDisposable {
		private readonly ISharedLogic _logic;
		private readonly IPaymentManager _paymentManager;

		public PaymentListener(ISharedLogic logic, IPaymentManager paymentManager) {
			_logic = logic;
			_paymentManager = paymentManager;

			_logic.DataInited += OnDataInited;
			_logic.OfferGenerated += OnOfferGenerated;

			_paymentManager.PurchaseSucceeded += OnPurchaseSucceded;
		}

		public void Dispose() {
			_logic.DataInited -= OnDataInited;
			_logic.OfferGenerated -= OnOfferGenerated;

			_paymentManager.PurchaseSucceeded -= OnPurchaseSucceded;
		}
		
		private void OnDataInited(GameData gameData) {
			// The handler is attached only when no max purchase is recorded at init, so players
			// who have already paid never get a first-payment event.
			if (string.IsNullOrEmpty(gameData.self.maxIapPurchased)) {
				gameData.self.maxIapPurchasedDataChanged += OnMaxIapPurchasedChanged;
			}
		}

		private void OnOfferGenerated(string tier, string slot) {
			// Exits without sending anything if the offer is missing at any level, which keeps the
			// indexers below from throwing.
			if (_logic.Data.self.offers == null || _logic.Data.self.offers.current == null || !_logic.Data.self.offers.current.ContainsKey(tier) || !_logic.Data.self.offers.current[tier].ContainsKey(slot)) {
				return;
			}

			var offerData = _logic.Data.self.offers.current[tier][slot];
			var offerGenerated = StatisticSystem.CreateEvent<OfferGeneratedEvent>();
			offerGenerated.ReasonType = tier;

			var chestRewards = new System.Collections.Generic.Dictionary<string, int>();
			if (offerData.rewards.chests != null) {
				foreach (var chestData in offerData.rewards.chests) {
					// Dictionary.Add throws if two chest entries share an id.
					chestRewards.Add(chestData.id, chestData.count);
				}
			}
			
			// With no chest rewards, Result stays unset instead of holding an empty JSON object.
			if (chestRewards.Count > 0) {
				offerGenerated.Result = JsonWriter.Serialize(chestRewards);
			}

			offerGenerated.SetOfferData(offerData, _logic.Defs);
			offerGenerated._revenue = _logic.Data.self.moneySpentIapPurchased;
			
			StatisticSystem.SendEvent(offerGenerated);

			// The break reveals only the first promo product whose value id and slot match this
			// tier and slot.
			foreach (var productKey in _logic.Defs.products.Keys) {
				var prod = _logic.Defs.products[productKey];
				if (prod.promo == true && prod.valueId == tier && prod.offerSlot == slot) {
					_paymentManager.SetPromotionInappVisibilityStatus(productKey, true);
					break;
				}
			}
		}

		private void OnPurchaseSucceded(IPayment payment) {
			var productId = payment.ProductId;
			// Both indexers throw if the product id or its value id is missing from the defs.
			var prod = _logic.Defs.products[productId];
			var valueId = prod.valueId;
			var prodValue = _logic.Defs.productValues[valueId];
			var item = _paymentManager.InAppItems.FirstOrDefault(i => i.ProductId == productId);

			var currency = "USD";
			// The cast truncates, so a price of 4.99 is reported as 4.
			var price = (int)prodValue.usdPrice;
			
			// The store's currency and price replace the USD default only when the item exists and
			// has a non-empty currency.
			if (item != null &&!string.IsNullOrEmpty(item.Currency)) {
				currency = item.Currency;
				price = (int)item.Price;
			}

			Tracer.Log("Sending payment event", TagType.ANALYTICS);
			StatisticSystem.PaymentEvent(productId, payment.Receipt, payment.Signature, currency, price);

			// Hides the promo product once it is bought, which reverses the reveal done in
			// OnOfferGenerated.
			if (prod.promo == true && prod.offerSlot != null) {
				_paymentManager.SetPromotionInappVisibilityStatus(productId, false);
			}
		}

		private void OnMaxIapPurchasedChanged(IapPurchasedPriceData data) {
			if (_paymentManager != null && !string.IsNullOrEmpty(data.productId)) {
				var item = _paymentManager.InAppItems.FirstOrDefault(iap => iap.ProductId == data.productId);

				if (item != null) {
					// The handler unsubscribes only after sending the event, so it fires once. If
					// the store item is not found, it stays attached and tries again on the next
					// change.
					if (_logic != null && _logic.Data != null) {
						StatisticSystem.FirstPaymentEvent(item.Currency, (int)item.Price);
						_logic.Data.self.maxIapPurchasedDataChanged -= OnMaxIapPurchasedChanged;
					}
				}
			}
		}
	}
}
