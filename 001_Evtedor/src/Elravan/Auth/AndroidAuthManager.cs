using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Log;
using Elravan.Native.DeviceInfo;
using Elravan.Network;
using Elravan.Server;
using Elravan.Social;
using Evtedor.Auth;
using JsonFx.Json;

namespace Elravan.Auth
{
	/// <summary>
	/// Signs in with the stored account, or registers a new one under the device's ODIN key.
	/// Social accounts are linked to the current account once the player signs in to them; one
	/// already linked to another account lets the player choose which one to keep (the Facebook
	/// relink dialogs for Facebook, the Google ones for Google), and a change of account reloads
	/// the game.
	/// </summary>
	public class AndroidAuthManager : ServiceBase, IAuthManager
	{
		private static readonly SocialPlatform[] LinkablePlatforms = { SocialPlatform.Facebook, SocialPlatform.Google };

		private readonly AuthDataStorage _storage = new AuthDataStorage();
		private ISocialManager _socialManager;
		private IDeviceInfoProvider _deviceInfo;
		private ILinkConflictResolverFactory _uiFactory;
		private IAppReloader _appReloader;
		private Action<string, string> _sendRegisteredEvent;

		public event Action<AuthData> InitialAuthComplete;
		public event Action<string> AccountLinked;
		public event Action AuthDataSaved;
		public event Action Error;
		public event Action<LoaderErrorCode> NetworkError;

		public AuthData AuthData { get; private set; }

		public void Init(ISocialManager socialManager, IDeviceInfoProvider deviceInfo, ILinkConflictResolverFactory uiFactory,
			IAppReloader appReloader, bool isTester, Action<string, string> sendRegisteredEvent)
		{
			_socialManager = socialManager;
			_deviceInfo = deviceInfo;
			_uiFactory = uiFactory;
			_appReloader = appReloader;
			_sendRegisteredEvent = sendRegisteredEvent;
			_socialManager.LoggedIn += OnSocialLoggedIn;
		}

		private void OnSocialLoggedIn(SocialPlatform platform)
		{
			if (IsLinkable(platform) && _socialManager.IsLoggedIn(platform))
				AuthorizationCoroutine.Create(this);
		}

		public void InitialAuth()
		{
			AuthData = _storage.GetLastSession();
			if (AuthData != null)
			{
				Tracer.Log("Signed in with the stored account " + AuthData.UserId, TagType.Auth);
				if (InitialAuthComplete != null)
					InitialAuthComplete(AuthData);
				return;
			}

			var odin = _deviceInfo.GetOdin();
			Send(UrlType.Register, "Register", new List<IHttpField>
			{
				new HttpVariable("key", odin),
				new HttpVariable("deviceId", _deviceInfo.GetDeviceId())
			}, request =>
			{
				var result = JsonReader.Deserialize<Server.Result.AuthResult>(request.ResponseBody);
				var data = new AuthData { UserId = result.UserId, AuthKey = result.AuthKey };
				data.Links[LinkCodes.ODIN] = odin;
				Save(data);
				if (_sendRegisteredEvent != null)
					_sendRegisteredEvent("device", null);
				if (InitialAuthComplete != null)
					InitialAuthComplete(AuthData);
			}, OnRequestError);
		}

		public void Auth(bool allowUi)
		{
			foreach (var platform in LinkablePlatforms)
			{
				if (AuthData == null || !_socialManager.IsLoggedIn(platform))
					continue;
				var linkCode = LinkCodes.Get(platform);
				var linkId = _socialManager.GetId(platform);
				if (linkId != null && AuthData.GetLink(linkCode) != linkId)
					CheckLink(platform, linkCode, linkId, allowUi);
			}
		}

		public bool IsLinkable(SocialPlatform platform)
		{
			return Array.IndexOf(LinkablePlatforms, platform) >= 0;
		}

		public void Clear()
		{
			_storage.Clear();
			AuthData = null;
		}

		/// <summary>
		/// The answer is the account that owns the link, or an empty object when none does.
		/// </summary>
		private void CheckLink(SocialPlatform platform, string linkCode, string linkId, bool allowUi)
		{
			Send(UrlType.CheckLink, "Check link", new List<IHttpField>
			{
				new HttpVariable("linkCode", linkCode),
				new HttpVariable("linkId", linkId)
			}, request =>
			{
				var owner = JsonReader.Deserialize<AuthData>(request.ResponseBody);
				if (owner == null || string.IsNullOrEmpty(owner.UserId))
					CreateLink(platform, linkCode, linkId);
				else if (owner.UserId != AuthData.UserId && allowUi)
					CreateRelink(linkCode).Show(AuthData, owner, selected => OnConflictResolved(selected, linkCode, linkId));
			}, OnRequestError);
		}

		private ILinkConflictResolver CreateRelink(string linkCode)
		{
			return linkCode == LinkCodes.Get(SocialPlatform.Facebook) ? _uiFactory.CreatePrimaryRelink() : _uiFactory.CreateSecondaryRelink();
		}

		/// <summary>
		/// Keeping the current account leaves the link with the other one.
		/// </summary>
		private void OnConflictResolved(AuthData selected, string linkCode, string linkId)
		{
			if (selected.UserId == AuthData.UserId)
				return;
			selected.Links[linkCode] = linkId;
			Save(selected);
			_appReloader.ReloadApp();
		}

		/// <summary>
		/// The link key is the platform's proof of the sign-in (access token or server auth code).
		/// </summary>
		private void CreateLink(SocialPlatform platform, string linkCode, string linkId)
		{
			_socialManager.GetAccessToken(platform, token => Send(UrlType.CreateLink, "Create link", new List<IHttpField>
			{
				new HttpVariable("userId", AuthData.UserId),
				new HttpVariable("authKey", AuthData.AuthKey),
				new HttpVariable("linkCode", linkCode),
				new HttpVariable("linkId", linkId),
				new HttpVariable("linkKey", token)
			}, request =>
			{
				AuthData.Links[linkCode] = linkId;
				Save(AuthData);
				if (AccountLinked != null)
					AccountLinked(linkCode);
			}, OnRequestError));
		}

		private void Save(AuthData data)
		{
			AuthData = data;
			_storage.Save(data);
			if (AuthDataSaved != null)
				AuthDataSaved();
		}

		private void OnRequestError(HttpRequest request)
		{
			if (request.ErrorCode != LoaderErrorCode.ServerError)
			{
				if (NetworkError != null)
					NetworkError(request.ErrorCode);
			}
			else if (Error != null)
			{
				Error();
			}
		}

		private static void Send(UrlType urlType, string name, List<IHttpField> fields, Action<HttpRequest> complete, Action<HttpRequest> error)
		{
			var request = new FieldsRequest(urlType, name, fields);
			request.Complete += complete;
			request.Error += error;
			request.Start();
		}
	}
}
