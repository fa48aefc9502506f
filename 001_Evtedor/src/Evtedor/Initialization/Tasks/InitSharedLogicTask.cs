using System;
using Elravan.Common;
using Evtedor.SharedLogic;

namespace Evtedor.Initialization.Tasks
{
	/// <summary>
	/// Start hands the processing queue of the auth task to the shared logic; Logic is resolved
	/// from the container on each read, not cached.
	/// </summary>
	public class InitSharedLogicTask : ILoadingTask
	{
		private readonly IProcessingProvider _processingQueueProvider;
		private readonly IServiceContainer _container;

		public InitSharedLogicTask (IProcessingProvider processingQueueProvider, IServiceContainer container)
		{
			_processingQueueProvider = processingQueueProvider;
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
			get { return true; }
		}

		public string ErrorMsg { get; private set; }

		public string ErrorCode { get { return "ISL"; }}

		#endregion
		
		public ISharedLogic Logic { get { return _container.Use<ISharedLogic>(); }}

		public void Start()
		{
			Logic.Init(_processingQueueProvider.ProcessingQueue);
			if (Complete != null)
				Complete(this);
		}

		public void Stop()
		{
		}
	}
}
