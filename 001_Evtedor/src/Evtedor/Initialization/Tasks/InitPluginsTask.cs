/*
 * Creates the native dialog manager and resolves the device info and payment manager services. It
 * exposes all three as properties for tasks that run later, such as the debug charts and
 * statistics tasks, then completes synchronously.
 */
using System;
using Elravan.Auth;
using Elravan.Native;
using Elravan.Native.Dialogs;
using Elravan.Payments;
using Elravan.Common;
using Evtedor.Configuration;
using Elravan.Native.DeviceInfo;
using Evtedor.Utils;

namespace Evtedor.Initialization.Tasks
{

	public class InitPluginsTask : ILoadingTask
	{
		private IServiceContainer _container;

		public InitPluginsTask (IServiceContainer container)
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

		public string ErrorCode { get { return "IPT";}}

		#endregion
		
		public INativeDialogManager NativeDialogs { get; private set; }
		/// <summary>
		/// Read by other loading tasks; it is null until Start has run.
		/// </summary>
		public IDeviceInfoProvider DeviceInfo { get; private set; }
		public IPaymentManager PaymentManager { get; private set; }

		public void Start()
		{
			// The dialog manager comes from a factory, while the other two come from the
			// container.
			NativeDialogs = NativeDialogManagerFactory.Create();
			DeviceInfo = _container.Use<IDeviceInfoProvider>();
			PaymentManager = _container.Use<IPaymentManager>();

			if (Complete != null)
				Complete (this);
		}

		public void Stop(){}
	}
}
