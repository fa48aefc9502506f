/*
 * Resolves the player info manager from the service container and initializes it. It publishes the
 * manager through PlayerInfoManager, then completes in the same call.
 */
using System;
using Elravan.Common;
using Elravan.Payments;
using Evtedor.Social;

namespace Evtedor.Initialization.Tasks
{

	public class InitPlayerInfoTask : ILoadingTask
	{
		private IServiceContainer _container;

		public InitPlayerInfoTask (IServiceContainer container)
		{
			_container = container;
		}

		#region ILoadingTask implementation
		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public int Weight {
			get { return 0;}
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

		public string ErrorCode { get { return "IPI";}}

		#endregion
		
		/// <summary>
		/// Null until Start runs; tasks that read it must be ordered after this one.
		/// </summary>
		public IPlayerInfoManager PlayerInfoManager { get; private set; }

		public void Start()
		{
			PlayerInfoManager = _container.Use<IPlayerInfoManager>();
			PlayerInfoManager.Init();
		
			// Completion is raised as soon as Init returns.
			if (Complete != null)
				Complete (this);	
		}
        
		public void Stop(){}
	}
}
