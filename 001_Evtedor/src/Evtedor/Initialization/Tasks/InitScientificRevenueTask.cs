/*
 * Resolves the scientific revenue service from the container, starts its session, then completes
 * synchronously. Nothing is stored on the task.
 */
using System;
using Elravan.Common;
using Evtedor.Services.ModelServices;

namespace Evtedor.Initialization.Tasks
{
	public class InitScientificRevenueTask : ILoadingTask
	{
		private IServiceContainer _container;

		public InitScientificRevenueTask (IServiceContainer container)
		{
			_container = container;
		}

		#region ILoadingTask implementation
		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public int Weight {
			get { return 1;}
		}

		public float Progress {
			get { return -1;}
		}

		public string LoadingText {
			get { return null; }
		}

		public bool SendLoadingEvent {
			get;
			private set;
		}

		public string ErrorMsg {
			get;
			private set;
		}

		public string ErrorCode { get { return "ISRT";}}

		#endregion



		public void Start()
		{
			// The service is resolved on each Start call, so running the task again starts a
			// session on whatever the container returns at that time.
			var scientificRevenueService = _container.Use<IScientificRevenueService>();
			scientificRevenueService.StartSession();

			if (Complete != null)
				Complete (this);
		}

		public void Stop(){}
	}
}
