/*
 * If the Facebook SDK is already initialized, requests the app link and completes when the
 * callback fires. Otherwise it completes immediately without touching the SDK.
 */
using System;
using Facebook.Unity;
using Elravan.Log;
using UnityEngine;
using Elravan.Utils;

namespace Evtedor.Initialization.Tasks
{
	public class InitFacebookTask : ILoadingTask
	{
		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		#region ILoadingTask implementation

		public int Weight
		{
			get { return 2; }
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

		public string ErrorCode
		{
			get { return "FBI"; }
		}

		#endregion

		public InitFacebookTask() {}

		public void Start()
		{
			if (FB.IsInitialized) {
				// The result passed to the callback is ignored; only its arrival matters for
				// completion.
				FB.GetAppLink ((r) => {
					OnTaskComplete ();
				});
			} else {
				OnTaskComplete ();
			}
		}

		private void OnTaskComplete()
		{
			if (Complete != null)
				Complete(this);
		}

		private void OnTaskError()
		{
			if (Error != null)
				Error(this);
		}

		public void Stop()
		{
		}
	}
}
