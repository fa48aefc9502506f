/*
 * Requests the player's world from the server through the processing queue and exposes the result
 * to later tasks: the serialized world state, session id, clan data, personal messages and A/B
 * groups. While the init request is in flight, a disposable token from the shared logic turns off
 * batch auto-sending, and that token is released on either outcome. On success the session id goes
 * into the processing queue and the logic clock is synced to the server time. On failure, session
 * errors clear the auth manager, and a defense-mode error shows a message instead of raising
 * Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Log;
using Elravan.Server;
using Evtedor.GameLogic.Commands.CityCommands;
using Evtedor.SharedLogic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;

namespace Evtedor.Initialization.Tasks
{
	public class GetWorldTask : ILoadingTask, IServerErrorProvider
	{
		private readonly InitSharedLogicTask _logicTask;
		private readonly IProcessingProvider _processingTask;
		private readonly IAuthMangerTask _authTask;
		private IDisposable _autoBatchDisableToken;
		private SendInitTask _initTask;
		private ServerError _serverError;


		/// <summary>
		/// The queue is read from processingTask when Start runs, not here. With AuthTask as the
		/// provider, that queue exists only after AuthTask's Complete has fired.
		/// </summary>
		public GetWorldTask (InitSharedLogicTask logicTask, IProcessingProvider processingTask, IAuthMangerTask authTask, string localState = null)
		{
			_logicTask = logicTask;
			_processingTask = processingTask;
			_authTask = authTask;
		}

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public int Weight { get { return 10; } }
		public float Progress { get { return -1.0f; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get { return true; } }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "GW"; } }
		public ServerError ServerError { get { return _serverError; } }
		public IProcessingTask ServicesTask{ get { return _initTask; } }
		public string SessionId { get; private set; }
		public string WorldState { get; private set; }
		public Dictionary<string, string> PersonalMessages { get; private set; }
		public string ClanData { get; private set; }
		public string[] AbGroup { get; private set; }


		public void Start ()
		{
			LoadRemoteState ();
		}

		public void Stop ()
		{
			if (_initTask != null)
				_initTask.Stop ();

			if (_autoBatchDisableToken != null)
			{
				_autoBatchDisableToken.Dispose ();
			}
		}

		private void LoadRemoteState ()
		{
			// The token is held until the init response arrives or Stop disposes it.
			_autoBatchDisableToken = _logicTask.Logic.DisableBatchAutoSending ();

			_initTask = _processingTask.ProcessingQueue.SendInit (true, _logicTask.Logic.GetBuildId());
			_initTask.Complete += OnInitComplete;
			_initTask.Error += OnInitError;
		}

		private void OnInitComplete (IProcessingTask task)
		{
			task.Complete -= OnInitComplete;
			task.Error -= OnInitError;

			_autoBatchDisableToken.Dispose ();

			var responseDic = task.Response;
			// The state is turned back into a JSON string. sessionId and time are read without a
			// presence check, unlike abGroup, clan and messages below.
			WorldState = JsonWriter.Serialize (responseDic ["state"]);
			SessionId = (string) responseDic ["sessionId"];
			_processingTask.ProcessingQueue.SetSessionId (SessionId);
			_logicTask.Logic.TimeProvider.Sync ((long) responseDic ["time"]);

			// A response without abGroup gives an empty array, never null.
			AbGroup = responseDic.ContainsKey ("abGroup") ? (string[])(responseDic ["abGroup"]) : new string[0];

			UncaughtExceptionManager.CurrentSessionInfo.SessionId = SessionId;
			UncaughtExceptionManager.SaveSessionInfo ();

			GameStateManager.UseNotifications (task);

			object clanData;
			bool hasClan;
			hasClan = responseDic.TryGetValue ("clan", out clanData);
			if (hasClan)
			{
				ClanData = JsonWriter.Serialize (clanData);
			}

			object messages;
			if (responseDic.TryGetValue ("messages", out messages))
			{
				var messagesDic = messages as Dictionary<string, object>;
				if (messagesDic != null)
					PersonalMessages = messagesDic.ToDictionary (m => m.Key, m => m.Value.ToString ());
			}

			// After success PersonalMessages is never null, even when the response has no usable
			// messages object.
			if (PersonalMessages == null)
				PersonalMessages = new Dictionary<string, string> ();

			if (Complete != null)
				Complete (this);
		}

		private void OnInitError (IProcessingTask task)
		{
			task.Complete -= OnInitComplete;
			task.Error -= OnInitError;

			_autoBatchDisableToken.Dispose ();
			// Error is raised unless the server reports AccountInDefenseMode or no Error handler
			// is set. OdinUserNotFound and OdinInvalidSession also call AuthManager.Clear before
			// Error fires.
			var clearAuthData = true;
			if (task.Result != null)
			{
				switch (task.Result.Error)
				{
					case ServerError.OdinUserNotFound:
					case ServerError.OdinInvalidSession:
						_authTask.AuthManager.Clear ();
						break;
					case ServerError.AccountInDefenseMode:
						GameStateManager.ShowUnderAttackMessage (task);
						clearAuthData = false;
						break;
				}
			}

			// The server error is stored for ServerError readers even when no Error event follows.
			if (task.Result != null)
				_serverError = task.Result.Error;
			if (clearAuthData && Error != null)
				Error (this);
		}
	}
}
