/*
 * Initialises the CameraManager singleton and makes the local island camera active. If the
 * singleton does not exist yet, it logs the problem and raises Error.
 */
using System;
using Elravan.Log;
using Evtedor.Common;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
	public class InitCameraTask : ILoadingTask
	{
		private CameraManager _cameraManager;

		public InitCameraTask ()
		{
		}

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public int Weight { get { return 0; } }
		public float Progress { get { return -1.0f; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "IC"; } }

		public void Start ()
		{
			// ErrorMsg is set before the check so the Error path can report it. It also stays set
			// after success.
			ErrorMsg = "Can't Init Camera";

			_cameraManager = CameraManager.Instance;
			if (_cameraManager == null)
			{
				Tracer.LogError("CameraManager.Instance is null in InitCameraTask Start", TagType.Network);
				if (Error != null)
				{
					Error(this);
				}

				return;
			}

			_cameraManager.Initialize ();
			_cameraManager.SetActiveCamera (Evtedor.Common.CameraType.LocalIsland);

			if (Complete != null)
				Complete (this);
		}

		public void Stop ()
		{
			// Stop only drops the reference and does not shut down the camera manager.
			_cameraManager = null;
		}
	}
}
