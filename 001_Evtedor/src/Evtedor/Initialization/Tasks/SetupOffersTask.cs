/*
 * A loading task that asks the server to update offers for the configured platform. It completes
 * on the command's callback or on any ClanCommandError raised while it waits. Both paths end in
 * Complete, so Error is never raised.
 */
using System;
using Elravan.Common;
using Elravan.Log;
using Elravan.Server;
using Evtedor.Configuration;

namespace Evtedor.Initialization.Tasks
{
    class SetupOffersTask : ILoadingTask
    {
        private InitSharedLogicTask _logicTask;

        public SetupOffersTask(InitSharedLogicTask logicTask)
        {
            _logicTask = logicTask;
        }

        #region Implementation of ILoadingTask

        public void Start()
        {
            _logicTask.Logic.ServerCommands.UpdateOffers(Config.Instance.Platform, FinishTask);
            // Any clan command error that arrives during the wait counts as the end of this task,
            // not only an error from UpdateOffers.
            _logicTask.Logic.ClanCommandError += OnCommandError;
        }

        public void Stop()
        {
        }

        private void OnCommandError(ServerCommandTask task)
        {
            // The failure is logged only, and loading carries on through FinishTask.
            Tracer.LogError("UpdateOffers finished with error! " + task.Error, TagType.Loading);
            FinishTask();
        }

        private void FinishTask()
        {
            // Unsubscribes so that later clan command errors no longer reach this task.
            _logicTask.Logic.ClanCommandError -= OnCommandError;
            if (Complete != null) {
                Complete(this);
            }
        }

        #endregion

        #region Implementation of ITask

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Weight { get { return 0; } }
        public string ErrorMsg { get; private set; }
        public string ErrorCode { get { return "SOT"; } }
        public float Progress { get { return -1f; } }
        public string LoadingText { get; private set; }
        public bool SendLoadingEvent { get; private set; }

        #endregion
    }
}
