/*
 * Configures the web request factory from config: loader type, cache provider, log callback, an
 * optional proxy URL and the timeouts. It then clears the pause-before-exit flag, tries to log a
 * stored crash report and completes synchronously.
 */
using System;
using Elravan.Common;
using Elravan.Locale.Tool;
using Elravan.Log;
using Evtedor.Configuration;
using Evtedor.Utils;
using UnityEngine;
using Elravan.Network.WebRequestBridge;
using Elravan.Network.Requests.Extensions;
using Elravan.Network.Requests;

namespace Evtedor.Initialization.Tasks
{

	public class InitNetworkTask : ILoadingTask
	{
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

		public string ErrorCode
		{
			get { return "INT"; }
		}

		#endregion

		public InitNetworkTask() { }

		public void Start()
		{
			WebRequestFactory.Init(Config.Instance.NetworkLoaderType,
			new CacheProvider(), GameStateManager.OnLogCallback);

			if (!string.IsNullOrEmpty(Config.Instance.ProxyUrl))
			{
				WebRequestFactory.ProxiUrl = Config.Instance.ProxyUrl;
			}

			// UseProxy is set to true whatever the config holds; only the URL depends on ProxyUrl
			// being non-empty.
			WebRequestFactory.UseProxy = true;

			// Zero or negative timeouts in config leave the factory's own values in place.
			if (Config.Instance.RequestTimeout > 0)
			{
				WebRequestFactory.RequestTimeout = Config.Instance.RequestTimeout;
			}

			if (Config.Instance.BundleRequestTimeout > 0)
			{
				WebRequestFactory.BundleRequestTimeout = Config.Instance.BundleRequestTimeout;
			}

			// The previous PausedBeforeExit value is copied to PausedBeforeExitCached before the
			// flag is cleared, so the earlier state stays readable.
			UncaughtExceptionManager.PausedBeforeExitCached = UncaughtExceptionManager.PausedBeforeExit;
			UncaughtExceptionManager.PausedBeforeExit = false;

			UncaughtExceptionManager.TryLogCrashReport();

			if (Complete != null)
				Complete(this);
		}

		public void Stop()
		{
		}
	}
}
