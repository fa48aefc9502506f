/*
 * A loading task that wraps ISharedLogic.SendBatchForce and relays the inner task's Complete and
 * Error as its own, each passing this task.
 */
using System;
using Elravan.Common;
using Elravan.Server;
using Evtedor.SharedLogic;

namespace Evtedor.Initialization.Tasks
{
    public class SendBatchLoadingTask : ILoadingTask
    {
        private ISharedLogic _logic;
        private IProcessingTask _task;

        public SendBatchLoadingTask(ISharedLogic logic)
        {
            _logic = logic;
        }

        #region Implementation of ILoadingTask

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Weight { get { return 10; } }
        public float Progress { get { return -1; } }
        public string LoadingText { get { return null; } }
        public bool SendLoadingEvent { get; private set; }
        public string ErrorMsg { get; private set; }
        public string ErrorCode { get { return "SBLT"; } }

        public void Start()
        {
            // The handlers are attached after the call returns, so the inner task is expected to
            // finish asynchronously.
            _task = _logic.SendBatchForce();
            _task.Complete += _ => {
                if (Complete != null) {
                    Complete(this);
                }
            };
            _task.Error += _ => {
                if (Error != null) {
                    Error(this);
                }
            };
        }

        /// <summary>
        /// Requires Start first, because _task is set only there.
        /// </summary>
        public void Stop()
        {
            _task.Stop();
        }

        #endregion
    }
}
