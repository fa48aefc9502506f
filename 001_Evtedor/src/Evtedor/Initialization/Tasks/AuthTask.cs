/*
 * Runs the authentication step of loading: it resolves the auth manager from the service
 * container, initialises it with social, device, UI and reload helpers, and starts the initial
 * authentication. On success it builds the ProcessingQueue from the returned user id and auth key,
 * passes the user id to crash reporting and statistics, and then raises Complete. Any auth or
 * network error raises Error instead. Other tasks read AuthManager and ProcessingQueue through the
 * interfaces this class implements, so ProcessingQueue is null until Complete fires.
 */
using System;
using Elravan.Auth;
using Elravan.Common;
using Elravan.Log;
using Elravan.Network;
using Elravan.Server;
using Elravan.Social;
using Evtedor.Auth;
using Evtedor.Configuration;
using Evtedor.Services.ViewServices;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
	public class AuthTask : IProcessingProvider, IAuthMangerTask
	{
		private readonly IServiceContainer _container;

		public AuthTask (IServiceContainer container)
		{
			_container = container;
		}

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public int Weight { get { return 10; } }
		public float Progress { get { return -1.0f; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get { return true; } }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "AUTH"; } }
		public IAuthManager AuthManager { get; private set; }
		public ProcessingQueue ProcessingQueue { get; private set; }

		public void Start ()
		{
			var isTester = Config.Instance.IsTester;
			AuthManager = _container.Use<IAuthManager> ();
			// SendRegisteredEvent is passed in as a callback, so the manager decides when a
			// registration statistic is sent.
			AuthManager.Init (SocialManager.Instance, _container.Use<Elravan.Native.DeviceInfo.IDeviceInfoProvider>(), new AuthUiFactory (_container.Use<IGuiManager> ()), new AuthChangedReloader (), isTester, SendRegisteredEvent);
			AuthManager.InitialAuthComplete += OnInitialAuthComplete;
			AuthManager.AccountLinked += OnAccountLinked;
			AuthManager.Error += OnError;
			AuthManager.NetworkError += OnNetworkError;
			AuthManager.InitialAuth ();
		}

		/// <summary>
		/// Only the "FB" link code produces a statistic, and every other code is ignored. This
		/// handler stays subscribed after initial auth has finished.
		/// </summary>
		private void OnAccountLinked (string linkCode)
		{
			if(linkCode != "FB")
			{
				return;
			}
			var evnt = StatisticSystem.CreateEvent<FacebookMergeEvent> (false);
			StatisticSystem.SendEvent (evnt);
		}

		private void OnInitialAuthComplete (AuthData authData)
		{
			// Removing the handlers first makes the outcome one-shot, so a later auth result or
			// error from the manager raises neither Complete nor Error again.
			AuthManager.InitialAuthComplete -= OnInitialAuthComplete;
			AuthManager.Error -= OnError;
			AuthManager.NetworkError -= OnNetworkError;
			ProcessingQueue = new ProcessingQueue (Config.Instance.BatchSize, authData.UserId, authData.AuthKey, Config.Instance.SendBatchTimerInterval);
			Tracer.Log ("Auth data received. UserId = " + authData.UserId, TagType.Auth);
			UncaughtExceptionManager.InitAuth (AuthManager);
			StatisticSystem.InitWithUserId (AuthManager.AuthData.UserId);
			if (Complete != null)
				Complete (this);
		}

		/// <summary>
		/// The loader error code is dropped, and network failures end the task the same way as auth
		/// errors.
		/// </summary>
		private void OnNetworkError (LoaderErrorCode loaderErrorCode)
		{
			OnError ();
		}

		private void OnError ()
		{
			AuthManager.InitialAuthComplete -= OnInitialAuthComplete;
			AuthManager.Error -= OnError;
			AuthManager.NetworkError -= OnNetworkError;
			if (Error != null)
				Error (this);
		}

		public void Stop ()
		{
			AuthManager.InitialAuthComplete -= OnInitialAuthComplete;
			AuthManager.Error -= OnError;
		}

		private static void SendRegisteredEvent (string reasonType, string reasonSubType)
		{
			var evnt = StatisticSystem.CreateEvent<UserRegisteredEvent> (true);
			evnt.ReasonType = reasonType;
			evnt.ReasonSubType = reasonSubType;
			StatisticSystem.SendEvent (evnt);
		}
	}
}
