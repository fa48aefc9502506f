// Stand-in for Google Play Games services (GooglePlayGames.PlayGamesPlatform): sign-in, server auth
// codes, friends, achievements. Nothing goes to Google; answers come on the next frame. The player
// is signed out until Authenticate; sign-in succeeds when the setting EVTEDOR_GPGS_USER_ID
// (environment variable) names the player of this device, whose name is EVTEDOR_GPGS_USER_NAME.
// The player has no friends; achievement progress is accepted while signed in (logged, as the SDK does
// with DebugLogEnabled) and kept for the player, whose achievements UI (Google's own screen) is written
// to the log with the progress kept.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using Plugins;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform _instance;

        /// <summary>The progress of each achievement reported, for each player (Google keeps it for the account).</summary>
        private static readonly Dictionary<string, SortedDictionary<string, double>> Progress = new Dictionary<string, SortedDictionary<string, double>>();

        private readonly PlayGamesClientConfiguration _configuration;
        private string _userId;

        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            _configuration = configuration;
            localUser = new PlayGamesLocalUser();
        }

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get { return _instance ?? (_instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build())); }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            _instance = new PlayGamesPlatform(configuration);
        }

        /// <summary>
        /// Makes this the platform behind Unity's Social API, which the client does not use.
        /// </summary>
        public static void Activate()
        {
        }

        public PlayGamesLocalUser localUser { get; private set; }

        public bool IsAuthenticated()
        {
            return _userId != null;
        }

        public string GetUserId()
        {
            return _userId;
        }

        public string GetUserDisplayName()
        {
            return IsAuthenticated() ? Environment.GetEnvironmentVariable("EVTEDOR_GPGS_USER_NAME") : null;
        }

        /// <summary>
        /// The configuration asks for no email.
        /// </summary>
        public string GetUserEmail()
        {
            return null;
        }

        /// <summary>
        /// A fresh one-time code for the game server, when signed in and the configuration asks for
        /// it.
        /// </summary>
        public string GetServerAuthCode()
        {
            return IsAuthenticated() && _configuration.RequestsServerAuthCode ? Guid.NewGuid().ToString("N") : null;
        }

        public void GetAnotherServerAuthCode(bool reAuthenticate, Action<string> callback)
        {
            var code = GetServerAuthCode();
            PluginCallbacks.Post(() => callback(code));
        }

        public void Authenticate(Action<bool> callback, bool silent)
        {
            var userId = Environment.GetEnvironmentVariable("EVTEDOR_GPGS_USER_ID");
            _userId = string.IsNullOrEmpty(userId) ? null : userId;
            var success = IsAuthenticated();
            PluginCallbacks.Post(() => callback(success));
        }

        public void SignOut()
        {
            _userId = null;
        }

        public void LoadFriends(PlayGamesLocalUser user, Action<bool> callback)
        {
            var success = IsAuthenticated();
            PluginCallbacks.Post(() => callback(success));
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            var success = IsAuthenticated();
            if (success)
            {
                if (!Progress.TryGetValue(_userId, out var kept))
                    Progress[_userId] = kept = new SortedDictionary<string, double>();
                kept[achievementID] = Math.Max(progress, kept.TryGetValue(achievementID, out var before) ? before : 0);
            }
            if (DebugLogEnabled)
                UnityEngine.Debug.Log(" *** [Play Games Plugin] ReportProgress, id=" + achievementID + ", progress=" + progress + (success ? "" : ": not signed in"));
            if (callback != null)
                PluginCallbacks.Post(() => callback(success));
        }

        public void ShowAchievementsUI(Action<UIStatus> callback)
        {
            var status = IsAuthenticated() ? UIStatus.Valid : UIStatus.NotAuthorized;
            if (status == UIStatus.Valid)
            {
                var kept = Progress.TryGetValue(_userId, out var list) && list.Count > 0
                    ? string.Join(", ", list.Select(p => p.Key + " " + p.Value + "%")) : "none reported";
                UnityEngine.Debug.Log("[Play Games] achievements of " + _userId + ": " + kept);
            }
            if (callback != null)
                PluginCallbacks.Post(() => callback(status));
        }
    }

    public class PlayGamesLocalUser
    {
        public PlayGamesLocalUser()
        {
            friends = new PlayGamesUserProfile[0];
        }

        public PlayGamesUserProfile[] friends { get; private set; }
    }

    public class PlayGamesUserProfile
    {
        public string id { get; private set; }

        public string userName { get; private set; }
    }
}
