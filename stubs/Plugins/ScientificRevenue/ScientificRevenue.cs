// Stand-in for the Scientific Revenue dynamic-pricing SDK (ScientificRevenuePlugin): sessions,
// payment walls and the player's balance and purchase notices. No Scientific Revenue server is
// reached from this machine: the notices go nowhere, and a refresh from the server brings no walls,
// so the walls stay as they are (none) and the wall listener is not called.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ScientificRevenuePlugin
{
    public static class ScientificRevenue
    {
        private static readonly SRPaymentWallContainer _paymentWalls = new SRPaymentWallContainer();

        public static void initialize(string platformId, string defaultPaymentWallsPath, string uiLocale)
        {
        }

        public static void notifyStartSession(string userId, SRSessionConfigurationBuilder configuration)
        {
        }

        public static void notifySessionStop()
        {
        }

        /// <summary>
        /// The listener hears of wall changes; the walls never change here.
        /// </summary>
        public static void setAdListener(Action listener)
        {
        }

        public static void removeAdListener()
        {
        }

        public static void refreshPaymentWallFromServer()
        {
        }

        public static SRPaymentWallContainer getCurrentPaymentWalls()
        {
            return _paymentWalls;
        }

        public static void notifyPaymentWallDisplayed(string paymentWallId, string storeKey)
        {
        }

        public static void notifyPaymentWallClosed()
        {
        }

        public static void notifyPurchaseStarted(string paymentWallId, int displayPosition)
        {
        }

        public static void notifyPurchaseSucceded(string sku, string paymentWallId, int displayPosition, string purchaseData, string signature)
        {
        }

        public static void notifyPurchaseSucceded(string paymentWallId, int displayPosition, string receipt, string transactionId)
        {
        }

        public static void notifyBalance(string currency, int balance)
        {
        }

        public static void notifyBalanceIncrease(string currency, int delta, int newValue, SRBalanceIncreaseReason reason)
        {
        }

        public static void notifyBalanceIncreaseAfterPurchase(string currency, int delta, int newValue, string transactionId)
        {
        }

        public static void notifyBalanceDecrease(string currency, int delta, int newValue, string awardedId, SRBalanceDecreaseReason reason)
        {
        }

        public static void notifyAddUserTag(string tag)
        {
        }

        public static void notifyRemoveUserTag(string tag)
        {
        }

        public static void notifyFacebookEnabled(bool enabled)
        {
        }

        public static void notifyAttributionProvider(SRAttributionProvider provider, string attributionData)
        {
        }

        public static void notifyKeyValuePairWithDictionary(Dictionary<string, string> keyValues)
        {
        }
    }

    public class SRSessionConfigurationBuilder
    {
        public string[] tags;
        public Dictionary<string, string> keyValues;
        public bool newUserFlag;
        public string uiLocale;
        public float rmtLifetimeValue;

        public SRSessionConfigurationBuilder withTags(string[] value)
        {
            tags = value;
            return this;
        }

        public SRSessionConfigurationBuilder withKeyValues(Dictionary<string, string> value)
        {
            keyValues = value;
            return this;
        }

        public SRSessionConfigurationBuilder withNewUserFlag(bool value)
        {
            newUserFlag = value;
            return this;
        }

        public SRSessionConfigurationBuilder withUILocale(string value)
        {
            uiLocale = value;
            return this;
        }

        public SRSessionConfigurationBuilder withRMTLifetimeValue(float value)
        {
            rmtLifetimeValue = value;
            return this;
        }

        public string serialise()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    public class SRPaymentWallContainer
    {
        private readonly Dictionary<string, SRPaymentWall> _walls = new Dictionary<string, SRPaymentWall>();

        public bool containsKey(string paymentWallAdKey)
        {
            return _walls.ContainsKey(paymentWallAdKey);
        }

        public SRPaymentWall getPaymentWall(string paymentWallAdKey)
        {
            return _walls[paymentWallAdKey];
        }
    }

    public struct SRPaymentWall
    {
        public string paymentWallId;
        public SRPaymentWallSlot[] paymentWallSlots;
    }

    public struct SRPaymentWallSlot
    {
        public string title;
        public string adjustment;
        public int displayPosition;
        public string sku;
        public string extra;
        public Dictionary<string, long> redemptionValue;
    }

    public struct SRMerchandise
    {
    }

    public enum SRBalanceIncreaseReason
    {
        WIN,
        VIDEO,
        ANNUITY,
        GRANT,
        INAPP,
        CUSTOM,
    }

    public enum SRBalanceDecreaseReason
    {
        PURCHASE,
    }

    public enum SRAttributionProvider
    {
        APPSFLYER,
    }
}
