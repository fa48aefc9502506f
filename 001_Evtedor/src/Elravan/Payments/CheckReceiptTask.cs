/*
 * Sends a purchase receipt to the game server for checking, then waits for the answer to appear as
 * a change in the player's pending payments. Completion comes from the pending-payments
 * dictionary, not from the server command, and the key of the changed entry becomes PurchaseId.
 * Command errors are retried with a fresh command up to the configured limit; after that the last
 * error id and message are kept and Error is raised. Clear detaches the data handlers and runs
 * before Complete or Error, so later changes do not reach this task.
 */
namespace Elravan.Payments
{
    using System;

    using Elravan.Common;
    using Elravan.Log;
    using Elravan.Network;
    using Elravan.Server;

    using global::Evtedor.Configuration;
    using global::Evtedor.SharedLogic;

    using lanvetor;
    using lanvetor.evtedor.gameData;

    public class CheckReceiptTask : ICommonTask, IPurchaseIdProvider
    {
        private readonly ISharedLogic _logic;

        private readonly IReceiptProvider _receiptProvider;
        private readonly string _platform;

        private ServerCommandTask _commandTask;
        /// <summary>
        /// Retries already made; it is compared before it is incremented.
        /// </summary>
        private int _retriesCount;

        public CheckReceiptTask(ISharedLogic logic, string platform, IReceiptProvider receiptProvider)
        {
            _logic = logic;
            _platform = platform;
            _receiptProvider = receiptProvider;
        }

        public Action<ICommonTask> Complete { get; set; }

        public Action<ICommonTask> Error { get; set; }

        public int PurchaseId { get; private set; }

        public ServerError ErrorId { get; private set; }

        public string ErrorMessage { get; private set; }

        public void Start()
        {
            // When the player has no pending payments dictionary yet, the task waits for one to be
            // assigned and then listens to its items.
            if (_logic.Data.self.pendingPayments == null)
            {
                _logic.Data.self.pendingPaymentsChanged += PendingPaymentsChanged;
            }
            else
            {
                _logic.Data.self.pendingPayments.ItemChanged += PendingPaymentChanged;
            }

            // Only errors are hooked on the command; a successful reply is noticed through the
            // pending payment change.
            _commandTask = _logic.ServerCommands.CheckPaymentReceipt(_receiptProvider.Receipt, _platform);
            _commandTask.ErrorUnique = OnServerCommandError;
        }

        private void OnServerCommandError(IProcessingTask processingTask)
        {
            // Postfix increment: with a limit of 3, the checks see 0, 1 and 2 and retry, so the
            // receipt is sent 4 times before Error is raised.
            if (_retriesCount++ < Config.Instance.GetMaxRetries(RequestRetriesType.ServerQuery))
            {
                Tracer.LogWarning(
                    string.Format(
                        "CheckReceiptTask failed. ErrorId: {0},{3}Message: {1}.{3}Retrying. Attempt: {2}",
                        _commandTask != null && _commandTask.Result != null ? _commandTask.Result.Error.ToString() : "null",
                        _commandTask != null && _commandTask.Result != null ? _commandTask.Result.Message : " null",
                        _retriesCount,
                        Environment.NewLine),
                    TagType.Monetization);
                if (_commandTask != null)
                {
                    // The failed command is cleared before a new one is built with the same
                    // receipt.
                    _commandTask.Clear();
                }

                _commandTask = _logic.ServerCommands.CheckPaymentReceipt(_receiptProvider.Receipt, _platform);
                _commandTask.ErrorUnique = OnServerCommandError;

                return;
            }

            // Without a command result, ErrorId and ErrorMessage keep their default values.
            if (_commandTask != null && _commandTask.Result != null)
            {
                ErrorId = _commandTask.Result.Error;
                ErrorMessage = _commandTask.Result.Message;
            }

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

        private void PendingPaymentsChanged(DispatchingDictionary<int, PendingPaymentData, PendingPaymentData> paymentsData)
        {
            // A null assignment is ignored, and the task keeps waiting on pendingPaymentsChanged.
            if (paymentsData != null)
            {
                paymentsData.ItemChanged += PendingPaymentChanged;
            }
        }

        private void PendingPaymentChanged(int key, PendingPaymentData paymentData)
        {
            // A change to any item ends the task, whichever payment changed.
            PurchaseId = key;
            Clear();

            if (Complete != null)
            {
                Complete(this);
            }
        }

        private void Clear()
        {
            if (_commandTask != null)
            {
                _commandTask.Complete -= OnServerCommandError;
                _commandTask.Error -= OnServerCommandError;
            }

            // This removal is unconditional because Start may have subscribed here; removing a
            // handler that is not attached does nothing.
            _logic.Data.self.pendingPaymentsChanged -= PendingPaymentsChanged;

            if (_logic.Data.self.pendingPayments != null)
            {
                _logic.Data.self.pendingPayments.ItemChanged -= PendingPaymentChanged;
            }
        }
    }
}
