/*
 * Initializes the view factory with the global resource storage and the dynamic canvas with the
 * data center, both taken from the service container. It then completes synchronously.
 */
using System;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Configuration;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Services.ModelServices;
using UnityEngine;
using Elravan.Common;

namespace Evtedor.Initialization.Tasks
{
	public class InitViewTask : ILoadingTask
	{
		private readonly InitDataCenterTask _dataTask;
		private IServiceContainer _container;

		public InitViewTask(IServiceContainer container)
		{
			_container = container;
		}

		#region ILoadingTask implementation
		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public int Weight
		{
			get { return 0; }
		}

		public float Progress
		{
			get { return -1; }
		}

		public string LoadingText
		{
			get { return null; }
		}

		public bool SendLoadingEvent { get; private set; }

		public string ErrorMsg { get; private set; }
		
		public string ErrorCode { get { return "IGT"; } }

		#endregion

		public void Start()
		{
			// Reads the static ResourceStorage.Instance, the same storage the resources task
			// subscribes to after building its own. This task therefore belongs after that one.
			_container.Use<IViewFactory>().Init(Elravan.Resources.ResourceStorage.Instance);
			DynamicCanvas.Instance.Init(_container.Use<IDataCenter>());

			if (Complete != null)
				Complete(this);
		}

		public void Stop()
		{
		}
	}
}
