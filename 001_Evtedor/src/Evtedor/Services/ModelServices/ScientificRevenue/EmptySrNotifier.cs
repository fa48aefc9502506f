/*
 * ISrNotifier that does nothing: every notification, tag and purchase call is empty, and
 * GoldWallid is a plain stored property. EmptySrService returns it as its notifier, so calls made
 * through that service have no effect.
 */
namespace Evtedor.Services.ModelServices.ScientificRevenue
{
    public class EmptySrNotifier : ISrNotifier
    {
        public void NotifyGoldShopDisplayed()
        {
        }

        public void NotifyOfferWallDisplayed(string wallId)
        {
        }

        public void NotifyBalanceIncreaseAfterPurchaise(int amount, string transactionId)
        {
        }

        public void NotifyPurchaiseStarted(string wallId, int slotId)
        {
        }

        public void NotifyWallClosed()
        {
        }

        public void AddTag(SrTag tag)
        {
        }

        public void RemoveTag(SrTag tag)
        {
        }

        public void NotifyGoldGain(int delta, int newValue, ScientificRevenuePlugin.SRBalanceIncreaseReason reason)
        {
        }

        public void NotifyRealBalance()
        {
        }

        /// <summary>
        /// This is the only member with state; whatever is set is returned unchanged.
        /// </summary>
        public string GoldWallid { get; set; }

        public void NotifyPurchaseSuccessIos(string wallId, int displayPosition, string receipt, string transactionId)
        {
        }

        public void NotifyPurchaseSuccessAndroid(string wallId, int displayPosition, string sku, string googlePurchaseData, string signature)
        {
        }

        public void Dispose()
        {
        }
    }
}
