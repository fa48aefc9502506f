/*
 * Prepares the FPS meter used by the location change statistics event and completes synchronously
 * within the same Start call. It reports zero weight and no progress.
 */
using System;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Configuration;
using Evtedor.Gui;
using Evtedor.Utils;
using Elravan.Network.WebRequestBridge;
using UnityEngine;
using JsonFx.Json;
using Evtedor.Tools;
using Elravan.Log;
using Evtedor.Statistic.Events;

namespace Evtedor.Initialization.Tasks
{
	public class InitLocationFpsMeterTask : ILoadingTask
	{
		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public string ErrorCode { get { return "ILFMT"; } }
		public int Weight { get { return 0; } }
		public float Progress { get { return -1; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorMsg { get; private set; }

		public InitLocationFpsMeterTask() { }

		public void Start()
		{
			// Called before Complete, so tasks that run next already see the meter initialized.
			LocationChangeEvent.InitFpsMeter();

			if (Complete != null)
				Complete(this);
		}

		public void Stop() {}
	}
}
