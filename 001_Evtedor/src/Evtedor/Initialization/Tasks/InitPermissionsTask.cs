/*
 * Requests one Android permission through PermissionsTool with a localized message, OK button,
 * explanation and settings label. It completes when the tool reports the result, whether granted
 * or not.
 */
using System;
using Elravan.Locale;
using Elravan.Locale.Tool;
using Elravan.Log;
using Evtedor.Configuration;
using Evtedor.Tools;
using Evtedor.Utils;

namespace Evtedor.Initialization.Tasks
{
	public class InitPermissionsTask : ILoadingTask
	{
		private readonly PermissionsTool.AndroidPermission _permission;
		private readonly string _messageText;
		private readonly string _explanation;

		public InitPermissionsTask (PermissionsTool.AndroidPermission permission, string messageText, string explanation)
		{
			_permission = permission;
			_messageText = messageText;
			_explanation = explanation;
		}

		public void Stop(){}

		#region ILoadingTask implementation

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public int Weight
		{
			get { return 100; }
		}
		public string ErrorMsg  { get; private set; }

		public string ErrorCode
		{
			get { return "GPT";}
		}

		public bool SendLoadingEvent {
			get { return true;}
		}

		public float Progress {
			get
			{
				return 0f;
			}
		}

		private string _loadingTextLocale;
		public string LoadingText {
			get
			{
				return string.Empty;
			}
		}

		#endregion

		public void Start()
		{
			Tracer.Log("start getting permission " + _permission);

			// Subscribes before requesting, so a callback raised during GrantPermission is still
			// caught.
			PermissionsTool.PermissionRequestCallback += PermissionRequestCallback;
			// The message and explanation fields hold locale keys that are resolved here through
			// Locale.TryGet.
			PermissionsTool.GrantPermission(_permission, Locale.TryGet(_messageText), Locale.TryGet("OK"),
				Locale.TryGet(_explanation), Locale.TryGet("app_settings_name"));
		}

		/// <summary>
		/// The granted flag is ignored and loading continues either way. Unsubscribing keeps later
		/// permission callbacks from completing this task again.
		/// </summary>
		private void PermissionRequestCallback (bool b)
		{
			PermissionsTool.PermissionRequestCallback -= PermissionRequestCallback;
			
			if(Complete != null)
				Complete(this);
		}
	}
}
