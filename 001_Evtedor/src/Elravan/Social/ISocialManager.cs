using System;
using System.Collections.Generic;

namespace Elravan.Social
{
	/// <summary>
	/// Sign-in, friends, invites, permissions and achievements on the social platforms.
	/// </summary>
	public interface ISocialManager
	{
		event Action Initialized;
		event Action<SocialPlatform> LoggedIn;
		event Action<SocialPlatform> LoggedOut;
		event Action<SocialPlatform> FriendsLoaded;
		event Action<SocialPlatform, object> FriendsInvited;

		Dictionary<SocialPlatform, Dictionary<string, string>> FriendsIdMap { get; }

		void Init();
		void Uninit();
		void SetAutoLoginCancelled(SocialPlatform platform, bool value);
		void Login(SocialPlatform platform, bool allowUiLogin = true);
		void Logout(SocialPlatform platform);
		void InviteFriends(SocialPlatform platform);
		bool IsLoggedIn(SocialPlatform platform);
		string GetId(SocialPlatform platform);
		string GetUserName(SocialPlatform platform);
		string GetUserPicture(SocialPlatform platform);
		/// <summary>
		/// The proof of the sign-in for the game server: the access token, or a server auth code.
		/// </summary>
		void GetAccessToken(SocialPlatform platform, Action<object> onComplete);
		void RequestPermission(SocialPlatform platform, string permissionId, Action<bool> onComplete);
		bool CheckPermission(SocialPlatform platform, string permissionId);
		IEnumerable<SocialUserData> GetFriendsData(SocialPlatform platform);
		void ReportAchievement(string id, uint level, float progress);
		void ShowAchievementsUi(SocialPlatform platform, Action cb = null);
	}
}
