/*
 * Wraps Facebook and Google Play Games sign-in, friend lists, permissions and achievements behind
 * one provider interface, and exposes them through a lazily created manager singleton. The manager
 * holds one provider per social platform, forwards each call to the provider registered for that
 * platform, and turns provider callbacks into its own events. Once a provider reports its friends
 * loaded, the manager splits the friend ids into chunks and sends them to the game server through
 * a queue of link requests. It then merges the returned id pairs and raises FriendsLoaded. The
 * Facebook side is driven by asynchronous Graph API callbacks that share static permission and
 * achievement stores, and it keeps login callbacks in fields until the user data request finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.MiniJSON;
using Facebook.Unity;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Locale;
using Evtedor;
using Evtedor.Configuration;
using Elravan.Log;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Elravan.Server;
using Elravan.Utils;
using Evtedor.Statistic;
using Evtedor.Utils;
using UnityEngine;

namespace Elravan.Social
{
	public partial class SocialManager
	{
		#region Types

		private partial class FacebookProvider : ISocialProvider
		{
			#region Nested inner classes

			/// <summary>
			/// One-shot task that fetches the achievements the user has already earned and stores
			/// their ids in the shared static _userAchievements list; Complete or Error receives
			/// the task itself.
			/// </summary>
			private class GetUserAchivementsTask : IFacebookTask
			{
				#region Implementation of ITask<IFacebookTask>

				public Action<IFacebookTask> Complete { get; set; }

				public Action<IFacebookTask> Error { get; set; }

				public void Start()
				{
					// The fields filter asks only for each entry's achievement id, and the limit
					// caps the single response at 200 entries.
					FB.API("/me/achievements", HttpMethod.GET, OnFbRequestComplete,
						   new Dictionary<string, string>{
							   { "fields", "data{achievement{id}}" },
							   { "limit", "200" }
						   });
				}

				public void Stop()
				{
				}

				#endregion

				#region Class methods

				/// <summary>
				/// On error the shared list is left untouched. On success it is rebuilt from the
				/// "data" array, reading each entry's data.achievement.id path.
				/// </summary>
				private void OnFbRequestComplete(IResult result)
				{
					if (!string.IsNullOrEmpty(result.Error))
					{
						Tracer.LogWarning("Error getting achievements");
						if (Error != null)
							Error(this);
					}
					else
					{
						// The list is replaced before parsing, so a response whose "data" is not
						// an array of dictionaries leaves an empty list, and Complete still fires.
						_userAchievements = new List<string>();
						var responce = JsonReader.Deserialize<Dictionary<string, object>>(result.RawResult);
						var dataArray = responce["data"] as Dictionary<string, object>[];
						if (dataArray != null)
							foreach (var ach in dataArray)
							{
								var data = ach["data"] as Dictionary<string, object>;
								var achievement = data["achievement"] as Dictionary<string, object>;
								var id = achievement["id"] as string;
								_userAchievements.Add(id);
							}
						if (Complete != null)
							Complete(this);
					}
				}

				#endregion
			}

			/// <summary>
			/// One-shot task that posts a single achievement id for the user and records it in the
			/// shared list on success.
			/// </summary>
			private class PostUserAchivementTask : IFacebookTask
			{
				private readonly string _id;

				#region Implementation of ITask<IFacebookTask>

				public Action<IFacebookTask> Complete { get; set; }

				public Action<IFacebookTask> Error { get; set; }

				public void Start()
				{
					// An id already in the shared list sends no request and reports Error, so
					// callers get Error both for a failed post and for a duplicate.
					if (_userAchievements.Contains(_id))
					{
						if (Error != null)
							Error(this);
						return;
					}

					// An empty or null locale falls back to "en_us"; any other value is
					// lowercased, so "Ru_RU" is sent as "ru_ru".
					var locale = Locale.Locale.Current.FbLocale;
					locale = string.IsNullOrEmpty(locale) ? "en_us" : locale.ToLower();
					FB.API("/me/achievements", HttpMethod.POST, OnFbRequestComplete,
						   new Dictionary<string, string>{
						   	{"locale", locale}, 
							{"achievement", _id}
						   });
				}

				public void Stop()
				{
				}

				#endregion

				#region Class methods

				public PostUserAchivementTask(string id)
				{
					_id = id;
				}

				/// <summary>
				/// On success the id is added only if absent, which keeps the list free of
				/// duplicates and makes a later post of the same id stop in Start.
				/// </summary>
				private void OnFbRequestComplete(IResult result)
				{
					if (!string.IsNullOrEmpty(result.Error))
					{
						Tracer.LogWarning("Error posting achievement " + result.RawResult);
						if (Error != null)
							Error(this);
					}
					else
					{
						Tracer.Log(string.Format("Successfully posted FB achivement {0}", _id));
						if (!_userAchievements.Contains(_id))
							_userAchievements.Add(_id);
						if (Complete != null)
							Complete(this);
					}
				}

				#endregion
			}

			#endregion

			/// <summary>
			/// Held until OnInitialized runs, then invoked once and cleared.
			/// </summary>
			private Action _onInitialized;
			/// <summary>
			/// Held until InvokeLoginCallback runs, which invokes and clears it. It may be stored
			/// while Init is still running and is picked up later by OnInitialized.
			/// </summary>
			private Action _onLogin;
			private Action _onFriendsLoaded;
			private Action<object> _onInvited;
			/// <summary>
			/// True only while Logout's body runs; InviteFriends checks it.
			/// </summary>
			private bool _loggingOut;

			/// <summary>
			/// Static, so it is shared by every FacebookProvider instance. It stops Init from
			/// starting the SDK a second time until OnInitialized clears it.
			/// </summary>
			private static bool _isInitializing;

			#region Implementation of ISocialProvider

			public bool IsLoggedIn
			{
				get { return FB.IsLoggedIn; }
			}

			/// <summary>
			/// Taken from the SDK's current access token, not from the profile that GetUserData
			/// fetches.
			/// </summary>
			public string UserId
			{
				get { return AccessToken.CurrentAccessToken.UserId; }
			}

			/// <summary>
			/// Filled by UserDataReceived from the profile fetched after login.
			/// </summary>
			public string UserName { get; private set; }

			public string UserPicture { get; private set; }

		    /// <summary>
		    /// Facebook exposes no email through this provider, so it is always null.
		    /// </summary>
		    public string UserEmail { get { return null; } }


			/// <summary>
			/// GetUserFriends sets this to a fresh list, and ParseFriends appends one page at a
			/// time.
			/// </summary>
			public IEnumerable<SocialUserData> FriendsData { get; private set; }

			#endregion

			#region Class methods

			/// <summary>
			/// Resets the achievement list and stores the callback even when it returns early, so a
			/// second call during initialization replaces the first caller's callback. If the SDK
			/// is already initialized, OnInitialized runs synchronously inside this call.
			/// </summary>
			public void Init(Action onInitialized)
			{
				_userAchievements = new List<string>();
				_onInitialized = onInitialized;
				if (_isInitializing)
				{
					Tracer.Log("FacebookProvider.Init called more than once while initializing");
					return;
				}
				_isInitializing = true;

				if (FB.IsInitialized)
				{
					OnInitialized();
				}
				else
				{
					FB.Init(OnInitialized);
				}
			}

			/// <summary>
			/// Clears the initializing flag first, so Login and Init work normally from inside the
			/// callbacks invoked below.
			/// </summary>
			private void OnInitialized()
			{
				Tracer.Log("Facebook initialized");
				_isInitializing = false;

				// A failing ActivateApp is only logged, so the init callback still runs.
				try
				{
					FB.ActivateApp();
				}
				catch (Exception)
				{
					Tracer.LogWarning("Error while calling FB.ActivateApp");
				}

				if (_onInitialized != null)
					_onInitialized();

				_onInitialized = null;

				// This completes a Login that came in while initialization was still running: that
				// Login stored _onLogin and returned early.
				if (_onLogin != null && FB.IsLoggedIn)
				{
					GetUserData();
				}
			}

			/// <summary>
			/// Takes one of three paths. With allowUiLogin it shows the login dialog with the
			/// user_friends read permission, unless a session exists. Without it and with the SDK
			/// initialized, it only reuses an existing session. Otherwise it initializes the SDK
			/// and continues in OnSilentLogin.
			/// </summary>
			public void Login(Action onLogin, bool allowUiLogin)
			{
				// The callback is stored before the init check, so OnInitialized can finish this
				// login later.
				_onLogin = onLogin;
				if (_isInitializing)
				{
					Tracer.LogWarning("Login called while Facebook plugin is not yet initialized");
					return;
				}

				if (allowUiLogin)
				{
					if (FB.IsLoggedIn)
					{
						Tracer.Log("Already logged in Facebook");
						GetUserData();
					}
					else
					{
						Tracer.Log("Logging in Facebook with UI");
						FB.LogInWithReadPermissions(new List<string> { "user_friends" }, OnFacebookLogin);
					}
				}
				else if (FB.IsInitialized)
				{
					Tracer.Log("Silent login. Facebook initialized");
					if (FB.IsLoggedIn)
					{
						GetUserData();
					}
					else
					{
						// On this path _onLogin is not invoked.
						Tracer.Log("Not logged in Facebook");
					}
				}
				else
				{
					FB.Init(OnSilentLogin);
				}
			}

		    /// <summary>
		    /// Fetches deferred app link data and hands the first non-empty value, Url before
		    /// TargetUrl, to the statistics system. A null result is ignored.
		    /// </summary>
		    private void GetDeepLinking()
		    {
		        FB.Mobile.FetchDeferredAppLinkData(result =>
		        {
		            if (result == null) return;
                    Tracer.Log("Facebook Deep Link text:" + result.RawResult);
		            if (!String.IsNullOrEmpty(result.Url))
		            {
		                StatisticSystem.SetDeepLink(result.Url);
		            }
		            else if (!String.IsNullOrEmpty(result.TargetUrl))
		            {
		                StatisticSystem.SetDeepLink(result.TargetUrl);
		            }
		        });
		    }

			/// <summary>
			/// The shared achievement list is set to null here and re-created by Init. onLogout is
			/// invoked synchronously without a null check, so callers must pass one.
			/// </summary>
			public void Logout(Action onLogout)
			{
				Tracer.Log("FB logout");
				_loggingOut = true;
				FB.LogOut();
				_userAchievements = null;
				_loggingOut = false;
				onLogout();
			}

			/// <summary>
			/// Hands back the current token string synchronously.
			/// </summary>
			public void GetAccessToken(Action<object> onComplete)
			{
				onComplete(AccessToken.CurrentAccessToken.TokenString);
			}

			/// <summary>
			/// Stores the callback, which ParseFriendsResponse invokes after the last page of
			/// friends.
			/// </summary>
			public void LoadFriends(Action onLoaded)
			{
				_onFriendsLoaded = onLoaded;
				GetUserFriends();
			}

			/// <summary>
			/// The callback is stored before the check, so when not logged in or while logging out
			/// the method returns without invoking it. The invite message is the localized
			/// "fb_invite_message" text, formatted with the localized application name.
			/// </summary>
			public void InviteFriends(Action<object> onInvited)
			{
				_onInvited = onInvited;
				if (!IsLoggedIn || _loggingOut)
					return;
				var appName = Locale.Locale.TryGet("application_name");
				var message = Locale.Locale.TryGet("fb_invite_message", appName);
				FB.AppRequest(
					message,
					null,
					null,
					null,
					null,
					message,
					Locale.Locale.TryGet("fb_invite_title"),
					OnInviteComplete);
			}

			/// <summary>
			/// Does nothing for Facebook, though the manager's ReportAchievement(id, level,
			/// progress) still calls it for every registered platform.
			/// </summary>
			public void ReportAchievement(string id, uint level, float progress)
			{
			}

			public void ResetAchievements()
			{
			}

			public void ShowAchievementsUi(Action cb)
			{
			}

			/// <summary>
			/// Without a login this only logs, and onComplete is never called. Otherwise it shows
			/// the publish-permission dialog, ignores that result, and re-reads me/permissions. It
			/// merges the result into the cache and reports whether the requested id is now
			/// granted.
			/// </summary>
			public void RequestPermission(string id, Action<bool> onComplete)
			{
				if (!IsLoggedIn)
				{
					Tracer.LogWarning("Requesting permissions is not allowed until login");
					return;
				}
				FB.LogInWithPublishPermissions(new List<string> { id },
													   r =>
													   FB.API("me/permissions", HttpMethod.GET,
															  result =>
															  {
																  // An unparsable body leaves dict null, which
																  // ParsePermissions treats as an empty list, so the
																  // answer then comes from whatever is already cached.
																  Dictionary<string, object> dict = null;
																  try
																  {
																	  dict = JsonReader.Deserialize<Dictionary<string, object>>(result.RawResult);
																  }
																  catch (Exception)
																  {
																  }
																  UpdatePermissions(dict);
																  if (onComplete != null)
																	  onComplete(_permissions.ContainsKey(id) && _permissions[id]);
															  }));
			}

			/// <summary>
			/// Reads only the cached permissions; an id never seen counts as not granted.
			/// </summary>
			public bool CheckPermission(string id)
			{
				return _permissions.ContainsKey(id) && _permissions[id];
			}

			/// <summary>
			/// A failed invite is only logged; the callback receives the raw result either way.
			/// </summary>
			private void OnInviteComplete(IAppRequestResult result)
			{
				if (!string.IsNullOrEmpty(result.Error))
					Tracer.Log("Failed to invite friends: " + result.Error);

				if (_onInvited != null)
					_onInvited(result.RawResult);
			}

			/// <summary>
			/// Runs after the FB.Init started by a silent login. Without a session it still
			/// completes the login callback, so callers learn the silent attempt ended.
			/// </summary>
			private void OnSilentLogin()
			{
				if (FB.IsInitialized && FB.IsLoggedIn)
				{
					GetUserData();
				}
				else
				{
					InvokeLoginCallback();
				}
			}

			/// <summary>
			/// A failed or cancelled login logs out to drop any partial session, then completes the
			/// callback so the caller is not left waiting.
			/// </summary>
			private void OnFacebookLogin(ILoginResult result)
			{
				if (IsLoginSuccessful(result))
				{
					GetUserData();
				}
				else
				{
					FB.LogOut();
					InvokeLoginCallback();
				}
			}

			/// <summary>
			/// Success needs both no error and a non-empty user_id in the result dictionary.
			/// </summary>
			private bool IsLoginSuccessful(ILoginResult result)
			{
				if (!string.IsNullOrEmpty(result.Error))
					return false;
				var dict = (Dictionary<string, object>)result.ResultDictionary;
				object userIdObject;
				var success = dict.TryGetValue("user_id", out userIdObject) && !string.IsNullOrEmpty((string)userIdObject);
			    Tracer.Log("facebook login success:" + success);
				return success;
			}

			/// <summary>
			/// One request fetches permissions, a 64x64 picture and the name. UserDataReceived ends
			/// every path, including failures, with InvokeLoginCallback.
			/// </summary>
			private void GetUserData()
			{
				FB.API("me?fields=permissions,picture.width(64).height(64),name",
					   HttpMethod.GET,
					   UserDataReceived);
			}

			/// <summary>
			/// FriendsData is reset before the first page, so friends from an earlier load are not
			/// kept.
			/// </summary>
			private void GetUserFriends()
			{
				FriendsData = new List<SocialUserData>();
				FB.API("me/friends?fields=name,id,picture.width(64).height(64)",
					   HttpMethod.GET,
					   FriendsDataRecived);
			}

			private void FriendsDataRecived(IResult result)
			{
				ParseFriendsResponse(result.RawResult);
			}

			/// <summary>
			/// Walks the paging chain. Each page's "next" URL is loaded with a RawLoader whose
			/// completion feeds back into this method. With three pages that means two extra loads,
			/// and _onFriendsLoaded fires once, after the third.
			/// </summary>
			private void ParseFriendsResponse(string response)
			{
				var nextUrl = ParseFriends(response);

				if (nextUrl == null)
				{
					if (_onFriendsLoaded != null)
						_onFriendsLoaded();
				}
				else
				{
					var webRequest = WebRequestFactory.Instance.CreateWebRequest(nextUrl);
					var requestLoader = new RawLoader("facebook paging");
					requestLoader.Complete += OnPagingRequestComplete;
					requestLoader.Load(webRequest);
				}
			}

			private void OnPagingRequestComplete(RequestLoader requestLoader)
			{
				ParseFriendsResponse(requestLoader.RawData);
			}

			/// <summary>
			/// The friends response is parsed with MiniJSON, so arrays arrive as
			/// List&lt;object&gt;, whereas JsonFx responses elsewhere in this class are cast to
			/// dictionary arrays. A page's friends are appended only after both "data" and "paging"
			/// are read. A page that throws therefore adds nothing and returns null, which ends the
			/// paging and fires the callback.
			/// </summary>
			private string ParseFriends(string response)
			{
				var nextUrl = (string)null;
				try
				{
					var friends = new List<SocialUserData>();
					var parsedResponse = Json.Deserialize(response) as Dictionary<string, object>;
					object friendsResponse;
					if (parsedResponse.TryGetValue("data", out friendsResponse))
					{
						var friendsList = friendsResponse as List<object>;
						foreach (var friendObject in friendsList)
							friends.Add(GetProfile(friendObject as Dictionary<string, object>));
					}
					object pagingObject;
					if (parsedResponse.TryGetValue("paging", out pagingObject))
					{
						var pagingDictionary = pagingObject as Dictionary<string, object>;
						object nextObject;
						if (pagingDictionary.TryGetValue("next", out nextObject))
							nextUrl = (string)nextObject;
					}
					(FriendsData as List<SocialUserData>).AddRange(friends);
				}
				catch (Exception)
				{
					nextUrl = null;
					Tracer.LogError("Error parsing FB friends request response");
				}
				return nextUrl;
			}

			/// <summary>
			/// Parsing comes first, so an unparsable body completes the login callback at once.
			/// Permissions arrive under "permissions" in the same {"data":[...]} shape
			/// ParsePermissions expects. Name and picture are set only on a parsed, error-free
			/// response, and the callback is invoked on every path.
			/// </summary>
			private void UserDataReceived(IResult result)
			{
				Tracer.Log("UserDataReceived:" + result.RawResult);
				Dictionary<string, object> userData;
			    try
			    {
			        userData = JsonReader.Deserialize<Dictionary<string, object>>(result.RawResult);
			    }
			    catch (Exception)
			    {
			        InvokeLoginCallback();
			        return;
			    }

			    if (string.IsNullOrEmpty(result.Error))
				{
					if (userData == null)
					{
						InvokeLoginCallback();
					}
					else
					{
						if (userData.ContainsKey("permissions"))
						{
							var p = userData["permissions"] as Dictionary<string, object>;
							if (p != null)
							{
								UpdatePermissions(p);
							}
						}
						var data = GetProfile(userData);
						if (data != null)
						{
							UserName = data.Name;
							UserPicture = data.PictureUrl;
						}
						else
						{
							Tracer.Log("Couldn't fetch FB user data");
						}
						InvokeLoginCallback();
					}
				}
				else
				{
					InvokeLoginCallback();
				}
			}

			/// <summary>
			/// Merges into the shared cache: listed permissions overwrite earlier values, and
			/// unlisted ones keep theirs. Only Uninit clears the cache.
			/// </summary>
			private void UpdatePermissions(Dictionary<string, object> dict)
			{
				var permissions = ParsePermissions(dict);
				foreach (var kvp in permissions)
				{
					_permissions[kvp.Key] = kvp.Value;
				}
			}

			/// <summary>
			/// Expects {"data":[{"permission":...,"status":...}]}. Entries lacking either key or
			/// holding non-string values are skipped, and only the exact status "granted" maps to
			/// true, so "declined" gives false.
			/// </summary>
			private static Dictionary<string, bool> ParsePermissions(Dictionary<string, object> dict)
			{
				var result = new Dictionary<string, bool>();
				if (dict == null || !dict.ContainsKey("data"))
					return result;
				var list = dict["data"] as Dictionary<string, object>[];
				if (list == null)
					return result;
				foreach (var pair in list)
				{
					if (pair == null || !pair.ContainsKey("permission") || !pair.ContainsKey("status"))
						continue;
					var key = pair["permission"] as string;
					var status = pair["status"] as string;
					if (key == null || status == null)
						continue;
					result.Add(key, status == "granted");
				}

				return result;
			}

			/// <summary>
			/// Reads id, name and picture.data.url. Missing id or name give null. A picture marked
			/// is_silhouette true becomes null, so
			/// {"id":"1","name":"A","picture":{"data":{"url":"u","is_silhouette":true}}} yields an
			/// entry with id "1", name "A" and no picture.
			/// </summary>
			private SocialUserData GetProfile(Dictionary<string, object> responseObject)
			{
				if (responseObject == null)
					return null;
				object responseProperty;
				var id = responseObject.TryGetValue("id", out responseProperty) ? (string)responseProperty : null;
				var name = responseObject.TryGetValue("name", out responseProperty) ? (string)responseProperty : null;
				var imageUrl = (string)null;
				if (responseObject.TryGetValue("picture", out responseProperty) &&
					(responseProperty as Dictionary<string, object>).TryGetValue("data", out responseProperty))
				{
					object urlProperty;
					if ((responseProperty as Dictionary<string, object>).TryGetValue("url", out urlProperty))
					{
						imageUrl = (string)urlProperty;
					}
					object isSilhouetteProperty;
					if ((responseProperty as Dictionary<string, object>).TryGetValue("is_silhouette", out isSilhouetteProperty) &&
						(bool)isSilhouetteProperty)
					{
						imageUrl = null;
					}
				}
				return new SocialUserData(SocialPlatform.Facebook, id, name, imageUrl);
			}

			/// <summary>
			/// The connected statistics event is sent only when a session really exists. The
			/// callback is then invoked and cleared, so a later call here does nothing until Login
			/// stores a new one.
			/// </summary>
			private void InvokeLoginCallback()
            {
                if (FB.IsInitialized && FB.IsLoggedIn)
                {
                    StatisticSystem.FBConnectedEvent(UserId);
                }
				if (_onLogin != null)
					_onLogin();

				_onLogin = null;
			}

			/// <summary>
			/// Clears the shared permission cache and every stored callback. The achievement list
			/// and the initializing flag are left as they are.
			/// </summary>
			public void Uninit()
			{
				_permissions.Clear();
				_onInitialized = null;
				_onLogin = null;
				_onFriendsLoaded = null;
				_onInvited = null;
			}

		    /// <summary>
		    /// Not supported for Facebook; the manager's SetAutoLoginCancelled forwards here and
		    /// the exception reaches its caller.
		    /// </summary>
		    public void SetAutoLoginCancelled(bool value)
		    {
		        throw new NotSupportedException();
		    }
		    
			#endregion

			#region Fileds

			/// <summary>
			/// Static cache of permission name to granted flag, shared by all Facebook provider
			/// instances.
			/// </summary>
			private static readonly Dictionary<string, bool> _permissions = new Dictionary<string, bool>();

			#endregion

			#region Achivement static memmbers

			/// <summary>
			/// Static list of achievement ids known to be earned. It is filled by
			/// GetUserAchivementsTask, extended by PostUserAchivementTask, reset by Init and set to
			/// null by Logout.
			/// </summary>
			private static List<string> _userAchievements = new List<string>();

			#endregion
		}
		/// <summary>
		/// Play Games provider; as a MonoBehaviour it must live on a GameObject, which
		/// AndroidSocialManager creates.
		/// </summary>
		private class GoogleServicesProvider : MonoBehaviour, ISocialProvider
		{

			/// <summary>
			/// PlayerPrefs key holding 1 when silent sign-in should be skipped, and 0 or absent
			/// otherwise.
			/// </summary>
			private const string _gpgsAutoLoginCancelledKey = "gpgsAutoLoginCancelled";

			private Action _onLogin;
			private Action _onFriendsLoaded;
		    /// <summary>
		    /// False until the first GetAccessToken, which uses the sign-in code. From then on,
		    /// each call asks for a new code. Init resets it.
		    /// </summary>
		    private bool _needRefreshToken = false;
			#region fields
			
			/// <summary>
			/// Maps a game achievement id to Play Games ids indexed by level, loaded in Init from
			/// the Resources asset "Achievements/ggs".
			/// </summary>
			private Dictionary<string, string[]> _achievementIdMap;

			#endregion

			#region Implementation of ISocialProvider

			public bool IsLoggedIn
			{
				get { return GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated(); }
			}

			public string UserId
			{
				get { return GooglePlayGames.PlayGamesPlatform.Instance.GetUserId(); }
			}

			public string UserName
			{
				get { return GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName(); }
			}

			/// <summary>
			/// Never assigned in this class, so it stays null.
			/// </summary>
			public string UserPicture { get; private set; }

		    public string UserEmail { get { return GetEmail(); } }

			/// <summary>
			/// Permissions are not supported for Play Games; the manager's RequestPermission and
			/// CheckPermission pass this exception on.
			/// </summary>
			public void RequestPermission(string id, Action<bool> onComplete)
			{
				throw new NotSupportedException();
			}

			public bool CheckPermission(string id)
			{
				throw new NotSupportedException();
			}

			public IEnumerable<SocialUserData> FriendsData { get; private set; }

			/// <summary>
			/// Turns on plugin logging in debug builds and loads the achievement map. It then
			/// configures the client to request a server auth code and an ID token, and activates
			/// the platform. The init callback runs synchronously.
			/// </summary>
			public void Init(Action onInitialized)
			{
			    _needRefreshToken = false;
                if (Debug.isDebugBuild)
                {
                    GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
                }
				var jsonFile = UnityEngine.Resources.Load<TextAsset>("Achievements/ggs");
				_achievementIdMap = JsonReader.Deserialize<Dictionary<string, string[]>>(jsonFile.text);
				// The asset is unloaded once its text has been parsed into the map.
				UnityEngine.Resources.UnloadAsset(jsonFile);

				var config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
					.RequestServerAuthCode(false)
				    .RequestIdToken()
					.Build();
				GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
				GooglePlayGames.PlayGamesPlatform.Activate();

				if (onInitialized != null)
					onInitialized();
			}

		    private string GetEmail()
		    {
		        return GooglePlayGames.PlayGamesPlatform.Instance.GetUserEmail();

		    }

		    /// <summary>
		    /// The first call returns the auth code obtained at sign-in. Later calls request
		    /// another code asynchronously. An empty code is only logged and onComplete is not
		    /// called, yet the flag still flips on the first call.
		    /// </summary>
		    public void GetAccessToken(Action<object> onComplete)
			{
				if (onComplete == null)
					throw new ArgumentNullException("onComplete");
				if (!_needRefreshToken)
				{
					var token = GooglePlayGames.PlayGamesPlatform.Instance.GetServerAuthCode();
					Tracer.Log("GoogleServicesProvider: token received=" + !string.IsNullOrEmpty(token));
					_needRefreshToken = true;
					if (!string.IsNullOrEmpty(token))
						onComplete(token);
				}
				else
				{
					GooglePlayGames.PlayGamesPlatform.Instance.GetAnotherServerAuthCode(true, token =>
					{
						Tracer.Log("GoogleServicesProvider: token received=" + !string.IsNullOrEmpty(token));
						if (!string.IsNullOrEmpty(token))
							onComplete(token);
					});
				}
			}

			/// <summary>
			/// A silent login is skipped entirely when the stored flag says the user cancelled. A
			/// successful sign-in clears the flag. A failed silent attempt sets it so later silent
			/// attempts stop. A failed UI attempt changes nothing and does not invoke the callback.
			/// </summary>
			public void Login(Action onLogin, bool allowUiLogin)
			{
				if (!allowUiLogin && GetAutoLoginCancelled())
				{
					return;
				}
				_onLogin = onLogin;
				GooglePlayGames.PlayGamesPlatform.Instance.Authenticate(success =>
				{
					if (success)
					{
						Tracer.Log("Google auth success, id = " + UserId);
						SetAutoLoginCancelled(false);
						OnLogin();
					}
					else if (!allowUiLogin)
					{
						SetAutoLoginCancelled(true);
					}
				}, !allowUiLogin);
			}

			/// <summary>
			/// Unlike the Facebook provider, the callback is not cleared after use.
			/// </summary>
			private void OnLogin()
			{
				if (_onLogin != null)
					_onLogin();
			}

			private bool GetAutoLoginCancelled()
			{
				return PlayerPrefs.GetInt(_gpgsAutoLoginCancelledKey, 0) != 0;
			}

		    /// <summary>
		    /// Save writes the preference to disk right away, so the choice survives an app
		    /// restart.
		    /// </summary>
		    public void SetAutoLoginCancelled(bool value)
			{
				PlayerPrefs.SetInt(_gpgsAutoLoginCancelledKey, value ? 1 : 0);
				PlayerPrefs.Save();
			}

			/// <summary>
			/// Marks auto-login as cancelled, so the next silent Login does nothing until a UI
			/// login succeeds.
			/// </summary>
			public void Logout(Action onLogout)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
				SetAutoLoginCancelled(true);
				if (onLogout != null)
					onLogout();
			}

			/// <summary>
			/// Without a login the callback is neither stored nor invoked.
			/// </summary>
			public void LoadFriends(Action onLoaded)
			{
				if (!IsLoggedIn)
				{
					Tracer.LogWarning("Not logged in");
					return;
				}
				_onFriendsLoaded = onLoaded;
				GooglePlayGames.PlayGamesPlatform.Instance.LoadFriends(null, OnFriendsLoaded);
			}

			/// <summary>
			/// The success flag is not read. When the local user has a friends list, FriendsData is
			/// rebuilt from it without pictures; otherwise the previous value is kept. The callback
			/// runs in both cases.
			/// </summary>
			private void OnFriendsLoaded(bool success)
			{
				if (GooglePlayGames.PlayGamesPlatform.Instance.localUser != null &&
					GooglePlayGames.PlayGamesPlatform.Instance.localUser.friends != null)
				{
					var list = new List<SocialUserData>();
					foreach (var profile in GooglePlayGames.PlayGamesPlatform.Instance.localUser.friends)
					{
						var id = profile.id;
						var name = profile.userName;
						list.Add(new SocialUserData(SocialPlatform.GooglePlayGames, id, name, null));
					}
					FriendsData = list;
				}
				if (_onFriendsLoaded != null)
					_onFriendsLoaded();
			}

			public void InviteFriends(Action<object> onInvited)
			{
				throw new NotSupportedException();
			}

			/// <summary>
			/// Picks the Play Games id by level. With a map {"win":["A","B"]}, level 1 reports to
			/// "B", while level 2 logs an error and reports nothing. Progress is passed on
			/// unchanged.
			/// </summary>
			public void ReportAchievement(string id, uint level, float progress)
			{
				if (!IsLoggedIn)
					return;
				if (!_achievementIdMap.ContainsKey(id) || level >= _achievementIdMap[id].Length)
				{
					Tracer.LogError(string.Format("GGS doesn't contain achievement id for {0}[{1}]", id, level));
					return;
				}
				var target = _achievementIdMap[id][level];
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(target, progress, null);
			}

			/// <summary>
			/// Does nothing for Play Games.
			/// </summary>
			public void ResetAchievements()
			{
			}

			public void ShowAchievementsUi(Action cb)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI((uiStat) =>
				{
					if (cb != null)
						cb();
				});
			}

			#endregion

			#region Class methods

			/// <summary>
			/// Clears the callbacks only; the achievement map and token flag stay.
			/// </summary>
			public void Uninit()
			{
				_onLogin = null;
				_onFriendsLoaded = null;
			}

			#endregion
		}
		/// <summary>
		/// Shared ISocialManager implementation; subclasses supply only the Providers map. Each
		/// platform call goes through TryGetProvider, so an unregistered platform becomes a no-op,
		/// a null or a false, except in GetAccessToken.
		/// </summary>
		private abstract class SocialManagerBase : ISocialManager
		{
			/// <summary>
			/// Sends one link request for a set of provider ids and exposes the returned id pairs
			/// through IdMap.
			/// </summary>
			private class LinkUsersTask : ITask<LinkUsersTask>
			{
			    #region Fields

			    /// <summary>
			    /// Provider code mapped to id pairs copied from the server response.
			    /// </summary>
			    private readonly Dictionary<string, Dictionary<string, string>> _idMap = new Dictionary<string, Dictionary<string, string>>();

			    private readonly Dictionary<string, List<string>> _users;

			    private LinkUsersRequest _linkRequest;

			    #endregion

			    #region Constructor(s)

			    public LinkUsersTask(Dictionary<string, List<string>> users)
			    {
			        _users = users;
			    }

			    #endregion

			    #region Implementation of ITask<LinkUsersTask>

			    public Action<LinkUsersTask> Complete { get; set; }

			    public Action<LinkUsersTask> Error { get; set; }

			    public Dictionary<string, Dictionary<string, string>> IdMap
			    {
			        get { return _idMap; }
			    }

			    public LinkUsersRequest LinkRequest
			    {
			        get { return _linkRequest; }
			    }

			    /// <summary>
			    /// A new request is built on each Start, and both handlers are attached before it
			    /// starts.
			    /// </summary>
			    public void Start()
			    {
			        Tracer.Log("start link task");
			        _linkRequest = new LinkUsersRequest(_users);
			        _linkRequest.Complete += OnRequestComplete;
			        _linkRequest.Error += OnRequestError;
			        _linkRequest.Start();
			    }

			    public void Stop()
			    {
			        if (_linkRequest != null)
			            _linkRequest.Stop();
			    }

			    #endregion

			    #region Request Handlers

			    /// <summary>
			    /// Copies each provider's pairs from the response, replacing any earlier entry for
			    /// the same provider code.
			    /// </summary>
			    private void OnRequestComplete(HttpRequest request)
			    {
                    Tracer.Log("link task OnRequestComplete");
			        var linkRequest = request as LinkUsersRequest;

			        foreach (var provider in linkRequest.PlayerInfos.Keys)
			        {
			            var pair = linkRequest.PlayerInfos[provider];
			            _idMap[provider] = pair;
			        }

			        if (Complete != null)
			            Complete(this);
			    }

			    private void OnRequestError(HttpRequest request)
			    {
			        if (Error != null)
			            Error(this);
			    }

			    #endregion
			}

			/// <summary>
			/// Queue of link tasks whose completed results are merged into one IdMap.
			/// </summary>
			private class LinkUsersQueue : TaskQueue<LinkUsersTask>
			{
			    #region Fields

			    private readonly Dictionary<string, Dictionary<string, string>> _idMap = new Dictionary<string, Dictionary<string, string>>();

			    #endregion

			    #region Constructor(s)

			    public LinkUsersQueue(int maxThreads, TaskQueueMode mode) : base(maxThreads, mode)
			    {
			    }

			    #endregion

			    #region Properties

			    public Dictionary<string, Dictionary<string, string>> IdMap
			    {
			        get { return _idMap; }
			    }

			    #endregion

			    #region Public methods

			    /// <summary>
			    /// Splits each provider's ids into chunks of Config.Instance.LinkUsersIdCount,
			    /// which must be above zero. With a size of 100, 250 ids give numChks 3 and ranges
			    /// 0–99, 100–199 and 200–249. With 200 ids the third chunk has count 0 and the loop
			    /// breaks. A provider with no ids adds no task.
			    /// </summary>
			    public void Setup(Dictionary<string, List<string>> users)
			    {
			        foreach (var provider in users.Keys)
			        {
			            var ids = users[provider];
			            if (ids.Count == 0)
			                continue;
			            var numChks = ids.Count / Config.Instance.LinkUsersIdCount + 1;
			            for (var i = 0; i < numChks; ++i)
			            {
			                var start = i * Config.Instance.LinkUsersIdCount;
			                var count = ids.Count - start;
			                if (count > Config.Instance.LinkUsersIdCount)
			                    count = Config.Instance.LinkUsersIdCount;
			                if (count == 0) break;
			                var idsChunk = ids.GetRange(start, count);

			                var linkTask = new LinkUsersTask(new Dictionary<string, List<string>> {{provider, idsChunk}});
			                linkTask.Complete += OnTaskCompleteMethod;
			                
			                Add(linkTask);
			            }
			        }
			    }

			    #endregion

			    #region Private methods

			    /// <summary>
			    /// Merges one task's pairs into the queue's map; a later chunk overwrites an equal
			    /// id key.
			    /// </summary>
			    private void OnTaskCompleteMethod(LinkUsersTask linkTask)
			    {
			        foreach (var provider in linkTask.IdMap.Keys)
			        {
			            if (!_idMap.ContainsKey(provider))
			                _idMap[provider] = new Dictionary<string, string>();
			            foreach (var id in linkTask.IdMap[provider])
			            {
			                _idMap[provider][id.Key] = id.Value;
			            }
			        }
			    }

			    #endregion
			}

			#region Events

			public event Action Initialized;
			public event Action<SocialPlatform> LoggedIn;
			public event Action<SocialPlatform> LoggedOut;
			public event Action<SocialPlatform> FriendsLoaded;
			public event Action<SocialPlatform, object> FriendsInvited;

			#endregion

			#region Fields

			/// <summary>
			/// Per platform, the friend id pairs returned by the link requests. Reset to empty when
			/// a friends load begins and replaced when the queue completes.
			/// </summary>
			private readonly Dictionary<SocialPlatform, Dictionary<string, string>> _friendsIdMap =
				new Dictionary<SocialPlatform, Dictionary<string, string>>();

			#endregion

			#region Properties

			protected abstract Dictionary<SocialPlatform, ISocialProvider> Providers { get; }

			/// <summary>
			/// Builds a new list from the keys on each read.
			/// </summary>
			public List<SocialPlatform> Platforms
			{
				get { return Providers.Keys.ToList(); }
			}

			public Dictionary<SocialPlatform, Dictionary<string, string>> FriendsIdMap
			{
				get { return _friendsIdMap; }
			}

			#endregion

			#region Implementation of ISocialManager

			/// <summary>
			/// The status table is filled for every provider before any Init starts. That way a
			/// provider that finishes synchronously cannot find all flags true and raise
			/// Initialized early. The event fires from the callback that sets the last flag.
			/// </summary>
			public virtual void Init()
			{
				var initStatus = new Dictionary<ISocialProvider, bool>();
				foreach (var provider in Providers)
				{
					initStatus.Add(provider.Value, false);
				}
				foreach (var provider in Providers)
				{
					// Copied into a local so each lambda captures its own provider.
					var temp = provider;
					provider.Value.Init(
						() =>
						{
							initStatus[temp.Value] = true;
							if (initStatus.All(kvp => kvp.Value) && Initialized != null)
							{
								Initialized();
							}
						});
				}
			}

			/// <summary>
			/// Uninitializes each provider, then drops all event subscribers.
			/// </summary>
			public void Uninit()
			{
				foreach (var provider in Providers.Values)
				{
					provider.Uninit();
				}
				Initialized = null;
				LoggedIn = null;
				LoggedOut = null;
				FriendsLoaded = null;
				FriendsInvited = null;
			}

            public virtual void SetAutoLoginCancelled(SocialPlatform platform, bool value)
            {
                var provider = TryGetProvider(platform);
                if (provider != null)
                    provider.SetAutoLoginCancelled(value);
            }

		    /// <summary>
		    /// Wraps the callback so OnLogin learns which platform finished.
		    /// </summary>
		    public virtual void Login(SocialPlatform platform, bool allowUiLogin)
			{
				var provider = TryGetProvider(platform);
				if (provider != null)
					provider.Login(() => OnLogin(platform), allowUiLogin);
			}

			public virtual void Logout(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				if (provider != null)
					provider.Logout(() => OnLogout(platform));
			}

			public virtual void LoadFriends(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				if (provider != null)
					provider.LoadFriends(() => OnFriendsLoaded(platform));
			}

			public virtual void InviteFriends(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				if (provider != null)
					provider.InviteFriends(o =>
					{
						if (FriendsInvited != null)
							FriendsInvited(platform, o);
					});
			}

			public virtual bool IsLoggedIn(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				return provider != null && provider.IsLoggedIn;
			}

			public virtual string GetId(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				return provider != null ? provider.UserId : null;
			}

			public virtual string GetUserName(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				return provider != null ? provider.UserName : null;
			}

		    public string GetUserEmail(SocialPlatform platform)
		    {
                var provider = TryGetProvider(platform);
		        return provider != null ? provider.UserEmail : null;
		    }

            public virtual string GetUserPicture(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				return provider != null ? provider.UserPicture : null;
			}

			/// <summary>
			/// An unregistered platform answers false at once.
			/// </summary>
			public void RequestPermission(SocialPlatform platform, string permissionId, Action<bool> onComplete)
			{
				var provider = TryGetProvider(platform);
				if (provider != null)
					provider.RequestPermission(permissionId, onComplete);
				else if (onComplete != null)
					onComplete(false);
			}

			public bool CheckPermission(SocialPlatform platform, string permissionId)
			{
				var provider = TryGetProvider(platform);
				return provider != null && provider.CheckPermission(permissionId);
			}

			/// <summary>
			/// The platform must be registered here, since the provider is used without the null
			/// check the other methods make.
			/// </summary>
			public void GetAccessToken(SocialPlatform platform, Action<object> onComplete)
			{
				var provider = TryGetProvider(platform);
				provider.GetAccessToken(onComplete);
			}

			public virtual IEnumerable<SocialUserData> GetFriendsData(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				return provider != null ? provider.FriendsData : null;
			}

			#endregion

			#region Class methods

			private ISocialProvider TryGetProvider(SocialPlatform platform)
			{
				if (Providers.ContainsKey(platform))
					return Providers[platform];
				return null;
			}

			/// <summary>
			/// Friends are loaded only when the provider reports a session. LoggedIn is raised even
			/// after a failed attempt, because the Facebook provider completes its callback on
			/// failure too, so listeners should check IsLoggedIn.
			/// </summary>
			private void OnLogin(SocialPlatform platform)
			{
				if (TryGetProvider(platform).IsLoggedIn)
				{
					LoadFriends(platform);
				}
				if (LoggedIn != null)
					LoggedIn(platform);
			}

			private void OnLogout(SocialPlatform platform)
			{
				if (LoggedOut != null)
					LoggedOut(platform);
			}

			/// <summary>
			/// Gathers the friends' ids under the platform's link code and clears the earlier map.
			/// It then runs the link queue. On success the map for that code replaces the
			/// platform's entry and FriendsLoaded fires. On error a reload dialog is shown,
			/// carrying the request's error code when a request was made.
			/// </summary>
			private void OnFriendsLoaded(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				var linkCode = LinkCodes.Get(platform);
				var users = new Dictionary<string, List<string>> {{linkCode, new List<string>()}};
				foreach (var data in provider.FriendsData)
				{
					users[linkCode].Add(data.Id);
				}
				
				_friendsIdMap[platform] = new Dictionary<string, string>();
				
				var linkQueue = new LinkUsersQueue(1, TaskQueueMode.Parallel);
				linkQueue.Setup(users);
				linkQueue.Complete += request =>
				{
					if (linkQueue.IdMap.ContainsKey(linkCode))
					{
						_friendsIdMap[platform] = linkQueue.IdMap[linkCode];
					}
					if (FriendsLoaded != null)
						FriendsLoaded(platform);
				};
                linkQueue.Error += request =>
                {
                    if(request.LinkRequest != null)
                        GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.LinkError, request.LinkRequest.ErrorCode));
                    else
                         GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.LinkError));
                };
				linkQueue.Start();
			}

			#endregion

			#region Achive

			/// <summary>
			/// Reports to every registered provider in turn.
			/// </summary>
			public void ReportAchievement(string id, uint level, float progress)
			{
				foreach (var key in Providers.Keys)
					ReportAchievement(key, id, level, progress);
			}

			public void ReportAchievement(SocialPlatform platform, string id, uint level, float progress)
			{
				var provider = TryGetProvider(platform);
				if (provider != null)
					provider.ReportAchievement(id, level, progress);
			}

			public void ShowAchievementsUi(SocialPlatform platform, Action cb)
			{
				var provider = TryGetProvider(platform);
				if (provider != null)
					provider.ShowAchievementsUi(cb);
			}

			public void ResetAchievements(SocialPlatform platform)
			{
				var provider = TryGetProvider(platform);
				if (provider != null)
					provider.ResetAchievements();
			}

			/// <summary>
			/// Platforms not registered in this manager are skipped by TryGetProvider.
			/// </summary>
			public void ResetAchievements()
			{
				ResetAchievements(SocialPlatform.GooglePlayGames);
				ResetAchievements(SocialPlatform.Google);
				ResetAchievements(SocialPlatform.Facebook);
			}

			#endregion

			public void SendRequest(SocialPlatform platform, params object[] data)
			{
			}
		}
		/// <summary>
		/// Manager with only the Facebook provider. The map is static, so all instances share one
		/// provider.
		/// </summary>
		private class UnitySocialManager : SocialManagerBase
		{
			private static readonly Dictionary<SocialPlatform, ISocialProvider> _providers =
			   new Dictionary<SocialPlatform, ISocialProvider>
                    {
                        {SocialPlatform.Facebook, new FacebookProvider()}
                    };

			#region Overrides of SocialManagerBase

			protected override Dictionary<SocialPlatform, ISocialProvider> Providers
			{
				get { return _providers; }
			}

			#endregion

			/// <summary>
			/// Returns the registered Facebook provider itself.
			/// </summary>
			public ISocialProvider TestFacebookProvaider()
			{
				return _providers[SocialPlatform.Facebook];
			}
		}
		/// <summary>
		/// Manager with the Facebook provider and the Play Games provider, registered under
		/// SocialPlatform.Google rather than GooglePlayGames.
		/// </summary>
		private class AndroidSocialManager : SocialManagerBase
		{
			private static readonly Dictionary<SocialPlatform, ISocialProvider> _providers =
				new Dictionary<SocialPlatform, ISocialProvider>
                {
                    {SocialPlatform.Facebook, new FacebookProvider()},
					{SocialPlatform.Google, CreateGoogleServicesProvider()}
                };

			/// <summary>
			/// Static initializers run in textual order, so this field is still null when the
			/// _providers initializer calls CreateGoogleServicesProvider. Having no initializer of
			/// its own, it keeps the component assigned there.
			/// </summary>
			private static GoogleServicesProvider _googleServicesProvider;

			#region Overrides of SocialManagerBase

			protected override Dictionary<SocialPlatform, ISocialProvider> Providers
			{
				get { return _providers; }
			}

			#endregion

			/// <summary>
			/// Creates a GameObject that survives scene loads and adds the provider component to
			/// it; an existing component is reused.
			/// </summary>
			private static ISocialProvider CreateGoogleServicesProvider()
			{
				if (_googleServicesProvider == null)
				{
					var providerObject = new GameObject("GoogleServicesProvider");
					GameObject.DontDestroyOnLoad(providerObject);
					_googleServicesProvider = providerObject.AddComponent<GoogleServicesProvider>();
				}
				return _googleServicesProvider;
			}
		}

		/// <summary>
		/// Contract each platform provider fulfils. Results are delivered through the callbacks
		/// passed in, which a provider may call synchronously or later.
		/// </summary>
		private interface ISocialProvider
		{
			void Init(Action onInitialized);

			void Login(Action onLogin, bool allowUiLogin);

			void Logout(Action onLogout);

			void LoadFriends(Action onLoaded);

			void InviteFriends(Action<object> onInvited);

			bool IsLoggedIn { get; }

			string UserId { get; }

			string UserName { get; }

			string UserPicture { get; }

		    string UserEmail { get; }

			void GetAccessToken(Action<object> onComplete);

			void RequestPermission(string id, Action<bool> onComplete);

			bool CheckPermission(string id);

			IEnumerable<SocialUserData> FriendsData { get; }

			void ReportAchievement(string id, uint level, float progress);

			void ResetAchievements();

			void ShowAchievementsUi(Action cb);

			void Uninit();

            void SetAutoLoginCancelled(bool value);
		}

		#endregion

		#region Static members

		private static ISocialManager _instance;
		#endregion

		/// <summary>
		/// Private, so SocialManager itself cannot be created from outside; callers use Instance.
		/// </summary>
		private SocialManager()
		{
		}

		/// <summary>
		/// Returns SocialPlatform.Google regardless of build or state.
		/// </summary>
		public static SocialPlatform CurSocialPlatform()
		{
			return SocialPlatform.Google;
		}

		/// <summary>
		/// The Android manager is created on first access and reused afterwards.
		/// </summary>
		public static ISocialManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new AndroidSocialManager();
				}

				if (_instance == null)
					throw new Exception("No social manager specified for build type");

				return _instance;
			}
		}
	}
}
