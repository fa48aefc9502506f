/*
 * Builds the app link service on the shared logic, lets it handle links stored earlier, and
 * registers one factory per link provider type. Any exception during this is caught, its full text
 * goes into ErrorMsg and Error is raised; otherwise Complete fires. Weight is zero, so this task
 * adds nothing to the loading weight total.
 */
using System;
using Elravan.Common;
using Evtedor.SharedLogic;
using UnityEngine;
using Evtedor.Services.ModelServices.AppLinks;
using Evtedor.Services.ModelServices.AppLinks.Concrete;

namespace Evtedor.Initialization.Tasks
{
	internal class InitApplinkServiceTask : ILoadingTask
	{
		
		InitSharedLogicTask _logicTask;
		InitPluginsTask _pluginsTask;
		
		public InitApplinkServiceTask(InitSharedLogicTask sharedLogicTask, InitPluginsTask pluginsTask)
		{
			_logicTask = sharedLogicTask;
			_pluginsTask = pluginsTask;
		}
		
		public void Start ()
		{
			try
			{
				AppLinkService = new AppLinkService(_logicTask.Logic);
				AppLinkService.HandleStoredLinks();
				AppLinkService.RegisterLinkProvider<FbAppLinkProvider>(() => new FbAppLinkProvider());
				// The lambda reads _pluginsTask.DeviceInfo each time the factory runs, not at
				// registration. The plugins task therefore only needs to be ready by the time an
				// intent provider is created.
				AppLinkService.RegisterLinkProvider<IntentAppLinkProvider>(() => new IntentAppLinkProvider(_pluginsTask.DeviceInfo));
				AppLinkService.RegisterLinkProvider<TestAppLinkProvider>(() => new TestAppLinkProvider());
				AppLinkService.RegisterLinkProvider<PushAppLinkProvider>(() => new PushAppLinkProvider());
				AppLinkService.RegisterLinkProvider<AppsflyerAppLinkProvider>(() => new AppsflyerAppLinkProvider());
			}
			catch (Exception ex)
			{
				ErrorMsg = ex.ToString();
				if (Error != null)
					Error (this);
				return;
			}

			if (Complete != null)
				Complete (this);
		}

		public void Stop ()
		{
		}

		public Action<ILoadingTask> Complete{ get; set;}

		public Action<ILoadingTask> Error { get; set; }

		public int Weight {
			get{ return 0; }
		}

		public string ErrorMsg { get; private set; }

		public string ErrorCode {
			get { return "DPLN"; }
		}

		public float Progress {
			get{ return -1.0f; }
		}

		public string LoadingText {
			get{ return null; }
		}

		public bool SendLoadingEvent {
			get;
			private set;
		}

		public IAppLinkService AppLinkService { get; private set; }
	}
}
