using System;
using System.Collections.Generic;
using Elravan.Auth;
using Elravan.Common;
using Evtedor.SharedLogic;
using JsonFx.Json;
using Elravan.Server;

namespace Elravan.Payments
{
    public interface IPaymentManager : IModelService, IResettable
    {
        #region events

        /// <summary>
        /// Events do not replay, so a handler added after PricesInited has fired never runs; check
        /// PricesInitialized as well.
        /// </summary>
        event Action PricesInited;
        event Action<IPayment> PurchaseSucceeded;
        event Action<IPayment> PurchaseFailed;

        #endregion

        #region properties

        bool PricesInitialized { get; }
        List<InAppItem> InAppItems { get; }

        #endregion

        #region method

        void Init();
        IPayment Purchase(string productId);
        void SetPromotionInappVisibilityStatus(string productId, bool visible);
        #endregion
    }

    /// <summary>
    /// Invoking the delegate builds the IProcessingTask; nothing is created until it is called.
    /// </summary>
    public delegate IProcessingTask SendToServerDelegate();

    /// <summary>
    /// Interface for payment with purchase id (InApp.cs implementation).
    /// Used for reopen payments in case of some failure.
    /// </summary>
    public interface IPurchaseIdProvider
    {
        /// <summary>
        /// PurchaseId and Receipt sit on separate interfaces, so code can test a payment with is or
        /// as for whichever one it carries.
        /// </summary>
        int PurchaseId { get; }
    }

    /// <summary>
    /// Interface for payment with receipt (PlayMarket implementation).
    /// Used for reopen payments in case of some failure.
    /// </summary>
    public interface IReceiptProvider
    {
        string Receipt { get; }
    }
}
