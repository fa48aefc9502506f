/*
 * Builds the extra parameters attached to a purchase as a single JSON string under the "stats"
 * key. GetParams reads the product id from its first argument and gathers player, referrer, time,
 * price and A/B values through private helpers. It then serializes them together. Helpers that
 * read player data return 0 or an empty string while game data is not loaded. Price helpers query
 * the store's in-app item list, and the USD price comes from the product definitions.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Payments;
using Elravan.Server;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using System.Linq;
using JsonFx.Json;

namespace Evtedor.Statistic {
	public class PaymentParamsProvider : IAdditionalParamsProvider {
		private readonly ISharedLogic _logic;
		private readonly TimeProvider _timeProvider;
		private readonly IPaymentManager _payments;

		public PaymentParamsProvider(IPaymentManager payments, ISharedLogic logic) {
			_payments = payments;
			_logic = logic;
			_timeProvider = _logic.TimeProvider;
		}

		public Dictionary<string, string> GetParams(params object[] args) {
			// args must hold at least one element. A non-string argument becomes null, and then
			// GetUsdPrice throws because no definition key can equal null.
			string productId = args[0] as string;

			Dictionary<string, object> splitTestSwitchParams = new Dictionary<string, object>();
			splitTestSwitchParams["realBuyCount"] = GetBuyCount();
			splitTestSwitchParams["timestamp"] = GetTimestamp();
			splitTestSwitchParams["timezone"] = GetTimezone();
			splitTestSwitchParams["price"] = GetPrice(productId);
			splitTestSwitchParams["currency"] = GetCurrency(productId);
			splitTestSwitchParams["usdPrice"] =  GetUsdPrice(productId);
			splitTestSwitchParams["userLevel"] =  GetUserLevel();
			splitTestSwitchParams["country"] = GetUserCountry();
			splitTestSwitchParams["userRating"] = GetUserRating();
			splitTestSwitchParams["sessionNum"] = GetSessionNum();
			splitTestSwitchParams["referrerType"] = GetReferrerType();
			splitTestSwitchParams["referrerSource"] = GetReferrerSource();
			splitTestSwitchParams["referrerCampaign"] = GetReferrerCampaign();
			splitTestSwitchParams["hqLevel"] = GetHqLevel();
			splitTestSwitchParams["abCode"] = StatisticSystem.GetAbCode();
			splitTestSwitchParams["abGroup"] = StatisticSystem.GetAbGroups();

			// The values mix ints and strings, and they are written into one JSON object.
			string statsSerialized = JsonWriter.Serialize(splitTestSwitchParams);

			return new Dictionary<string, string>() {
				{"stats", statsSerialized}
			};
		}

		private int GetHqLevel() {
			if (_logic.Data == null) {
				return 0;
			}
			
			int hqLevel = 0;
			// TryGetValue leaves 0 when there is no "headquarters" entry, so such a player reports
			// level 1. A stored 2 reports 3.
			_logic.Data.self.levels.TryGetValue("headquarters", out hqLevel);
			return hqLevel + 1;
		}

		private string GetUserCountry() {
			if (_logic.Data == null) {
				return string.Empty;
			}

			return _logic.Data.self.player.region ?? string.Empty;
		}

		private string GetReferrerType() {
			return "appsflyer";
		}

		private string GetReferrerSource() {
			if (_logic.Data == null) {
				return string.Empty;
			}

			return _logic.Data.self.appsFlyerSource ?? string.Empty;
		}

		private string GetReferrerCampaign() {
			if (_logic.Data == null) {
				return string.Empty;
			}

			return _logic.Data.self.appsFlyerCampaign ?? string.Empty;
		}

		private int GetSessionNum() {
			if (_logic.Data == null) {
				return 0;
			}

			return _logic.Data.self.sessionNumber;
		}

		private int GetUserRating() {
			if (_logic.Data == null) {
				return 0;
			}
			
			return _logic.Data.self.player.rating ?? 0;
		}

		private int GetUserLevel() {
			if (_logic.Data == null) {
				return 0;
			}

			int exp = _logic.Data.self.player.exp ?? 0;

			// Like the HQ level, the computed level is shifted up by one before it is reported.
			return _logic.Queries.GetLevel(exp) + 1;
		}

		private int GetBuyCount() {
			if (_logic.Data == null) {
				return 0;
			}
			
			return _logic.Data.self.counterIapPurchased ?? 0;
		}

		private string GetTimestamp() {
			if (_logic.Data == null) {
				return string.Empty;
			}

			// Only the data check gates this. The time itself comes from the time provider
			// captured in the constructor.
			return _timeProvider.GetTime().ToString();
		}
		
		private string GetTimezone() {
			if (_logic.Data == null) {
				return string.Empty;
			}

			double? offset = _logic.Data.self.tzOffset;
			// The offset is divided by 3,600,000 milliseconds per hour, so 10800000 gives "3" and
			// 19800000 gives "5.5".
			return (offset == null) ? string.Empty : (offset / 3600000).ToString();
		}

		private string GetPrice(string productId) {
			var item = GetItem(productId);
			// An empty string means the store has no item for this product, for example when it is
			// not yet listed.
			return item == null ? string.Empty : item.Price.ToString();
		}

		private string GetCurrency(string productId) {
			var item = GetItem(productId);
			return item == null ? string.Empty : item.Currency;
		}

		private string GetUsdPrice(string productId) {
			// This is a linear scan over the product definitions. First throws if productId is not
			// a key, and the productValues indexer throws if the value id is missing.
			var valueId = _logic.Defs.products.First(kvp => kvp.Key == productId).Value.valueId;
			
			return _logic.Defs.productValues[valueId].usdPrice.ToString();
		}
		
		private InAppItem GetItem(string productId) {
			// Returns the first store item whose id matches, or null when none does.
			return _payments.InAppItems.FirstOrDefault(i => i.ProductId == productId);
		}
	}
}
