/*
 * Routes clan server-command lifecycle events from the shared logic to a UI lock and to per-error
 * handlers. The constructor subscribes to the execute, complete and error events and builds a
 * table that maps server error message strings to handler instances. When a command starts, the
 * screen is locked and the task's unique-error callback is pointed at the common processing
 * method; completion or error unlocks the screen. That callback skips ignorable error codes, sends
 * the message text to its registered handler or to a fresh common handler, then raises OnError
 * with the same text.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Server;
using Evtedor.Common;
using Evtedor.Gui.Data;
using Evtedor.Models.ErrorHandlers;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Linq;

namespace Evtedor.Models
{
	public class ServerCommandsManager
	{
		private readonly ISharedLogic _sharedLogic;
		private readonly IGuiManager _guiManager;

		private BlockingOverlay _blockingOverlay;
		/// <summary>
		/// Error codes listed here get no handler and raise no OnError.
		/// </summary>
		private readonly HashSet<ServerError> _ignorableErrors = new HashSet<ServerError>
			{
				ServerError.Modified,
				ServerError.Err_duplicatedCommandId
			};
		private readonly Dictionary<string, ServerCommandErrorHandler> _errorHandlers = new Dictionary<string, ServerCommandErrorHandler>();

		public event Action<string> OnError;

		public ServerCommandsManager(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager)
		{
			_sharedLogic = sharedLogic;
			_guiManager = guiManager;

			_sharedLogic.ClanCommandExecute += OnClanCommandExecute;
			_sharedLogic.ClanCommandComplete += OnClanCommandComplete;
			_sharedLogic.ClanCommandError += OnClanCommandError;

			// Several message strings can share one handler instance, so "MinLevel" and
			// "MinRating" both map to the same MinRaitingErrorHandler object.
			RegisterErrorHandler<MinRaitingErrorHandler>("MinLevel", "MinRating");
			RegisterErrorHandler<MaxMembersErrorHandler>("MaxMembers");
			RegisterErrorHandler<UnknownErrorHandler>("UnknownError");
			RegisterErrorHandler<MinMembersErrorHandler>("MinMembers");
			RegisterErrorHandler<DuplicatedCommandErrorHandler>("duplicatedCommandId", "command id was duplicated");
			RegisterErrorHandler<BadClanNameErrorHandler>("clan name exists");
			RegisterErrorHandler<PermissionDeniedErrorHandler>("PermissionDenied");
			RegisterErrorHandler<NotAMemberErrorHandler>("NotAMember");
			RegisterErrorHandler<BaseAttackFailErrorHandler>("BaseAttackFail");
			RegisterErrorHandler<BaseResetFailErrorHandler>("BaseResetFail");
			RegisterErrorHandler<HeadhuntingNotActiveErrorHandler>("HeadhuntingNotActive");
		}

		/// <summary>
		/// Every call builds a new handler and initializes it with the shared logic and GUI manager
		/// before it is returned.
		/// </summary>
		private THandler CreateErrorHandler<THandler>() where THandler : ServerCommandErrorHandler, new()
		{
			var handler = new THandler();
			handler.Initialize(_sharedLogic, _guiManager);

			return handler;
		}

		private void RegisterErrorHandler<THandler>(params string[] errors) where THandler : ServerCommandErrorHandler, new()
		{
			// Duplicates within one call are dropped first, so repeating a string in the same call
			// does not throw. A string already registered by an earlier call raises
			// ArgumentException before any of this call's strings are added.
			errors = errors.Distinct().ToArray();
			var existedError = errors.FirstOrDefault(error => _errorHandlers.ContainsKey(error));
			if (existedError != null)
			{
				throw new ArgumentException(string.Format("Handler for error \"{0}\" already exists.", existedError));
			}

			var handler = CreateErrorHandler<THandler>();
			errors.ForEach(error => _errorHandlers.Add(error, handler));
		}

		private ServerCommandErrorHandler GetErrorHandler(string error)
		{
			ServerCommandErrorHandler handler;
			if (_errorHandlers.TryGetValue(error, out handler))
			{
				return handler;
			}
			// An unregistered message gets a new common handler on each call, and that handler
			// carries the raw message text.
			var commonHandler = CreateErrorHandler<CommonServerCommandErrorHandler>();
			commonHandler.SetError(error);
			return commonHandler;
		}

		private void HandleCommandError(string error)
		{
			var handler = GetErrorHandler(error);
			handler.Handle();
		}

		#region Callbacks

		private void OnClanCommandExecute(ServerCommandTask task)
		{
			BlockScreen();
			if (task != null)
			{
				// A null task still locks the screen but gets no error callback.
				task.ErrorUnique = OnClanCommandErrorCommonProcessing;
			}
		}

		private void OnClanCommandComplete(ServerCommandTask task)
		{
			UnblockScreen();
		}

		private void OnClanCommandError(ServerCommandTask task)
		{
			UnblockScreen();
		}

		private void BlockScreen()
		{
			// The manager itself is passed as the lock key to both the lock and unlock calls.
			UiLockController.Lock(this, true);
		}

		private void UnblockScreen()
		{
			UiLockController.Lock(this, false);
		}

		private void OnClanCommandErrorCommonProcessing(IProcessingTask task)
		{
			var st = task as ServerCommandTask;
			if (st == null) return;
			// The skip test uses the error code, while the dispatch below keys on the message
			// string.
			if (_ignorableErrors.Contains(st.Result.Error))
				return;

			var errorString = st.Result.Message;
			HandleCommandError(errorString);

			if (OnError != null)
				OnError(errorString);
		}
		#endregion
	}
}
