/*
 * Resolves the payment manager from the service container and initializes it. It exposes the
 * manager through PaymentManager for later tasks and completes synchronously.
 */
using System;
using Elravan.Common;
using Elravan.Payments;

namespace Evtedor.Initialization.Tasks
{

	public class InitPaymentsTask : ILoadingTask
	{
		/// <summary>
		/// Container that supplies IPaymentManager; it is used only for the resolve in Start.
		/// </summary>
		private readonly IServiceContainer _container;

		public InitPaymentsTask (IServiceContainer container)
		{
			_container = container;
		}

		#region ILoadingTask implementation
		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public string ErrorCode
		{
			get { return "IPA";}
		}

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

		#endregion
		
		public IPaymentManager PaymentManager { get; private set; }

		public void Start()
		{
			// PaymentManager stays null until Start runs, so anything reading it must be ordered
			// after this task.
			PaymentManager = _container.Use<IPaymentManager>();
			PaymentManager.Init();

			if (Complete != null)
				Complete (this);
		}

		public void Stop(){}
	}
}
