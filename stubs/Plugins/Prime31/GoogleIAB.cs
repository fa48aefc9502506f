// Stand-in for Prime31's Google Play billing plugin (Prime31: GoogleIAB, GoogleIABManager,
// GooglePurchase, GoogleSkuInfo). It answers unpaid; answers come on the next frame. Billing is
// supported, but the store lists none of the products asked for and nothing is owned, a purchase is
// cancelled by the user, and consuming finds nothing owned. Only a test's own call makes purchases
// go through (SucceedPurchasesInTest, visible to the test assembly alone): the product is then owned
// until consumed, with an unsigned receipt, which no receipt check accepts.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Plugins;

namespace Prime31
{
    public static class GoogleIAB
    {
        /// <summary>
        /// BILLING_RESPONSE_RESULT_USER_CANCELED of Play billing.
        /// </summary>
        private const int UserCanceled = 1;

        private static readonly List<GooglePurchase> _owned = new List<GooglePurchase>();

        internal static bool SucceedPurchasesInTest { get; set; }

        public static void init(string publicKey)
        {
            PluginCallbacks.Post(GoogleIABManager.OnBillingSupported);
        }

        public static void queryInventory(string[] skus)
        {
            var owned = _owned.Where(purchase => skus.Contains(purchase.productId)).ToList();
            PluginCallbacks.Post(() => GoogleIABManager.OnQueryInventorySucceeded(owned, new List<GoogleSkuInfo>()));
        }

        public static void purchaseProduct(string sku)
        {
            if (!SucceedPurchasesInTest)
            {
                PluginCallbacks.Post(() => GoogleIABManager.OnPurchaseFailed("User canceled", UserCanceled));
                return;
            }
            var purchase = new GooglePurchase(sku);
            _owned.Add(purchase);
            PluginCallbacks.Post(() => GoogleIABManager.OnPurchaseSucceeded(purchase));
        }

        public static void consumeProduct(string sku)
        {
            var purchase = _owned.FirstOrDefault(owned => owned.productId == sku);
            if (purchase == null)
            {
                PluginCallbacks.Post(() => GoogleIABManager.OnConsumePurchaseFailed("Item not owned: " + sku));
                return;
            }
            _owned.Remove(purchase);
            PluginCallbacks.Post(() => GoogleIABManager.OnConsumePurchaseSucceeded(purchase));
        }
    }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void OnBillingSupported()
        {
            if (billingSupportedEvent != null)
                billingSupportedEvent();
        }

        internal static void OnQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
        {
            if (queryInventorySucceededEvent != null)
                queryInventorySucceededEvent(purchases, skus);
        }

        internal static void OnPurchaseSucceeded(GooglePurchase purchase)
        {
            if (purchaseSucceededEvent != null)
                purchaseSucceededEvent(purchase);
        }

        internal static void OnPurchaseFailed(string error, int response)
        {
            if (purchaseFailedEvent != null)
                purchaseFailedEvent(error, response);
        }

        internal static void OnConsumePurchaseSucceeded(GooglePurchase purchase)
        {
            if (consumePurchaseSucceededEvent != null)
                consumePurchaseSucceededEvent(purchase);
        }

        internal static void OnConsumePurchaseFailed(string error)
        {
            if (consumePurchaseFailedEvent != null)
                consumePurchaseFailedEvent(error);
        }
    }

    public class GooglePurchase
    {
        internal GooglePurchase(string sku)
        {
            productId = sku;
            orderId = Guid.NewGuid().ToString("N");
            originalJson = JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "orderId", orderId },
                { "productId", sku },
                { "purchaseToken", Guid.NewGuid().ToString("N") },
                { "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
            });
            signature = string.Empty;
        }

        public string productId { get; private set; }

        public string orderId { get; private set; }

        public string originalJson { get; private set; }

        public string signature { get; private set; }
    }

    /// <summary>
    /// A product as the store lists it; this store lists none.
    /// </summary>
    public class GoogleSkuInfo
    {
        public string productId { get; private set; }

        public string price { get; private set; }

        public string priceCurrencyCode { get; private set; }

        public long priceAmountMicros { get; private set; }
    }
}
