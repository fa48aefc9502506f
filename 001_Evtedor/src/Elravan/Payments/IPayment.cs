using Elravan.Common;
using System;

namespace Elravan.Payments
{
    public delegate void AddToQueueDelegate(Elravan.Server.IProcessingTask request);

    /// <summary>
    /// Interface for payment processes.
    /// Processes are created via PlatformPaymentManager methods.
    /// </summary>
    public interface IPayment : ITask<IPayment>, IDisposable
    {
        string ProductId { get; }
        string OrderId { get; }

        /// <summary>
        /// A class implementing both IPayment and IReceiptProvider can satisfy both Receipt members
        /// with one property.
        /// </summary>
        string Receipt { get; }
        string Signature { get; }
    }
}
