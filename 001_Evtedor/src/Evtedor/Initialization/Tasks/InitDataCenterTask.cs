/*
 * Resolves the data center from the service container, initialises it and raises Complete within
 * the same call. The resolved instance stays available through DataCenter for later tasks. No path
 * here raises Error.
 */
using System;
using Elravan.Common;
using Evtedor.Services.ModelServices;

namespace Evtedor.Initialization.Tasks
{
	public class InitDataCenterTask : ILoadingTask
	{
		private readonly IServiceContainer _container;

		public InitDataCenterTask(IServiceContainer container)
		{
			_container = container;
		}

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public int Weight { get { return 0; } }
		public float Progress { get { return -1.0f; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "IDC"; } }
		public IDataCenter DataCenter { get; private set; }

		public void Start ()
		{
			DataCenter = _container.Use<IDataCenter> ();
			DataCenter.Init ();
			if (Complete != null)
				Complete (this);
		}

		public void Stop ()
		{
		}
	}
}
