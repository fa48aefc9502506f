/*
 * Runs Google Play in-app billing on Android for the game's product list, keeping each payment as
 * a task in the shared queue. Init attaches the billing and inventory handlers and starts the
 * plugin. Once billing is reported supported, the first inventory query fills store prices into
 * the in-app items, marks payments ready and passes any unconsumed purchases to ProcessPurchases.
 * Pending payments from saved game data and unconsumed store purchases are both matched to queued
 * payments by product id, and a new payment is created when none matches. A purchase task that
 * fails with an already-owned item calls QueryInventoryForPurchasedItems to pick that purchase up
 * again.
 */
namespace Elravan.Payments.Android
{
    using Prime31;

    using UnityEngine;

    using Elravan.Log;

    using System.Collections.Generic;
    using System.Linq;
    using lanvetor.evtedor.gameData;

    internal class AndroidPaymentManager : PaymentManager
    {        
        private const string _licenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

        /// <summary>
        /// Product ids taken from the game definitions at Init; every inventory query asks for
        /// exactly this set.
        /// </summary>
        private List<string> _skuIds;
        /// <summary>
        /// Store details from the first successful inventory query; null until then, so payments
        /// created earlier get no sku info.
        /// </summary>
        private List<GoogleSkuInfo> _skuInfos;

        public AndroidPaymentManager()
        {
        }

        public override void Init()
        {
            base.Init();

            _skuIds = _logic.Defs.products.Keys.ToList();

            Tracer.Log("Init IAB, count = " + _skuIds.Count + "\n" + JsonFx.Json.JsonWriter.Serialize(_skuIds));

            // The handlers are attached before GoogleIAB.init so its supported or not-supported
            // answer reaches them; the two inventory handlers stay attached only until the first
            // query answers.
            GoogleIABManager.billingSupportedEvent += OnBillingSupported;
            GoogleIABManager.billingNotSupportedEvent += OnBillingNotSupported;
            GoogleIABManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
            GoogleIABManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
            GoogleIAB.init(_licenceKey);
        }

        public override void Reset()
        {
            base.Reset();

            _skuIds = null;
            _skuInfos = null;

            // Removing a handler that is not attached does nothing, so Reset can drop these
            // handlers whatever stage setup reached, including the one left by a purchase
            // re-query.
            GoogleIABManager.billingSupportedEvent -= OnBillingSupported;
            GoogleIABManager.billingNotSupportedEvent -= OnBillingNotSupported;
            GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
            GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventoryForPurchased;
            GoogleIABManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
        }

        public override IPayment Purchase(string productId)
        {
            if (!Inited)
            {
                Tracer.LogWarning("Google IAB not inited or not supported");
                OnFailed(null);
                return null;
            }

            // Only one purchase may run at a time; if any queued task is running, the request
            // fails through OnFailed and null is returned, the same as before billing is ready.
            if (_queue.GetRunningTasks().Count > 0)
            {
                Tracer.Log("Payment(s) in progress. Could not process purchase " + productId);
                OnFailed(null);
                return null;
            }

            var payment = CreatePayment(productId);

            TryStartQueue();

            return payment;
        }

        protected override void InitWithData(GameData gameData)
        {
            if (gameData.self.pendingPayments != null)
            {
                var tasks = _queue.GetAllTasks();
                foreach (var key in gameData.self.pendingPayments.Keys)
                {
                    var paymentData = gameData.self.pendingPayments[key];
                    if (paymentData.android == null)
                    {
                        continue;
                    }

                    // The first queued task with the same product id gets the saved key, so a
                    // restored payment is attached to it and not queued twice.
                    var payment = tasks.FirstOrDefault(p => p.ProductId == paymentData.android.productId) as AndroidPayment;
                    if (payment != null)
                    {
                        payment.SetStateData(key);
                    }
                    else
                    {
                        var createdPayment = CreatePayment(paymentData.android.productId);
                        createdPayment.SetStateData(key);
                    }
                }
            }

            // The base call comes after the saved pending payments have been attached to queued
            // tasks.
            base.InitWithData(gameData);
        }

        private void OnBillingSupported()
        {
            Tracer.Log("OnBillingSupported: querying inventory", TagType.Monetization);
            QueryInventory();
        }
        
        private void OnBillingNotSupported(string errorMessage)
        {
            Tracer.Log("OnBillingNotSupported: " + errorMessage);
        }

        private void OnQueryInventorySucceeded(List<GooglePurchase> googlePurchases, List<GoogleSkuInfo> googleSkuInfos)
        {
            // This handler serves only the first query; later queries for lost purchases go to
            // OnQueryInventoryForPurchased, which skips the price update.
            GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
            GoogleIABManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;

            Tracer.Log("OnQueryInventorySucceeded, skuCount=" + googleSkuInfos.Count + ", purchaseCount=" + googlePurchases.Count);

            _skuInfos = googleSkuInfos;

            foreach (var skuInfo in _skuInfos)
            {
                // Store products that have no matching in-app item are skipped.
                var inAppItem = InAppItems.FirstOrDefault(item => item.ProductId == skuInfo.productId);
                if (inAppItem == null) continue;

                // #SCIENTIFIC_REVENUE
                inAppItem.Currency = skuInfo.priceCurrencyCode;
                // Micros divided by 10 000 give hundredths of the currency unit: 1 990 000 micros
                // becomes 199.
                inAppItem.Price = (long)(skuInfo.priceAmountMicros / 10000.0f);
                // #END_SCIENTIFIC_REVENUE

                // Set real skuInfo data
                inAppItem.PriceLabel = skuInfo.price;
            }

            _paymentsInited = true;

            OnPricesInited();

            // Unconsumed purchases are handled after _skuInfos is set, so payments created for
            // them can find their sku info.
            ProcessPurchases(googlePurchases);
        }

        private void QueryInventoryForPurchasedItems()
        {
            // Removing before adding keeps a single subscription however often purchase tasks ask
            // for a re-query.
            GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventoryForPurchased;
            GoogleIABManager.queryInventorySucceededEvent+= OnQueryInventoryForPurchased;
            QueryInventory();
        }
        
        private void OnQueryInventoryForPurchased(List<GooglePurchase> googlePurchases, List<GoogleSkuInfo> googleSkuInfos)
        {
            GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventoryForPurchased;
            ProcessPurchases(googlePurchases);
        }

        private void OnQueryInventoryFailed(string errorMessage)
        {
            // A failed first query leaves prices unfilled, and this handler does not set
            // _paymentsInited.
            GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
            GoogleIABManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
            Tracer.Log("OnQueryInventoryFailed: " + errorMessage);            
        }
        
        private void QueryInventory()
        {
            GoogleIAB.queryInventory(_skuIds.ToArray());
        }

        private void ProcessPurchases(List<GooglePurchase> googlePurchases)
        {
            var tasks = _queue.GetAllTasks();
            foreach (var purchase in googlePurchases)
            {
                Tracer.Log("Unconsumed purchase: " + purchase.productId);
                // Each store purchase goes to the first queued payment with the same product id,
                // or to a newly queued one, and the queue is then started so it can be finished.
                var payment = tasks.FirstOrDefault(p => p.ProductId == purchase.productId) as AndroidPayment;
                if (payment != null)
                {
                    payment.SetGooglePurchase(purchase);
                }
                else
                {
                    var createdPayment = CreatePayment(purchase.productId);
                    createdPayment.SetGooglePurchase(purchase);
                }
            }

            TryStartQueue();
        }

        private AndroidPayment CreatePayment(string productId)
        {
            // Before the first inventory answer, or for a product id the store did not return, the
            // payment gets null sku info.
            var skuInfo = _skuInfos == null ? null : _skuInfos.FirstOrDefault(sku => sku.productId == productId);
            var payment = new AndroidPayment(_logic, productId, GetInAppItem(productId), _offerEventHandler, skuInfo, QueryInventoryForPurchasedItems);

            AddToQueue(payment);

            return payment;
        }
    }
}
