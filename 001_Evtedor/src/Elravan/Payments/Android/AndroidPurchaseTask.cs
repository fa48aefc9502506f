/*
 * Buys one product through Google Play as a queued task, ending with Complete when the store
 * reports a purchase of that product and with Error on a reported failure. On success it keeps the
 * purchase and builds a receipt from it and the sku info. On an already-owned or bad-response
 * failure it also asks its owner to query the inventory again so the earlier purchase can be found
 * and processed.
 */
namespace Elravan.Payments.Android
{
    using System;

    using Elravan.Common;
    using Elravan.Log;

    using Prime31;

    internal class AndroidPurchaseTask : ICommonTask, IReceiptProvider
    {
        private const int ResultItemAlreadyOwned = 7;
        private const int HelperBadResponse = -1002;

        private readonly GoogleSkuInfo _googleSkuInfo;
        private readonly string _productId;
        /// <summary>
        /// Supplied by the payment manager; when it is null, a lost purchase is not looked for
        /// after a failure.
        /// </summary>
        private readonly Action _queryInventoryCallback;

        private IReceiptProvider _receiptProvider;

        public AndroidPurchaseTask(string productId, GoogleSkuInfo googleSkuInfo, Action queryInventoryCallback)
        {
            _productId = productId;
            _googleSkuInfo = googleSkuInfo;
            _queryInventoryCallback = queryInventoryCallback;
        }

        public Action<ICommonTask> Complete { get; set; }

        public Action<ICommonTask> Error { get; set; }

        public GooglePurchase Purchase { get; private set; }

        public string Receipt
        {
            get
            {
                // Null until a purchase of this product succeeds.
                return _receiptProvider == null ? null : _receiptProvider.Receipt;
            }
        }

        public void Start()
        {
            // The store events are shared by every listener, so these handlers stay attached only
            // while this purchase runs and are detached by Clear.
            GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceeded;
            GoogleIABManager.purchaseFailedEvent += OnPurchaseFailed;
            GoogleIAB.purchaseProduct(_productId);
        }

        public void Stop()
        {
            Clear();
        }

        private void Clear()
        {
            GoogleIABManager.purchaseSucceededEvent -= OnPurchaseSucceeded;
            GoogleIABManager.purchaseFailedEvent -= OnPurchaseFailed;
        }

        private void OnPurchaseSucceeded(GooglePurchase purchase)
        {
            // Success events for other products are ignored and the task keeps waiting.
            if (purchase.productId != _productId)
            {
                return;
            }

            Purchase = purchase;
            _receiptProvider = new GooglePurchaseReceiptProvider(purchase, _googleSkuInfo);

            // Handlers are detached before Complete runs, so a later event cannot finish the task
            // a second time.
            Clear();

            if (Complete != null)
            {
                Complete(this);
            }
        }

        private void OnPurchaseFailed(string errorMessage, int response)
        {
            Tracer.Log("OnPurchaseFailed: response = " + response + ", message = " + errorMessage, TagType.Monetization);
            
            Clear();
            
            if (Error != null)
            {
                Error(this);
            }

            // Error is reported first, so this task has already ended when the inventory re-query
            // starts.
            if (response == ResultItemAlreadyOwned || response == HelperBadResponse)
            {
                Tracer.Log("OnPurchaseFailed: Trying to query inventory to process lost purchase", TagType.Monetization);

                if (_queryInventoryCallback != null)
                {
                    _queryInventoryCallback();
                }
            }
        }
    }
}
