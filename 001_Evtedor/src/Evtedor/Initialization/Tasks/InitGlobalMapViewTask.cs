/*
 * Initializes the global map view held by the data center with the given map object. It completes
 * when that view raises Initialized, so the data center task must have run first to provide
 * DataCenter.
 */
using System;
using Evtedor.Gui;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
	public class InitGlobalMapViewTask :  ILoadingTask
	{
		private readonly InitDataCenterTask _initDataCenterTask;
		private readonly GameObject _globalMap;

		public InitGlobalMapViewTask(InitDataCenterTask initDataCenterTask, GameObject globalMap)
		{
			_globalMap = globalMap;
			_initDataCenterTask = initDataCenterTask;
		}

		#region ILoadingTask implementation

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

		public bool SendLoadingEvent { get { return true; } }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "GMV"; } }

		public void Start()
		{
			// The handler is attached before Init, so an Initialized event raised synchronously
			// inside Init is not missed.
			_initDataCenterTask.DataCenter.GlobalMapView.Initialized += OnViewInitialized;
			_initDataCenterTask.DataCenter.GlobalMapView.Init(_globalMap);
		}

		private void OnViewInitialized()
		{
			// Unsubscribes first so a later Initialized event cannot complete this task a second
			// time.
			_initDataCenterTask.DataCenter.GlobalMapView.Initialized -= OnViewInitialized;

			if (Complete != null)
				Complete(this);
		}

		public void Stop()
		{

		}

		#endregion
	}
}
