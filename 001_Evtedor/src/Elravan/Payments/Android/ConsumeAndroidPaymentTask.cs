/*
 * Consumes one Google Play product so it can be bought again, running as a queued task that
 * listens to the store's consume events and ends with Complete or Error.
 */
namespace Elravan.Payments.Android
{
    using System;

    using Elravan.Common;
    using Elravan.Log;

    using Prime31;

    internal class ConsumeAndroidPaymentTask : ICommonTask
    {
        private readonly string _productId;
        
        public ConsumeAndroidPaymentTask(string productId)
        {
            _productId = productId;
        }

        public Action<ICommonTask> Complete { get; set; }

        public Action<ICommonTask> Error { get; set; }

        public void Start()
        {
            Tracer.Log("consuming payment " + _productId);
            GoogleIABManager.consumePurchaseSucceededEvent += OnConsumeSucceeded;
            GoogleIABManager.consumePurchaseFailedEvent += OnConsumeFailed;
            GoogleIAB.consumeProduct(_productId);
        }

        private void OnConsumeSucceeded(GooglePurchase googlePurchase)
        {
            Tracer.Log("consume success for " + googlePurchase.productId);
            // Every success is logged, but only a success for this product ends the task; for any
            // other product it keeps waiting.
            if (googlePurchase.productId != _productId)
            {
                return;
            }

            // Detaching before Complete stops later consume events from reaching this task.
            Clear();
            if (Complete != null)
            {
                Complete(this);
            }
        }

        private void OnConsumeFailed(string error)
        {
            Tracer.Log("consume failed: " + error);
            // The failure event carries no product id, so any consume failure reported while
            // subscribed ends this task with Error.
            Clear();
            if (Error != null)
            {
                Error(this);
            }
        }

        public void Stop()
        {
            Clear();
        }
        
        private void Clear()
        {
            GoogleIABManager.consumePurchaseSucceededEvent -= OnConsumeSucceeded;
            GoogleIABManager.consumePurchaseFailedEvent -= OnConsumeFailed;
        }
    }
}
