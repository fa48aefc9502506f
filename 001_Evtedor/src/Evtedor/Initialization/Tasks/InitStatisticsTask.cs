/*
 * Sets up the statistics system with device info from the plugins task when there is one, starts
 * it without a user id and completes immediately. The session init event is sent later, when the
 * system raises InitDone.
 */
using System;
using Elravan.Log;
using Evtedor.Configuration;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;

namespace Evtedor.Initialization.Tasks
{
    public class InitStatisticsTask : ILoadingTask
    {
		private readonly InitPluginsTask _initPluginsTask;

		public InitStatisticsTask (InitPluginsTask initPluginsTask)
        {
			_initPluginsTask = initPluginsTask;
        }

		#region ILoadingTask implementation

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public int Weight {
			get { return 0;}
		}
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get; private set; }

		public float Progress { get; private set; }

		public string LoadingText { get; private set; }

		public bool SendLoadingEvent { get; private set; }

		#endregion

		public void Start()
		{
			// A null plugins task passes null device info instead of throwing.
			StatisticSystem.Setup(_initPluginsTask != null ? _initPluginsTask.DeviceInfo : null);

			StatisticSystem.InitDone += SendInitEvent;

			StatisticSystem.InitWithUserId(null);

			if (Complete != null)
				Complete(this);
		}
        
		private void SendInitEvent()
		{
			// Unsubscribes first so the init event is sent at most once per subscription.
			StatisticSystem.InitDone -= SendInitEvent;

			TrackEventRequest evt;

			// A first session sends SessionFirstInitEvent and any other session sends
			// SessionInitEvent. Both are stamped with the client version from config.
			if (StatisticSystem.IsFirstSession)
				evt = StatisticSystem.CreateEvent<SessionFirstInitEvent>(true);
			else
				evt = StatisticSystem.CreateEvent<SessionInitEvent>(true);

			evt.ClientVersion = Config.Instance.Version;

			StatisticSystem.SendEvent(evt);
		}

		public void Stop()
		{
			StatisticSystem.InitDone -= SendInitEvent;
		}
	}
}
