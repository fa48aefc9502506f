/*
 * A loading task that makes sure the player has accepted the terms of use. It completes at once if
 * the player data already shows acceptance. Otherwise it sends the accept command and completes
 * without waiting for a reply.
 */
using System;
using Elravan.Common;
using Evtedor.Services.ViewServices;

namespace Evtedor.Initialization.Tasks
{
    public class TermsOfUseTask : ILoadingTask
    {
        public const string TermsDialogTag = "TermsOfUse";

        private readonly InitSharedLogicTask _sharedLogicTask;

        public TermsOfUseTask(InitSharedLogicTask sharedLogicTask, IGuiManager guiManager)
        {
            _sharedLogicTask = sharedLogicTask;
        }

        #region Implementation of ILoadingTask

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Weight { get { return 0; } }
        public float Progress { get { return -1f; } }
        public string LoadingText { get { return null; } }
        public bool SendLoadingEvent { get { return true; } }
        public string ErrorMsg { get; private set; }
        public string ErrorCode { get { return "TOUT"; } }

        public void Start()
        {
            var logic = _sharedLogicTask.Logic;
            // Without logic or data it returns with neither Complete nor Error, so the task stays
            // pending.
            if (logic == null || logic.Data == null) {
                return;
            }
            // A null flag counts as not accepted.
            bool isTermsOfUseAccepted = logic.Data.self.isTermsOfUseAccepted.GetValueOrDefault();
            if (isTermsOfUseAccepted) {
                if (Complete != null) {
                    Complete(this);
                }
                return;
            }
            // A null callback means nothing waits on the command's result.
            logic.Commands.AcceptTermsOfUse(null);
            if (Complete != null) {
                Complete(this);
            }
        }

        public void Stop()
        {
        }

        #endregion
    }
}
