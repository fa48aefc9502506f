/*
 * Forwards game, purchase and social events to the ScientificRevenue plugin. Callers invoke the
 * public Notify methods directly, and the constructor also subscribes to shared-logic and
 * social-login events. Events arriving through SrEventRecieved are buffered in _storedEvents and
 * only reported when BatchChangesApplied fires, after which the buffer is cleared. The player
 * resource-change handler is attached on ApplyChangesStarted and detached on
 * ApplyChangesCompleted, so balance and tracked-resource reports come from changes made during a
 * change batch. Dispose removes every subscription and drops references; the service disposes the
 * old notifier whenever it replaces it.
 */
using Elravan.Social;
using Elravan.Log;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Extension;
using System;
using System.Collections.Generic;
using JsonFx.Json;

namespace Evtedor.Services.ModelServices.ScientificRevenue
{
	public class SrNotifier : ISrNotifier, IDisposable
	{
		/// <summary>
		/// Passed as the second argument of every notifyPaymentWallDisplayed call, for both the
		/// gold shop and offer walls.
		/// </summary>
		private const string StoreKey = "InGameStore";
		private ISharedLogic _logic;
		private IDataCenter _datacenter;
		private bool _isDisposed;
		/// <summary>
		/// Filled by OnSrEventRecieved and drained in arrival order by SendStoredEvents.
		/// </summary>
		private readonly List<evtedor.scientificRevenue.SrEventData> _storedEvents = new List<evtedor.scientificRevenue.SrEventData>();

		public SrNotifier(ISharedLogic logic, IDataCenter dataCenter)
		{
			_logic = logic;
			_datacenter = dataCenter;
			_logic.SrEventRecieved += OnSrEventRecieved;
			_logic.BatchChangesApplied += SendStoredEvents;
			_logic.ApplyChangesStarted += SubscribeResourceChange;
			_logic.ApplyChangesCompleted += UnsubscribeResourceChange;
			SocialManager.Instance.LoggedIn += SocialPlatformLoggedIn;
			SocialManager.Instance.LoggedOut += SocialPlatformLoggedOut;
		}

		/// <summary>
		/// Set by ScientificRevenueService.GetGoldSlotsInner to the id of whichever wall it picked,
		/// gem or gold, or to null when there is none.
		/// </summary>
		public string GoldWallid { get; set; }

		public void NotifyGoldShopDisplayed()
		{
			// Nothing is reported until a wall has been picked, for example before the first walls
			// arrive from the server.
			if (string.IsNullOrEmpty(GoldWallid))
			{
				return;
			}
			Trace("NotifyGoldShopDisplayed");
			ScientificRevenuePlugin.ScientificRevenue.notifyPaymentWallDisplayed(GoldWallid, StoreKey);
		}

		public void NotifyOfferWallDisplayed(string wallId)
		{
			Trace("NotifyOfferDisplayed with id " + wallId);
			ScientificRevenuePlugin.ScientificRevenue.notifyPaymentWallDisplayed(wallId, StoreKey);
		}

		public void NotifyBalanceIncreaseAfterPurchaise(int amount, string transactionId)
		{
			Trace("NotifyBalanceIncreaseAfterPurchaise " + amount + " " + transactionId);
			// The new balance passed to the plugin is the current "real" resource read from the
			// player model; the currency name is the key with its first letter capitalised.
			ScientificRevenuePlugin.ScientificRevenue.notifyBalanceIncreaseAfterPurchase("real".UpperCaseFirstLetter(), amount,
				_datacenter.PlayerModel.GetResource("real"), transactionId);
		}

		public void NotifyPurchaseSuccessAndroid(string wallId, int displayPosition, string sku, string googlePurchaseData,
			string signature)
		{
			ScientificRevenuePlugin.ScientificRevenue.notifyPurchaseSucceded(sku, wallId, displayPosition,
				googlePurchaseData, signature);
		}

		public void NotifyPurchaseSuccessIos(string wallId, int displayPosition, string receipt, string transactionId)
		{
			ScientificRevenuePlugin.ScientificRevenue.notifyPurchaseSucceded(wallId, displayPosition, receipt, transactionId);
		}

		public void NotifyPurchaiseStarted(string wallId, int slotId)
		{
			Trace("NotifyPurchaiseStarted " + wallId + " " + slotId);
			ScientificRevenuePlugin.ScientificRevenue.notifyPurchaseStarted(wallId, slotId);
		}

		public void NotifyWallClosed()
		{
			Trace("NotifyGoldShopClosed");
			ScientificRevenuePlugin.ScientificRevenue.notifyPaymentWallClosed();
		}

		public void AddTag(SrTag tag)
		{
			ScientificRevenuePlugin.ScientificRevenue.notifyAddUserTag(tag.ToString());
		}

		public void RemoveTag(SrTag tag)
		{
			ScientificRevenuePlugin.ScientificRevenue.notifyRemoveUserTag(tag.ToString());
		}

		/// <summary>
		/// The delta is passed on as received; SendStoredEvents calls this for RMT events whose
		/// delta is zero or negative, e.g. delta -50 with newValue 150.
		/// </summary>
		private void NotifyGoldSpent(int delta, int newValue, string awardedId)
		{
			Trace("NotifyGoldSpent " + delta + " " + newValue + " " + awardedId);
			ScientificRevenuePlugin.ScientificRevenue.notifyBalanceDecrease("real".UpperCaseFirstLetter(), delta, newValue, awardedId,
				ScientificRevenuePlugin.SRBalanceDecreaseReason.PURCHASE);
		}

		public void NotifyGoldGain(int delta, int newValue, ScientificRevenuePlugin.SRBalanceIncreaseReason reason)
		{
			Trace("NotifyGoldGain " + delta + " " + newValue + " " + reason);
			ScientificRevenuePlugin.ScientificRevenue.notifyBalanceIncrease("real".UpperCaseFirstLetter(), delta, newValue, reason);
		}

		public void NotifyRealBalance()
		{
			ScientificRevenuePlugin.ScientificRevenue.notifyBalance("real".UpperCaseFirstLetter(), _datacenter.PlayerModel.GetResource("real"));
		}

		/// <summary>
		/// When conversion data has not arrived yet, this subscribes to the callback instead; the
		/// private overload unsubscribes itself on delivery, so the data is reported once per
		/// subscription.
		/// </summary>
		public void NotifyAppsflyerData()
		{
			if (StatisticSystem.AppsflyerConversionData == null)
			{
				StatisticSystem.AppsFlyerTrackerCallbacks.ConversionDataReceived += NotifyAppsflyerData;
			}
			else
			{
				NotifyAppsflyerData(StatisticSystem.AppsflyerConversionData);
			}
		}

		private void SocialPlatformLoggedOut(SocialPlatform socialPlatform)
		{
			if (socialPlatform == SocialPlatform.Facebook)
			{
				NotifyFacebookStatus(false);
			}
		}

		private void SocialPlatformLoggedIn(SocialPlatform socialPlatform)
		{
			if (socialPlatform == SocialPlatform.Facebook)
			{
				NotifyFacebookStatus(true);
			}
		}

		private void NotifyFacebookStatus(bool enabled)
		{
			Trace("notifyFacebookEnabled: " + enabled);
			ScientificRevenuePlugin.ScientificRevenue.notifyFacebookEnabled(enabled);
		}

		private void NotifyAppsflyerData(AppsflyerConversionData appsflyerConversionData)
		{
			Trace("NotifyAppsflyerData: " + appsflyerConversionData.OriginalJson);
			StatisticSystem.AppsFlyerTrackerCallbacks.ConversionDataReceived -= NotifyAppsflyerData;
			ScientificRevenuePlugin.ScientificRevenue.notifyAttributionProvider(
				ScientificRevenuePlugin.SRAttributionProvider.APPSFLYER, appsflyerConversionData.OriginalJson);
		}

		/// <summary>
		/// Sends one capitalised key with its value as a single-entry dictionary.
		/// </summary>
		private void SendKVPMessage(string key, string value)
		{
			key = key.UpperCaseFirstLetter();
			Trace("SendKVPMessage " + key + " " + value);
			ScientificRevenuePlugin.ScientificRevenue.notifyKeyValuePairWithDictionary(new Dictionary<string, string>
			{
				{key, value}
			});
		}

		private void Trace(string message, bool isError = false)
		{
			string formattedMessage = ScientificRevenueService.LogPrefix + message;
			if (!isError)
			{
				Tracer.Log(formattedMessage, TagType.Sr);
			}
			else
			{
				Tracer.LogError(formattedMessage, TagType.Sr);
			}
		}

		/// <summary>
		/// Checks Data for null because Dispose also calls this, when the logic may have no player
		/// data.
		/// </summary>
		private void UnsubscribeResourceChange()
		{
			if (_logic.Data != null)
			{
				_logic.Data.self.player.resourcesChanged -= OnPlayerResourcesChanged;
			}
		}

		private void SubscribeResourceChange()
		{
			// Requires _logic.Data to be set whenever ApplyChangesStarted fires.
			_logic.Data.self.player.resourcesChanged += OnPlayerResourcesChanged;
		}

		/// <summary>
		/// For each changed key, "real" reports the full balance, and keys listed in
		/// TrackingResources are also sent as key/value messages with the value formatted as a
		/// plain integer (1200 becomes "1200"); a key matching both rules produces both messages.
		/// </summary>
		private void OnPlayerResourcesChanged(lanvetor.DispatchingDictionary<string, int, int?> dispatchingDictionary)
		{
			foreach (string key in dispatchingDictionary.Keys)
			{
				if (key == "real")
				{
					ScientificRevenuePlugin.ScientificRevenue.notifyBalance("real".UpperCaseFirstLetter(), dispatchingDictionary[key]);
				}
				if (!ScientificRevenueConfigurator.TrackingResources.Contains(key))
				{
					continue;
				}
				SendKVPMessage(key, dispatchingDictionary[key].ToString("D"));
			}
		}

		/// <summary>
		/// RMT events with a positive delta are reported as gains, with gainReason parsed by
		/// Enum.Parse, so it must name a SRBalanceIncreaseReason member; other RMT events are
		/// reported as spending. Non-RMT events are sent as key/value pairs keyed by the event id.
		/// </summary>
		private void SendStoredEvents()
		{
			Trace("SendStoredEvents: " + Environment.NewLine + JsonWriter.Serialize(_storedEvents));
			foreach (evtedor.scientificRevenue.SrEventData storedEvent in _storedEvents)
			{
				if (storedEvent.isRmt)
				{
					if (storedEvent.delta > 0)
					{
						NotifyGoldGain(storedEvent.delta, storedEvent.newValue,
							(ScientificRevenuePlugin.SRBalanceIncreaseReason)
								Enum.Parse(typeof (ScientificRevenuePlugin.SRBalanceIncreaseReason), storedEvent.gainReason));
					}
					else
					{
						NotifyGoldSpent(storedEvent.delta, storedEvent.newValue, storedEvent.awardedId);
					}
				}
				else
				{
					SendKVPMessage(storedEvent.id, storedEvent.newValue.ToString("D"));
				}
			}
			// Clearing after sending keeps the next batch from reporting the same events again.
			_storedEvents.Clear();
		}

		private void OnSrEventRecieved(List<evtedor.scientificRevenue.SrEventData> srEventDatas)
		{
			Trace("OnSrEventRecieved: " + Environment.NewLine + JsonWriter.Serialize(srEventDatas));
			_storedEvents.AddRange(srEventDatas);
		}

		/// <summary>
		/// The _isDisposed flag lets Dispose be called repeatedly; removing the handlers from the
		/// SocialManager.Instance singleton stops it from calling this notifier after it is
		/// replaced.
		/// </summary>
		public void Dispose()
		{
			if (_isDisposed)
			{
				return;
			}
			_isDisposed = true;
			_logic.SrEventRecieved -= OnSrEventRecieved;
			_logic.BatchChangesApplied -= SendStoredEvents;
			_logic.ApplyChangesStarted -= SubscribeResourceChange;
			_logic.ApplyChangesCompleted -= UnsubscribeResourceChange;
			SocialManager.Instance.LoggedIn -= SocialPlatformLoggedIn;
			SocialManager.Instance.LoggedOut -= SocialPlatformLoggedOut;
			UnsubscribeResourceChange();
			_storedEvents.Clear();
			_logic = null;
			_datacenter = null;
			if (StatisticSystem.AppsFlyerTrackerCallbacks != null)
			{
				StatisticSystem.AppsFlyerTrackerCallbacks.ConversionDataReceived -= NotifyAppsflyerData;
			}
		}
	}
}
