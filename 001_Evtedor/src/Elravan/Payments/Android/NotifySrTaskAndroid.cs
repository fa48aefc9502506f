/*
 * Reports a successful Android purchase to the Sr notifier when the payment is an Sr payment, and
 * otherwise completes at once.
 */
namespace Elravan.Payments.Android
{
    using global::Evtedor.SharedLogic;
    using global::Evtedor.Services.ModelServices;

    internal class NotifySrTaskAndroid : NotifySrTaskBase
    {
        public NotifySrTaskAndroid(string sku, AndroidPayment payment, ISharedLogic logic, IScientificRevenueService service) : base( sku, payment, logic, service)
        {
        }

        public override void Start()
        {
            base.Start();

            // The base Start runs first, and the task completes right after the notify call
            // without waiting for a reply.
            if (!IsSrPayment)
            {
                CompleteTask();
                return;
            }

            Notifier.NotifyPurchaseSuccessAndroid(WallId, DisplayPosition, Sku, ((AndroidPayment)Payment).OriginalJson, Payment.Signature);

            CompleteTask();
        }
    }
}
