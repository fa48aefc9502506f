/*
 * Declares the revenue-analytics notifier and service, plus a ticking-service and a cheat
 * interface in the enclosing namespace. The notifier receives wall display, purchase, balance and
 * tag notifications. It has separate purchase-success calls for iOS (receipt, transaction id) and
 * Android (sku, purchase data, signature). The service starts a session, exposes the gold wall and
 * raises WallsChanged.
 */
using System;

using Elravan.Common;
using ScientificRevenuePlugin;

namespace Evtedor.Services.ModelServices.ScientificRevenue
{
    public interface ISrNotifier : IDisposable
    {
        void NotifyGoldShopDisplayed();
        void NotifyOfferWallDisplayed(string wallId);
        
        void NotifyBalanceIncreaseAfterPurchaise(int amount, string transactionId);
        void NotifyPurchaiseStarted(string wallId, int slotId);

        void NotifyWallClosed();

        void AddTag(SrTag tag);
        void RemoveTag(SrTag tag);

        void NotifyGoldGain(int delta, int newValue, ScientificRevenuePlugin.SRBalanceIncreaseReason reason);
        void NotifyRealBalance();
        string GoldWallid { get; set; }

        void NotifyPurchaseSuccessIos(string wallId, int displayPosition, string receipt, string transactionId);
        void NotifyPurchaseSuccessAndroid(string wallId, int displayPosition, string sku, string googlePurchaseData, string signature);
    }
}

namespace Evtedor.Services.ModelServices
{
    public enum SrTag
    {
        Some1,
        Some2
    }

    public interface IScientificRevenueService : IModelService
    {
        event Action WallsChanged;

        void StartSession();
        WallDisplayData GetGoldWall();

        bool IsActive { get; }
        bool PurchaseAvailable { get; }
        /// <summary>
        /// Qualified with ScientificRevenue because ISrNotifier is declared in the child namespace
        /// Evtedor.Services.ModelServices.ScientificRevenue, above.
        /// </summary>
        ScientificRevenue.ISrNotifier Notifier { get; }

    }
    
    /// <summary>
    /// Internal, so only this assembly can use it. It exposes two schedulers, Global and Local,
    /// alongside StartTicking and Reset.
    /// </summary>
    internal interface ITickingService : IModelService, IViewService
    {
        ITickScheduler Global { get; }
        ITickScheduler Local { get; }
        void StartTicking();
        void Reset();
    }

    internal interface ISrCheats
    {
        void RefreshFromServer();
        void LoadPaymentWallFromFile();
    }
}
