/*
 * A loading task that checks device connectivity through the plugins task's DeviceInfo and reports
 * the result within Start.
 */
using System;
using Elravan.Common;
using Elravan.Log;
using Elravan.Network;

namespace Evtedor.Initialization.Tasks
{
    public class TestNetworkTask : ILoadingTask
    {
        private readonly InitPluginsTask _initPluginsTask;

        public TestNetworkTask(InitPluginsTask initPluginsTask)
        {
            _initPluginsTask = initPluginsTask;
        }

        #region Implementation of ILoadingTask

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Weight { get { return 0; } }
        public float Progress { get { return -1f; } }
        public string LoadingText { get { return null; } }
        public bool SendLoadingEvent { get; private set; }
        public string ErrorMsg { get; private set; }
        public string ErrorCode { get { return "TNT"; } }

        public void Start()
        {
            // The check runs once with no retry. The outcome is decided before Start returns.
            if (_initPluginsTask.DeviceInfo.IsNetworkConnected() && Complete != null) {
                Complete(this);
            } else {
                // This message is set before Error fires, so Error handlers can read it.
                ErrorMsg = "Connection failure";
                if (Error != null) {
                    Error(this);
                }
            }
        }

        public void Stop()
        {
        }

        #endregion
    }
}
