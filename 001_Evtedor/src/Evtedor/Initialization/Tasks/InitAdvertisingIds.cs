/*
 * Moves campaign and source values left in PlayerPrefs into the shared logic as a tracking id,
 * then completes. It never raises Error.
 */
using System;
using Elravan.Common;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
	public class InitAdvertisingIds : ILoadingTask
	{
		private readonly InitSharedLogicTask _sharedLogicTask;
		public InitAdvertisingIds (InitSharedLogicTask sharedLogicTask)
		{
			_sharedLogicTask = sharedLogicTask;
		}

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public int Weight { get { return 1; } }
		public float Progress { get { return -1.0f; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "IAI"; } }

		public void Start()
		{
			var afCampaign = string.Empty;
			var afSource = string.Empty;
			if (PlayerPrefs.HasKey("afCampaign"))
			{
				afCampaign = PlayerPrefs.GetString("afCampaign");
				PlayerPrefs.DeleteKey("afCampaign");
			}
			if(PlayerPrefs.HasKey("afSource"))
			{
				afSource = PlayerPrefs.GetString("afSource");
				PlayerPrefs.DeleteKey("afSource");
			}
			
			// SetTrackingId runs when at least one value is non-empty, and a missing key counts as
			// empty.
			if (!string.IsNullOrEmpty(afCampaign) || !string.IsNullOrEmpty(afSource))
			{
				_sharedLogicTask.Logic.Commands.SetTrackingId(afCampaign, afSource, null);
			}

			if (Complete != null)
				Complete (this);
		}

		public void Stop ()
		{
		}
	}
}
