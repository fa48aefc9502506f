/*
 * Waits for the data center's location view to finish loading. If the view is already loaded,
 * Start completes at once. Otherwise the task subscribes to LevelLoadDone, and the handler
 * unsubscribes, resets the location-change FPS meter and raises Complete. The InitDataCenterTask
 * must have its DataCenter set before Start, since Start reads it without a null check.
 */
using System;
using Elravan.Common;
using Evtedor.Statistic.Events;

namespace Evtedor.Initialization.Tasks
{
    public class LoadLocationViewTask : ILoadingTask
    {
        private readonly InitDataCenterTask _dataCenterTask;

        public LoadLocationViewTask(InitDataCenterTask dataCenterTask)
        {
            _dataCenterTask = dataCenterTask;
        }

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }

        public int Weight
        {
            get { return 10; }
        }

        public float Progress
        {
            get { return -1; }
        }

        public string LoadingText
        {
            get { return null; }
        }

        public string ErrorMsg {
            get; private set;
        }

        public string ErrorCode
        {
            get { return "LLV"; }
        }

        public bool SendLoadingEvent
        {
            get { return true; }
        }

        public void Start()
        {
            if (_dataCenterTask.DataCenter.LocationView.Loaded)
            {
                if (Complete != null)
                {
                    Complete(this);
                }
                return;
            }
            _dataCenterTask.DataCenter.LocationView.LevelLoadDone += OnLocationViewLoadDone;
        }

        private void OnLocationViewLoadDone()
        {
            // Unsubscribes first, so a later level load does not complete this task again.
            _dataCenterTask.DataCenter.LocationView.LevelLoadDone -= OnLocationViewLoadDone;
            LocationChangeEvent.ResetFpsMeter();
            if (Complete != null)
            {
                Complete(this);
            }
        }

        public void Stop()
        {
            // Detaches so a load that finishes after Stop does not raise Complete.
            _dataCenterTask.DataCenter.LocationView.LevelLoadDone -= OnLocationViewLoadDone;
        }
    }
}
