/*
 * Initializes the social manager and completes once it reports Initialized. From then until Stop,
 * it listens for friend invites and logins. The invitedFriends preference is cleared at the start
 * of each run. Facebook invite results become a statistics event plus a Facebook app event.
 */
using System;
using Facebook.Unity;
using JsonFx.Json;
using Elravan.Log;
using Evtedor.Services.ModelServices;
using Evtedor.Social;
using UnityEngine;
using System.Collections.Generic;
using Elravan.Social;
using Evtedor.Statistic.Events;
using Elravan.Common;
using Elravan.Utils;

namespace Evtedor.Initialization.Tasks
{

	public class InitSocialTask : ILoadingTask
	{
		public InitSocialTask () {}

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public void Start()
		{
			PlayerPrefs.DeleteKey("invitedFriends");

			// The handler is attached before Init, so a synchronous Initialized raise is not
			// missed.
			SocialManager.Instance.Initialized += OnSocialInitialized;
			SocialManager.Instance.Init();
		}

		#region ILoadingTask implementation

		public int Weight { get; private set; }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "InitSocial"; }}
		public float Progress { get; private set; }
		public string LoadingText { get; private set; }
		public bool SendLoadingEvent { get; private set; }

		#endregion

		public void Stop()
		{
			// Removing a handler that was never added has no effect, so Stop works before or after
			// initialization finished.
			SocialManager.Instance.Initialized -= OnSocialInitialized;
			SocialManager.Instance.FriendsInvited -= OnFriendsInvited;
			SocialManager.Instance.LoggedIn -= OnLoggedIn;
		}

		private void OnSocialInitialized()
		{
			SocialManager.Instance.Initialized -= OnSocialInitialized;
			SocialManager.Instance.FriendsInvited += OnFriendsInvited;
			SocialManager.Instance.LoggedIn += OnLoggedIn;

				UncaughtExceptionManager.InitSocial(SocialManager.Instance);

			if (Complete != null)
				Complete(this);
		}

		private void OnFriendsInvited(SocialPlatform platform, object result)
		{
			// Only Facebook results with a non-null payload are handled, and the payload is read
			// as a JSON string.
			if(platform != SocialPlatform.Facebook || result == null)
				return;

			try
			{
				Dictionary<string, object> resultDict = JsonReader.Deserialize<Dictionary<string, object>>(result as string);

				if(resultDict.ContainsKey("request") && resultDict.ContainsKey("to"))
				{
					// The to field is a comma-separated id list, so 1,2 gives two ids. An empty
					// value is caught by the check below and logged as no friends invited.
					string[] invitedFriends = resultDict["to"].ToString().Split(new char[] {','});

					if(!string.IsNullOrEmpty(resultDict["to"].ToString()) && invitedFriends != null && invitedFriends.Length > 0)
					{
						RequestSentEvent requestEvent = new RequestSentEvent();

						requestEvent.SetIds(invitedFriends);

						FB.LogAppEvent("invitation request FB");
						Evtedor.Statistic.StatisticSystem.FBInviteEvent(requestEvent);
					}
					else
					{
						Tracer.Log("No friends invited");
					}
				}
			}
			catch(Exception)
			{
				// Any parse or cast failure is logged and swallowed, so a bad response does not
				// propagate out of the handler.
				Tracer.Log("Failed to parse invite friends response");
			}
		}

		private void OnLoggedIn(SocialPlatform platform)
		{
			if(platform != SocialPlatform.Win)
				return;

			if(!SocialManager.Instance.IsLoggedIn(platform))
				return;

		}
	}
}
